/*
 * Handles a seaplane's contacts: overlapping the trigger tagged waterTagName counts as landing,
 * clearing isInAir and showing the splash until it leaves, while Ground or RunWay contact explodes
 * it.
 */
using UnityEngine;

public class WaterAeroplane : MonoBehaviour
{
    public GameObject waterSplash;
    public string waterTagName;
    public Transform[] backWheel;
    float change;
    float change1;
    AeroplaneCustomeController _aeroplane;
	// Use this for initialization
	void Start ()
    {
        _aeroplane = GetComponent<AeroplaneCustomeController>();
    }
	
	// Update is called once per frame
	void Update ()
    {
    }
    void OnTriggerEnter(Collider other)
    {
        Debug.Log("Enter"+other.tag);
        if ((other.tag).ToString() == waterTagName)
        {
            _aeroplane.isInAir = false;
            waterSplash.SetActive(true);
            // The early return skips the ground check for water contacts.
            return;
        }
        if ((other.tag).ToString() == "Ground" || (other.tag).ToString() == "RunWay")
        { Debug.Log("Water plane collide with ground");
            GetComponent<AeroplaneExplossion>().Explosion();
        }
       
    }
    void OnCollisionEnter(Collision other)
    {
    }
    void OnTriggerStay(Collider other)
    {
        if((other.tag).ToString()==waterTagName)
        {
            // Repeated each stay frame so isInAir remains false while the water trigger overlaps.
            _aeroplane.isInAir = false;
        }
    }
    void OnTriggerExit(Collider outher)
    {
        Debug.Log("Exit"+outher.tag);

        if ((outher.tag).ToString() == waterTagName)
        {
            waterSplash.SetActive(false);
            _aeroplane.isInAir = true;
        }

    }
}
