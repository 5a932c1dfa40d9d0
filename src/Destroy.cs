using UnityEngine;

/// <summary>
/// Destroys its GameObject time seconds after Start; a time of 0 removes it at the end of the
/// frame.
/// </summary>
public class Destroy : MonoBehaviour {

    public float time;

	// Use this for initialization
	void Start() 
    {
        Destroy(gameObject,time);
	}

   
}
