/*
 * Each physics step a Player stays inside, calls the AI's missile handler.
 */
using UnityEngine;

public class EnemyViewPortForMissile : MonoBehaviour {
	
	public AeroplaneCustomAIController _AI ;
	
	void OnTriggerStay (Collider other) {
		
		if(other.tag == "Player")
		{
			_AI.OnTriggerEnterMissile(other);
		}
	}
}
