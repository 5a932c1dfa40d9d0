/*
 * Points the AI at the player while the player is inside this trigger, and back at wayPointTarget
 * when the player leaves.
 */
using UnityEngine;

public class EnemyTriggerForEnterPlayer : MonoBehaviour {

	public AeroplaneCustomAIController _AI ;
	public GameObject wayPointTarget;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			_AI.SetTarget(other.attachedRigidbody.transform);
		}
	}
	public void OnTriggerExit(Collider other)
	{
		if(other.tag == "Player")
		{
			_AI.SetTarget(wayPointTarget.transform);
		}
	}
}
