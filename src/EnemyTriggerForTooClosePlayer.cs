/*
 * When the player enters this trigger, the AI is sent to wayPointTarget; when the player leaves,
 * the AI targets the player's rigidbody transform again.
 */
using UnityEngine;

public class EnemyTriggerForTooClosePlayer : MonoBehaviour 
{
	public AeroplaneCustomAIController _AI;
	public GameObject wayPointTarget;
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	public void OnTriggerEnter(Collider other) 
	{
		if(other.tag == "Player")
		{
			_AI.SetTarget(wayPointTarget.transform);
		}
	}

	public void OnTriggerExit(Collider other) 
	{
		if(other.tag == "Player")
		{
			_AI.SetTarget(other.attachedRigidbody.transform);
		}
	}


}
