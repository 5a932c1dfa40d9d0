/*
 * Brakes the aircraft when throttle input is negative. While its speed is above 120, each frame
 * DeceleratePlane scales down whichever world x and z velocity components exceed 90 in size, by a
 * factor chosen from how far the throttle is pulled back.
 */
using UnityEngine;

public class Flaps_Script : MonoBehaviour 
{
    public Rigidbody airplanerb;
	bool flapsvalue = false;   
	float decelerationMultiplier;



	// Update is called once per frame
	void Update ()
    {
        // The throttle is read every frame from the AeroplaneCustomeController on the same object;
        // zero or positive input never brakes.
        decelerationMultiplier = GetComponent<AeroplaneCustomeController>().ThrottleInput;

		if(decelerationMultiplier < 0 )
		{
			if(airplanerb.velocity.magnitude > 120)
			{
			   DeceleratePlane();
			}
		}
	}

	void DeceleratePlane()
	{
		Debug.Log(decelerationMultiplier);

		// Only a component above 90 in size is scaled, and y is never changed. For example, z at
		// 100 with throttle -0.6 uses 0.995 and becomes 99.5 this frame. Scaling is per frame, so
		// 0.994 at 60 frames per second leaves about 70% after one second; input below -1 matches
		// no band.
		if(airplanerb.velocity.z > 90 || airplanerb.velocity.z < -90)
		{
           	// The harder the input, the stronger the braking: down to -0.2 a 0.999 factor per frame,
           	// then 0.997, 0.995, and 0.994 below -0.7.
           	if(decelerationMultiplier > -0.2)
		   {
			   	Debug.Log("this 1");		
				airplanerb.velocity = new Vector3 (airplanerb.velocity.x, airplanerb.velocity.y, airplanerb.velocity.z * 0.999f);
			   	Debug.Log(airplanerb.velocity.magnitude);
		   }
		   else if(-0.2 >= decelerationMultiplier && decelerationMultiplier > -0.5)
		   {
			    airplanerb.velocity = new Vector3 (airplanerb.velocity.x, airplanerb.velocity.y, airplanerb.velocity.z * 0.997f);
		   }
		   else if(-0.5 >= decelerationMultiplier && decelerationMultiplier > -0.7)
		   {
			    airplanerb.velocity = new Vector3 (airplanerb.velocity.x, airplanerb.velocity.y, airplanerb.velocity.z * 0.995f);
		   }
		   else if(-0.7 >= decelerationMultiplier && decelerationMultiplier >= -1)
		   {
			    airplanerb.velocity = new Vector3 (airplanerb.velocity.x, airplanerb.velocity.y, airplanerb.velocity.z * 0.994f);
		   }
		}

		  // The x component uses the same bands independently, so flight fast along both axes is
		  // slowed on both.
		  if(airplanerb.velocity.x > 90 || airplanerb.velocity.x < -90)
		  {
			  if(decelerationMultiplier > -0.2)
			{
				Debug.Log("this 2");
				airplanerb.velocity = new Vector3 (airplanerb.velocity.x * 0.999f, airplanerb.velocity.y, airplanerb.velocity.z);
		   }
		   else if(-0.2 >= decelerationMultiplier && decelerationMultiplier > -0.5)
		   {
			    airplanerb.velocity = new Vector3 (airplanerb.velocity.x * 0.997f, airplanerb.velocity.y, airplanerb.velocity.z);
		   }
		   else if(-0.5 >= decelerationMultiplier && decelerationMultiplier > -0.7)
		   {
			    airplanerb.velocity = new Vector3 (airplanerb.velocity.x * 0.995f, airplanerb.velocity.y, airplanerb.velocity.z);
		   }
		   else if(-0.7 >= decelerationMultiplier && decelerationMultiplier >= -1)
		   {
			    airplanerb.velocity = new Vector3 (airplanerb.velocity.x * 0.994f, airplanerb.velocity.y, airplanerb.velocity.z);
		   }
		  }
		
	}
}
