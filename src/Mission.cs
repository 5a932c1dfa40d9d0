/*
 * Sends OnStart once and OnUpdate every frame as messages to this GameObject's components.
 */
using UnityEngine;

public class Mission : MonoBehaviour {
    public string description;
    public Transform PlayerSpawnPoint;

    void Start ()
    {
        SendMessage("OnStart");
	}

    private void Update()
    {
        SendMessage("OnUpdate");
    }
}
