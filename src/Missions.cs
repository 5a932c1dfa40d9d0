using UnityEngine;
using UnityEngine.UI;
public class Missions : MonoBehaviour
{
    public GameObject[] m_AllMissionObject;
    private GameObject m_Player;
    public GamePlayManager m_GamePlayManager;
    [HideInInspector]
    public int m_missionNumber;
    bool spawnFunction;
    private float timer;

    public static Missions instance;

    // Mission numbers as getCurrentMission() gives them, for the garage's plane choice.
    public const int Mystic = 20;       // the follow flight in thickening fog (Mission13)
    public const int Hydrophobia = 10;  // the night rescue of a sinking yacht (Mission5)

    /// <summary>
    /// m_GamePlayManager must be assigned. Its mission number indexes m_AllMissionObject directly,
    /// with no range check.
    /// </summary>
    void Awake()
    {
        m_missionNumber = m_GamePlayManager.m_MissionNumber;
        openMission(m_missionNumber);
		instance = this;
    }

    void Start()
    {

    }

    void Update()
    {
       
    }

    public void openMission(int missionNo)
    {
        m_AllMissionObject[missionNo].SetActive(true);
    }

    public void closeMission(int missionNo)
    {
        m_AllMissionObject[missionNo].SetActive(false);
    }

    public void FailedMission(int missionNo)
    {
        Debug.Log("Mission Failed " + missionNo);
        m_AllMissionObject[missionNo].GetComponent<MissionSpecs>().isMissionFailed = true;
    }

    public void CompleteMission()
    {
        m_AllMissionObject[m_missionNumber].GetComponent<MissionSpecs>().isMissionFailed = true;
    }
}
