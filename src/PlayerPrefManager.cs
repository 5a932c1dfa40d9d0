/*
 * Holds PlayerPrefs key names as static strings, with static get and set wrappers for settings,
 * records, counters and unlock flags. Getters call PlayerPrefs.GetInt without a default, so a key
 * never written reads as 0 and a flag reads false. Setters for distance, height and crash store a
 * value only when it beats the stored one, while counters and states simply overwrite. Unlock
 * flags only ever write 1.
 */
using UnityEngine;

public class PlayerPrefManager : MonoBehaviour
{
    public static string Joystick_State = "Joystick_State";
    public static string Accelerometer_True = "Accelerometer_True";
    public static string Accelerometer_False = "Accelerometer_False";

    public static string Vibration_State = "Vibration_State";

    public static string Graphic_Quality = "Graphic_Quailty";

    public static string Speed_units = "Speed_Units";

    public static string FLY_DISTANCE="FLY_DISTANCE";
    public static string FLY_HEIGHT="FLY_HEIGHT";

    public static string MAX_CRASH="MAX_CRASH";

    public static string SPEED200KM2MIN = "SPEED200KM2MIN";

    public static string CONTINUE_LANDING = "CONTINUE_LANDING";
    public static string CONTINUE_MISSION_COMPLETE = "CONTINUE_MISSION_COMPLETE";
    public static string MAX_FLIP = "MAX_FLIP";

    public static string AD_WATCH = "AD_WATCH";

    public static string FREE_FLIGHT_COMPLETE_COUNT = "FREE_FLIGHT_COMPLETE_COUNT";
    public static string BELUGA_UNLOCK = "BELUGA_UNLOCK";
    public static string FIGHTER_UNLOCK = "FIGHTER_UNLOCK";

    public static string ENEMY_DESTROY="ENEMY_DESTROY";

    public static string CLAIMED_TASK = "CLAIMED_TASK";

    // Get method for state Joystick_State

    public static int getJoystickState()
    {
        return PlayerPrefs.GetInt(Joystick_State);
    }

    // Set method for state Joystick_State

    public static void setJoystickState(int state)
    {
        PlayerPrefs.SetInt(Joystick_State, state);
    }

    /// <summary>
    /// The argument is overwritten by the stored state before it is read, so the result depends
    /// only on PlayerPrefs: true for 1, false for 0 or any other value.
    /// </summary>
    public static bool JoystickState(int state)
    {
        state = getJoystickState();
        if (state == 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    // Set method for state Vibration_State

    public static void setVibrationState(int state)
    {
        PlayerPrefs.SetInt(Vibration_State, state);
    }

    // Get method for state Vibration_State

    public static int getVibrationState()
    {
        return PlayerPrefs.GetInt(Vibration_State);
    }

    /// <summary>
    /// Same mapping as JoystickState but for the vibration key, and declared as an instance method,
    /// so calling it needs a PlayerPrefManager instance.
    /// </summary>
    public bool VibrationState(int state)
    {
        state = getVibrationState();

        if (state == 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }



    #region   MAX FLY DISTANCE AND MAX FLY HEIGHT  && MAX CRASH

    /// <summary>
    /// Keeps the highest value seen: with 500 stored, 420 leaves it and 650 replaces it. A missing
    /// key counts as 0, so zero or negative values are never stored.
    /// </summary>
    public static void setMaxFlyDistance(int value)
    {
        if (PlayerPrefs.GetInt(FLY_DISTANCE) < value)
            PlayerPrefs.SetInt(FLY_DISTANCE, value);
    }

    public static int getMaxFlyDistance()
    {
        return PlayerPrefs.GetInt(FLY_DISTANCE);
    }

    public static void setMaxFlyHeight(int value)
    {
        if (PlayerPrefs.GetInt(FLY_HEIGHT) < value)
            PlayerPrefs.SetInt(FLY_HEIGHT, value);
    }

    public static int getMaxFlyHeight()
    {
        return PlayerPrefs.GetInt(FLY_HEIGHT);
    }

    /// <summary>
    /// One-way flag: only setting it to 1 is offered, and no method here clears it.
    /// </summary>
    public static void set200km2Min()
    {
        PlayerPrefs.SetInt(SPEED200KM2MIN, 1);
    }

    public static bool get200km2Min()
    {
        return PlayerPrefs.GetInt(SPEED200KM2MIN) == 1;
    }


    public static void setMaxCrash(int value)
    {
        if (PlayerPrefs.GetInt(MAX_CRASH) < value)
            PlayerPrefs.SetInt(MAX_CRASH, value);
    }

    public static int getMaxCrash()
    {
        return PlayerPrefs.GetInt(MAX_CRASH);
    }

    public static void setContinueLanding(int value)
    {
        PlayerPrefs.SetInt(CONTINUE_LANDING, value);
    }

    public static int getContinueLanding()
    {
        return PlayerPrefs.GetInt(CONTINUE_LANDING);
    }

    public static void setContinueMissionComplete(int value)
    {
        PlayerPrefs.SetInt(CONTINUE_MISSION_COMPLETE, value);
    }

    public static int getContinueMissionComplete()
    {
        return PlayerPrefs.GetInt(CONTINUE_MISSION_COMPLETE);
    }

    /// <summary>
    /// Overwrites rather than keeping a maximum, unlike the distance, height and crash setters.
    /// </summary>
    public static void setFlipCount(int value)
    {
        PlayerPrefs.SetInt(MAX_FLIP, value);
    }

    public static int getFlipCount()
    {
        return PlayerPrefs.GetInt(MAX_FLIP);
    }

    #endregion

    public static void setAdWatchCount(int value)
    {
        PlayerPrefs.SetInt(AD_WATCH, value);
    }

    public static int getAdWatchCount()
    {
        return PlayerPrefs.GetInt(AD_WATCH);
    }

    public static void setFreeFlightCompleteCount(int value)
    {
        PlayerPrefs.SetInt(FREE_FLIGHT_COMPLETE_COUNT, value);
    }

    public static int getFreeFlightCompleteCount()
    {
        return PlayerPrefs.GetInt(FREE_FLIGHT_COMPLETE_COUNT);
    }

     public static void setBelugaUnlock()
    {
        PlayerPrefs.SetInt(BELUGA_UNLOCK, 1);
    }

    public static bool getBelugaUnlock()
    {
        return PlayerPrefs.GetInt(BELUGA_UNLOCK) == 1;
    }

     public static void setFighterUnlock()
    {
        PlayerPrefs.SetInt(FIGHTER_UNLOCK, 1);
    }

    public static bool getFighterUnlock()
    {
        return PlayerPrefs.GetInt(FIGHTER_UNLOCK) == 1;
    }

    public static void setEnemyDestroyCounter(int value)
    {
        PlayerPrefs.SetInt(ENEMY_DESTROY, value);
    }

    public static int getEnemyDestroyCounter()
    {
        return PlayerPrefs.GetInt(ENEMY_DESTROY);
    }

    /// <summary>
    /// Each task gets its own key by appending the number, so task 3 uses CLAIMED_TASK3 and no two
    /// tasks share a flag.
    /// </summary>
    public static void setClaimedTask(int taskNo)
    {
        PlayerPrefs.SetInt(CLAIMED_TASK + taskNo, 1);
    }
     public static bool  getClaimedTask( int taskNo)
    {
        return PlayerPrefs.GetInt(CLAIMED_TASK + taskNo)==1;
    }
}
