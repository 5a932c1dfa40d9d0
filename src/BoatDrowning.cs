/*
 * Sinks an object by moving its local position in a straight line from where it starts toward
 * DrownPostion over drownTime seconds, then sets isDrowned.
 */
using UnityEngine;

public class BoatDrowning : MonoBehaviour 
{
    public Vector3 DrownPostion;
    public float drownTime = 0;

    public bool isDrowned;

    private Vector3 startPostion;

    public float currentTime = 0;

    private Vector3 offset;

  

	// Use this for initialization
	void Start ()
    {
        startPostion = transform.localPosition;
        offset = DrownPostion - startPostion;
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Example: with drownTime 4 and currentTime 2, the object sits halfway, at start + offset
        // * 0.5.
        transform.localPosition = startPostion + offset * (currentTime / drownTime);

        if (currentTime > drownTime)
        {
            isDrowned = true;            
        }
        else
        {
            currentTime += Time.deltaTime;
        }

	}

}
