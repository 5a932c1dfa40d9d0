/*
 * Fires missiles at the player while they stay inside the camp's trigger, and swaps the info text
 * when they enter and leave it.
 */
using UnityEngine;

public class EnemyBaseCamp : MonoBehaviour {

	public GameObject MissileObject;
	public Transform missileSpawn;
	public float timeDiffrance;
	private float currentTime;

	public void OnTriggerEnter (Collider other){
		if(other.tag == "Player")
        {
            GamePlayManager._Instance.infoText.text = "Dodge the Enemy Missiles";
            GamePlayManager._Instance.infoButton();
		}
	}
	public void OnTriggerStay (Collider other){
        Debug.Log("other" + other.transform.root.name);
		if(other.tag == "Player")
        {
            Debug.Log("other" + other.transform.root.name);
			// currentTime starts at zero, so the first stay step fires at once. After that one
			// missile launches every timeDiffrance seconds of stay, so 2 gives about 2 s between
			// launches. The countdown keeps its value when the player leaves.
			if(currentTime > 0)
				currentTime -= Time.deltaTime;
			else
			{
				MissileLaunch(other);   
				currentTime = timeDiffrance;			
			}
		}		
	}
    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            GamePlayManager._Instance.infoText.text = "Reach the Marked Drop Zone";
            GamePlayManager._Instance.infoButton();
        }
    }
    void MissileLaunch (Collider target){
		GameObject pro = Instantiate(MissileObject,missileSpawn.position,missileSpawn.rotation);
         
		EnemyMissile missile = pro.GetComponent<EnemyMissile>();
		missile.transform.Find("Trail").gameObject.SetActive(true);
		// The missile aims at the root object of whatever collider is inside the trigger.
		missile.Target  = target.transform.root.gameObject;
        missile.transform.parent = null;
		missile.enabled = true;
        // The missile starts with the player's current velocity, so it is not left behind at
        // launch.
        missile.m_rigibody.velocity = target.attachedRigidbody.velocity;
    }
}
