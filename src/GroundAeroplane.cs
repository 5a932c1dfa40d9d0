/*
 * Tracks contact with Ground and RunWay triggers, setting the aircraft's isInAir flag, toggling
 * GamePlayManager's BreakUIObject and recording which surface is under it. Contact with the water
 * tag, or with Ground in mission 1, explodes it.
 */
using UnityEngine;

public class GroundAeroplane : MonoBehaviour
{
    public string waterTagName;
    AeroplaneCustomeController _aeroplane;
    public bool LandOnGround = false,LandOnRunway=false;
    void Start()
    {
        _aeroplane = GetComponent<AeroplaneCustomeController>();

    }
    void OnCollisionEnter(Collision outher)
    {
    }
    void OnTriggerEnter(Collider other)
    {
        // The mission check runs before the surface flags, so in mission 1 Ground contact both
        // explodes the aircraft and marks LandOnGround.
        if (other.tag == "Ground" && PlayerPrefsHelper.getCurrentMission() == 1)
        {
            GetComponent<AeroplaneExplossion>().Explosion();
        }
        if (other.tag == "RunWay")
        {
            LandOnRunway = true;
            LandOnGround = false;
        }
        else if (other.tag == "Ground")
        {
            LandOnRunway = false;
            LandOnGround = true;
        }
        if ((other.tag).ToString() == waterTagName)
        {
            GetComponent<AeroplaneExplossion>().Explosion();
        }

    }

    void OnTriggerStay(Collider outher)
    {
        if ((outher.tag).ToString() == "Ground" || (outher.tag).ToString() == "RunWay")
        {

            // Repeated every stay frame, so isInAir stays false while a ground or runway collider
            // overlaps; leaving either one sets it true even if another still overlaps.
            _aeroplane.isInAir = false;
            GamePlayManager._Instance.BreakUIObject.SetActive(true);
        }
        if (outher.tag == "RunWay")
        {
            LandOnRunway = true;
            LandOnGround = false;
        }

    }
    void OnTriggerExit(Collider outher)
    {
        if ((outher.tag).ToString() == "Ground" || (outher.tag).ToString() == "RunWay")
        {
            _aeroplane.isInAir = true;
            GamePlayManager._Instance.BreakUIObject.SetActive(false);
        }
    }
}
