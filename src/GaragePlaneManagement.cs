/*
 * When enabled, turns the flags of the current mission's configuration into a numeric mission
 * type, stores it through PlayerPrefsHelper and marks which aeroplanes in the container are active
 * for that type. OnEnable checks flag combinations from the broadest down to single categories and
 * stops at the first match, so the order of the checks decides the type. SetAeroplane reads the
 * stored type back rather than taking it as an argument, and rewrites isActive on every aeroplane.
 * Mission 1 returns at once and leaves the aeroplanes untouched, and a mission with none of the
 * checked flags only reads the active grade.
 */
using UnityEngine;

public class GaragePlaneManagement : MonoBehaviour
{
    /// <summary>
    /// Holds the aeroplane entries whose isActive flags SetAeroplane rewrites; the category flags
    /// on each entry decide the result.
    /// </summary>
    public AeroplanesContainer m_AeroplanesContainer;

    /// <summary>
    /// Filled only when the mission config has none of the flags checked in OnEnable.
    /// </summary>
    private int activeGrade;
   
    private void OnEnable()
    {
        // Mission 1 skips type selection entirely, so the previously stored mission type and
        // isActive values remain.
        if (PlayerPrefsHelper.getCurrentMission() == 1)
            return;
        Debug.Log("<color=blue> Mission Config :: " + MissionContainer.instance.allMissionsConfig[PlayerPrefsHelper.getMissionIndex()].Name + "</color>");
        // All five of single-piston land, stunt, passenger, cargo and fighter give type 10; the
        // single-piston water flag is not part of this test.
        if (MissionContainer.instance.allMissionsConfig[PlayerPrefsHelper.getMissionIndex()].m_SinglePistonLand && MissionContainer.instance.allMissionsConfig[PlayerPrefsHelper.getMissionIndex()].m_Stunt && MissionContainer.instance.allMissionsConfig[PlayerPrefsHelper.getMissionIndex()].m_Passenger && MissionContainer.instance.allMissionsConfig[PlayerPrefsHelper.getMissionIndex()].m_Cargo && MissionContainer.instance.allMissionsConfig[PlayerPrefsHelper.getMissionIndex()].m_Fighter)
        {
            Debug.Log("ALL OPEN");
            PlayerPrefsHelper.setMissionType(10);
            SetAeroplane();
        }
        else if (MissionContainer.instance.allMissionsConfig[PlayerPrefsHelper.getMissionIndex()].m_Cargo && MissionContainer.instance.allMissionsConfig[PlayerPrefsHelper.getMissionIndex()].m_Passenger)
        {
            Debug.Log("Cargo and Passenger");
            PlayerPrefsHelper.setMissionType(8);
            SetAeroplane();
        }
        else if (MissionContainer.instance.allMissionsConfig[PlayerPrefsHelper.getMissionIndex()].m_SinglePistonLand && MissionContainer.instance.allMissionsConfig[PlayerPrefsHelper.getMissionIndex()].m_Stunt && MissionContainer.instance.allMissionsConfig[PlayerPrefsHelper.getMissionIndex()].m_Fighter)
        {
            Debug.Log("SPL and Stunt");
            PlayerPrefsHelper.setMissionType(9);
            SetAeroplane();
        }
        else if (MissionContainer.instance.allMissionsConfig[PlayerPrefsHelper.getMissionIndex()].m_SinglePistonLand && MissionContainer.instance.allMissionsConfig[PlayerPrefsHelper.getMissionIndex()].m_Stunt)
        {
            Debug.Log("SPL and Stunt");
            PlayerPrefsHelper.setMissionType(7);
            SetAeroplane();
        }
        
        
       
        else if (MissionContainer.instance.allMissionsConfig[PlayerPrefsHelper.getMissionIndex()].m_SinglePistonLand )
        {
            Debug.Log("Single Piston");
            PlayerPrefsHelper.setMissionType(1);
            SetAeroplane();
        }
        else if (MissionContainer.instance.allMissionsConfig[PlayerPrefsHelper.getMissionIndex()].m_Stunt)
        {
            Debug.Log("Stunt");
            PlayerPrefsHelper.setMissionType(6);
            SetAeroplane();
        }
        else if (MissionContainer.instance.allMissionsConfig[PlayerPrefsHelper.getMissionIndex()].m_SinglePistonWater)
        {
            Debug.Log("SPW");
            PlayerPrefsHelper.setMissionType(2);
            SetAeroplane();
        }
        else if (MissionContainer.instance.allMissionsConfig[PlayerPrefsHelper.getMissionIndex()].m_Cargo)
        {
            Debug.Log("Cargo");
            PlayerPrefsHelper.setMissionType(3);
            SetAeroplane();
        }
        else if (MissionContainer.instance.allMissionsConfig[PlayerPrefsHelper.getMissionIndex()].m_Passenger)
        {
            Debug.Log("Passenger");
            PlayerPrefsHelper.setMissionType(4);
            SetAeroplane();
        }
        else if (MissionContainer.instance.allMissionsConfig[PlayerPrefsHelper.getMissionIndex()].m_Fighter)
        {
            Debug.Log("Fighter");
            PlayerPrefsHelper.setMissionType(5);
            SetAeroplane();
        }
        else
        {
            // No recognised flag, so the mission type and aeroplane flags are not changed.
            activeGrade = PlayerPrefsHelper.getActiveGrade();
        }
        
    }
    /// <summary>
    /// Maps the stored mission type to the aeroplane flags that make an entry active: 1 isSPL, 2
    /// isSWL, 3 isCargo, 4 isPassenger, 5 isFighter, 6 isStunt, 7 isStunt or isSPL, 8 isCargo or
    /// isPassenger, 9 isSPL, isStunt or isFighter, and 10 any of these except isSWL. The matching
    /// branch writes isActive for every aeroplane, true when any listed flag is set and false
    /// otherwise, so earlier values do not survive. A type outside 1 to 10 writes nothing.
    /// </summary>
    private void SetAeroplane()
    {
        if (PlayerPrefsHelper.getMissionType() == 1)
        {
            for (int i = 0; i < m_AeroplanesContainer.Aeroplanes.Length; i++)
            {
                if(m_AeroplanesContainer.Aeroplanes[i].isSPL)
                {
                    m_AeroplanesContainer.Aeroplanes[i].isActive = true;
                 
                }
                else
                {
                    m_AeroplanesContainer.Aeroplanes[i].isActive = false;
                }
            }
        }
        if (PlayerPrefsHelper.getMissionType() ==2 )
        {
            for (int i = 0; i < m_AeroplanesContainer.Aeroplanes.Length; i++)
            {
                if (m_AeroplanesContainer.Aeroplanes[i].isSWL)
                {
                    m_AeroplanesContainer.Aeroplanes[i].isActive = true;

                }
                else
                {
                    m_AeroplanesContainer.Aeroplanes[i].isActive = false;
                }
            }
        }
        if(PlayerPrefsHelper.getMissionType() == 3)
        {
            for (int i = 0; i < m_AeroplanesContainer.Aeroplanes.Length; i++)
            {
                if (m_AeroplanesContainer.Aeroplanes[i].isCargo)
                {
                    m_AeroplanesContainer.Aeroplanes[i].isActive = true;

                }
                else
                {
                    m_AeroplanesContainer.Aeroplanes[i].isActive = false;
                }
            }
        }
        if(PlayerPrefsHelper.getMissionType() ==4)
        {
            for (int i = 0; i < m_AeroplanesContainer.Aeroplanes.Length; i++)
            {
                if (m_AeroplanesContainer.Aeroplanes[i].isPassenger)
                {
                    m_AeroplanesContainer.Aeroplanes[i].isActive = true;

                }
                else
                {
                    m_AeroplanesContainer.Aeroplanes[i].isActive = false;
                }
            }
        }
        if(PlayerPrefsHelper.getMissionType()== 5)
        {
            for (int i = 0; i < m_AeroplanesContainer.Aeroplanes.Length; i++)
            {
                if (m_AeroplanesContainer.Aeroplanes[i].isFighter)
                {
                    m_AeroplanesContainer.Aeroplanes[i].isActive = true;

                }
                else
                {
                    m_AeroplanesContainer.Aeroplanes[i].isActive = false;
                }
            }
        }
        if(PlayerPrefsHelper.getMissionType() == 6)
        {
            for (int i = 0; i < m_AeroplanesContainer.Aeroplanes.Length; i++)
            {
                if (m_AeroplanesContainer.Aeroplanes[i].isStunt)
                {
                    m_AeroplanesContainer.Aeroplanes[i].isActive = true;

                }
                else
                {
                    m_AeroplanesContainer.Aeroplanes[i].isActive = false;
                }
            }
        }
        if(PlayerPrefsHelper.getMissionType() == 7)
        {
            for (int i = 0; i < m_AeroplanesContainer.Aeroplanes.Length; i++)
            {
                if (m_AeroplanesContainer.Aeroplanes[i].isStunt || m_AeroplanesContainer.Aeroplanes[i].isSPL)
                {
                    m_AeroplanesContainer.Aeroplanes[i].isActive = true;

                }
                else
                {
                    m_AeroplanesContainer.Aeroplanes[i].isActive = false;
                }
            }
        }
        if(PlayerPrefsHelper.getMissionType() == 8)
        {
            for (int i = 0; i < m_AeroplanesContainer.Aeroplanes.Length; i++)
            {
                if (m_AeroplanesContainer.Aeroplanes[i].isCargo || m_AeroplanesContainer.Aeroplanes[i].isPassenger)
                {
                    m_AeroplanesContainer.Aeroplanes[i].isActive = true;

                }
                else
                {
                    m_AeroplanesContainer.Aeroplanes[i].isActive = false;
                }
            }
        }
        if(PlayerPrefsHelper.getMissionType() == 9)
        {
            for (int i = 0; i < m_AeroplanesContainer.Aeroplanes.Length; i++)
            {
                if (m_AeroplanesContainer.Aeroplanes[i].isSPL || m_AeroplanesContainer.Aeroplanes[i].isStunt || m_AeroplanesContainer.Aeroplanes[i].isFighter)
                {
                    m_AeroplanesContainer.Aeroplanes[i].isActive = true;

                }
                else
                {
                    m_AeroplanesContainer.Aeroplanes[i].isActive = false;
                }
            }
        }
        if(PlayerPrefsHelper.getMissionType() == 10)
        {
            for (int i = 0; i < m_AeroplanesContainer.Aeroplanes.Length; i++)
            {
                // An aeroplane carrying only isSWL is set inactive here, since water is left out
                // of the type-10 set.
                if (m_AeroplanesContainer.Aeroplanes[i].isCargo || m_AeroplanesContainer.Aeroplanes[i].isPassenger || m_AeroplanesContainer.Aeroplanes[i].isFighter || m_AeroplanesContainer.Aeroplanes[i].isSPL || m_AeroplanesContainer.Aeroplanes[i].isStunt)
                {
                    m_AeroplanesContainer.Aeroplanes[i].isActive = true;

                }
                else
                {
                    m_AeroplanesContainer.Aeroplanes[i].isActive = false;
                }
            }
        }
    }
}
