/*
 * Hands each physics step a Player stays inside to the AI's bullet handler.
 */
using UnityEngine;

public class EnemyViewPortForBullet : MonoBehaviour {
	
	public AeroplaneCustomAIController _AI ;
	
	void OnTriggerStay(Collider other) {
		
		if(other.tag == "Player")
		{
			_AI.OnTriggerEnterBullet(other);
		}
	}
}
