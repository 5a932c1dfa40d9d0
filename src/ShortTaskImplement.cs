/*
 * Records flight statistics through PlayerPrefManager while a plane exists. Update samples
 * distance and altitude every 40 frames and times continuous fast flight. Crash and
 * enemy-destroyed counts arrive through Events handlers subscribed in OnEnable and removed in
 * OnDisable. Crash also zeroes the landing streak that Landing increments.
 */
using UnityEngine;

public class ShortTaskImplement : MonoBehaviour {
  
	/// <summary>
	/// Set in Awake, so the most recently awoken instance wins.
	/// </summary>
	public static  ShortTaskImplement _instance;

  // Data
	public float FlyingDistance  = 0.0f;
	/// <summary>
	/// When false, distance is skipped but prePostion still advances, so that stretch is lost.
	/// </summary>
	bool isDistanceCalculate = true;

	private Vector3 prePostion;

	private AeroplaneCustomeController m_aeroplane;

	bool isTimer200km;
  float timer200km = 0;

	private void Awake()
	{
		_instance = this;
	}

	private void OnEnable()
	{
		AddEvnets ();
	}

	private void AddEvnets()
	{

		// Enemy Distroy
		Events._Instance._enemyDestroy += EnemyDistroy;

		// Plane destroyed
		Events._Instance._planeDestroyed += Crash;

	}
	private void RemoveEvnets()
	{
		// Enemy Distroy
		Events._Instance._enemyDestroy -= EnemyDistroy;

		// Plane destroyed
		Events._Instance._planeDestroyed -= Crash;
	}

	private void OnDisable()
	{
		RemoveEvnets ();
	}

  void Update()
  {
		if(GamePlayManager._Instance._aeroplane != null)
		{
			// A new plane starts its distance where it stands, not at the world origin.
			if (m_aeroplane != GamePlayManager._Instance._aeroplane)
				prePostion = GamePlayManager._Instance._aeroplane.transform.position;
			m_aeroplane = GamePlayManager._Instance._aeroplane;
		}
		else
		{
			// Without a plane nothing is recorded and the fast-flight timer holds its value.
			return;
		}


    // Calcalation of DIstance
    if (Time.frameCount % 40 == 0)
    {
			if (isDistanceCalculate)
			{
				FlyingDistance += Mathf.Abs ((m_aeroplane.transform.position - prePostion).magnitude);
				// The stored total gets each sample truncated to int, so 12.7 units adds 12.
				PlayerPrefManager.setMaxFlyDistance(PlayerPrefManager.getMaxFlyDistance() + (int)Mathf.Abs((m_aeroplane.transform.position - prePostion).magnitude));

			}

			prePostion = m_aeroplane.transform.position;

      // Max Fly Height
			PlayerPrefManager.setMaxFlyHeight((int)m_aeroplane.Altitude);
    }

    // TO fly with 200km 
		if (m_aeroplane.ForwardSpeed > 20f) {
			timer200km += Time.deltaTime;
		} else {
			timer200km = 0.0f;
		}

    // Needs over 120 seconds continuously above speed 20; it fires once per component lifetime.
    if ((isTimer200km == false) && (timer200km > 120.0f))
    {
			PlayerPrefManager.set200km2Min ();
			isTimer200km = true;
		}
  }

  public void Crash()
  {
    PlayerPrefManager.setMaxCrash(PlayerPrefManager.getMaxCrash() + 1);
    PlayerPrefManager.setContinueLanding(0);
  }

  public void Landing()
  {
    PlayerPrefManager.setContinueLanding(PlayerPrefManager.getContinueLanding() + 1);
  }

  public void EnemyDistroy()
  {
    PlayerPrefManager.setEnemyDestroyCounter(PlayerPrefManager.getEnemyDestroyCounter() + 1);
  }

}
