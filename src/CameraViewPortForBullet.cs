/*
 * Trigger volume that reports enemies entering and leaving it through the bullet-targeting events,
 * and ignores everything while the game manager has no aeroplane.
 */
using UnityEngine;

public class CameraViewPortForBullet : MonoBehaviour {
	public void Start () {
	
	}
	public void OnDestroy(){

	}
	
	void OnTriggerEnter(Collider other) {
		Debug.Log("Enemy find Bullet"+ other.gameObject);
		if(GamePlayManager._Instance._aeroplane == null){
			return;
		}

		if (other.tag == "Enemy") {
			// Passes the object holding the attached rigidbody, not the collider's own object.
			Events._Instance._enemyFoundForBullet(other.attachedRigidbody.gameObject);
		}
	}
	void OnTriggerExit(Collider other) {
		if (GamePlayManager._Instance._aeroplane == null) {
			return;
		}
		if(other.tag == "Enemy")
		{
			Debug.Log("Enemy find "+ other.attachedRigidbody.gameObject);
			Events._Instance._enemyGoneForBullet(other.attachedRigidbody.gameObject);
		}
	}
}
