/*
 * Tracks enemies entering and leaving a trigger volume, like the bullet viewport, but raises the
 * missile events _enemyFound and _enemyGone instead.
 */
using UnityEngine;

public class CameraViewPortForMissile : MonoBehaviour {

	public void Start () {
	
	}
	public void OnDestroy(){

	}
	
	void OnTriggerEnter(Collider other) {

		// With no aeroplane, no events are raised.
		if(GamePlayManager._Instance._aeroplane == null){
			return;
		}

		
		if (other.tag == "Enemy") {

			Events._Instance._enemyFound(other.attachedRigidbody.gameObject);
		}
	}
	void OnTriggerExit(Collider other) {

		if (GamePlayManager._Instance._aeroplane == null) {
			return;

		}
		if(other.tag == "Enemy")
		{
			Debug.Log("Enemy find "+other.attachedRigidbody.gameObject.name);
			Events._Instance._enemyGone(other.attachedRigidbody.gameObject);
		}
	}
}
