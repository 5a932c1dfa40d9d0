/*
 * Race checkpoint trigger: the player can clear it only after preRacePoint is cleared, and
 * entering it before then fails the mission. Clearing it plays a sound, swaps the particle objects
 * and broadcasts RacePointTrigger to the MissionSpecs three parents up. Enemy aircraft passing
 * through are counted in a small flag array, and while they stay inside they are rolled at
 * rotatedAngle degrees per second unless isCheckedEnemy is set.
 */
using UnityEngine;

public class EnemyRacePoints : MonoBehaviour {
	[Header("For Player")]
	public float minRollAngle;
	[Header("For Player")]
	public float maxRollAngle;
	[Header("For Enemy")]
	public float rotatedAngle ;
	public EnemyRacePoints preRacePoint;
	public bool isCheckedEnemy;
	public bool checkpointDone ;
	public bool isChecked;
	public GameObject changePartical ;
	public GameObject currentPartical ;
	public int NoOfEnemy;
	[HideInInspector]
	public bool [] _enemyTrigger ;
	private int lastEnemy ;

	// Use this for initialization
	void Start () {
	
		// Starts with no enemy slot used and -1 as the last enemy index.
		_enemyTrigger = new bool[3];
		lastEnemy = -1 ;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
	
		if (preRacePoint != null) {
		
			// A first point, which has no preRacePoint, is handled in the else branch below; here
			// the player clears this point only once the previous one is checked.
			if(preRacePoint && preRacePoint.isChecked &&!isChecked && other.tag == "Player")
			{
		
				float roll = other.attachedRigidbody.transform.eulerAngles.z;
					
					if(!isChecked){
						SoundManager._Instance .playCheckpointSound();
						isChecked = true ;
						changePartical.SetActive(true);
						currentPartical.SetActive(false);
						transform.parent.parent.parent.GetComponent<MissionSpecs> ().BroadcastMessage ("RacePointTrigger",transform);
					}
				Debug.Log("Trigger enter race point angle::"+ other.attachedRigidbody.transform.eulerAngles.z );
			}
			else if(!preRacePoint.isChecked && other.tag == "Player"){
	
				MissionFailedManager._instance.MissionFailed ("",GamePlayManager._Instance ._aeroplane .gameObject);
			}
		}
		else if(!isChecked && other.tag == "Player"){
		
			float roll = other.attachedRigidbody.transform.eulerAngles.z;
			
			if(!isChecked){
				SoundManager._Instance .playCheckpointSound();
				isChecked = true ;
				changePartical.SetActive(true);
				currentPartical.SetActive(false);
				transform.parent.parent.parent.GetComponent<MissionSpecs> ().BroadcastMessage ("RacePointTrigger",transform);
			}
			Debug.Log("Trigger enter race point angle::"+ other.attachedRigidbody.transform.eulerAngles.z );
		}

		if (other.tag == "NormalEnemy") {
			Debug.Log ("Trriger Enemy enter");
			// Skips the same enemy entering twice in a row; otherwise sets the first free flag
			// among the first NoOfEnemy slots and broadcasts EnemyRacePointTrigger once, so each
			// slot is used at most once.
			if(lastEnemy != other.attachedRigidbody.GetComponent<AeroplaneRaceAIController>().EnmeyIndex){
				lastEnemy = other.attachedRigidbody.GetComponent<AeroplaneRaceAIController>().EnmeyIndex;
				for(int i =0 ; i < NoOfEnemy ; i++)
				{
					if(!	_enemyTrigger[i])
					{
						_enemyTrigger[i] = true ;
						Debug.Log("Trriger Enemy enter"+ i);
						transform.parent.parent.parent.GetComponent<MissionSpecs> ().BroadcastMessage ("EnemyRacePointTrigger");
						break ;
					}
				}
			}
		}
	}



	void OnTriggerExit(Collider other){
	
		if(other.tag == "Player")
			checkpointDone = false ;
	}


	public  void OnTriggerStay(Collider other)
	{
		if(!isCheckedEnemy  && other.tag =="NormalEnemy" )
		{
			Vector3 temp = other.attachedRigidbody.transform.eulerAngles ;

			Transform t = other.attachedRigidbody.transform ;
			// Rotates around local z, so the roll builds up for as long as the enemy stays inside.
			t.Rotate(Vector3.forward * rotatedAngle *  Time.deltaTime);

		}
	}
}
