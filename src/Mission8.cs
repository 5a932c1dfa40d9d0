/*
 * Runs a cargo delivery mission. Checkpoints must be passed in order, elapsed time is shown and
 * coloured, and rolling the plane past maxTurnAngle shows a blinking danger screen and wears down
 * goodsHealth. TakeOffPointTriger turns the time to spare and the goods quality into objectives.
 */
using UnityEngine;
using UnityEngine.UI;

public class Mission8 : MissionSpecs
{
	public Checkpoint[] checkpointScript;
	public GameObject airport;
	public float goodsHealth;

    public Color starColor;
    public Color normalColor;
	
    /// <summary>
    /// The fraction of goodsHealth lost per frame while the plane is tilted.
    /// </summary>
    private float goods_Health_Decrease_Rate;
    [Header("UI CANVAS REFERENCES")]
	public GameObject dangerScreen;
	[Header("GAMEPLAY VALUE SET")]
	public int HigherAltitude;
	public int LowerAltitude;
	public int maxTurnAngle;
	[Range(1f, 10f)]
	public float dangerScreenBlinkFactor;
	public float missionTimer;
	private float timer = 0f;
    private float totaltime = 0;


	CanvasGroup dangerScreenCanvasGroup;
	private int noOfStar;

	private int num_checkpoints;
	float maximum = 1f ;
	float minimum = 0f;
	
    private  bool isFirstObjCompleted = true;
	private bool isSecondObjCompleted;
	private bool isThirdObjCompleted;
   
    void OnEnable()
{
        OnEnableParent();
		m_GamePlayManager.infoText.text = missionDescription;
		m_GamePlayManager.TimerUIObject.SetActive(true);
    }

	void Start()
	{
		OnStart();
       
        dangerScreenCanvasGroup = dangerScreen.GetComponent<CanvasGroup>();
		m_GamePlayManager.LeftBar.gameObject.SetActive(true);
		m_GamePlayManager.TopLeftBar.text = "Checkpoints Left";
		m_GamePlayManager.TopLeftBarInfo.text = string.Empty + (checkpointScript.Length - num_checkpoints) + "/" + (checkpointScript.Length);
		m_GamePlayManager.LoaderBarUIObject.SetActive(true);
		m_GamePlayManager.HealthImageBar.fillAmount = 1f;
		m_GamePlayManager.healthText.text = "GOODS QUALITY";
    }

	void Update()
	{
        if(isMissionFailed)
            return;
     
        DangerScreen(false);
        // Folds the roll into the range 0–180, so 350° becomes 10°.
        float angle = m_aeroplane.transform.eulerAngles.z;
        if(angle > 180)
        {
           angle =  360 - angle;
        }
        totaltime += Time.deltaTime;
        GamePlayManager._Instance.timeUIText.text = string.Empty + TimeFormate.secToMinute(totaltime);
        // The timer uses starColor while under 150 seconds.
        if(totaltime < 150)
        {
            GamePlayManager._Instance.timeUIText.color = starColor;
        }
        else
        {
         GamePlayManager._Instance.timeUIText.color = normalColor;
        }
        // The loss is applied per frame, so it grows with frame rate. During the first 3 seconds
        // of tilt, 0.05% of the current health is lost each frame; after that the loss is
        // 0.1%×(1+deltaTime).
        if (angle > maxTurnAngle)
        {
            DangerScreen(true);
            timer += Time.deltaTime;
			if(timer < 3)
			{
				goods_Health_Decrease_Rate = 0.0005f;
				m_GamePlayManager.ShowWarning("Return Plane to Normal Position");
				goodsHealth -= (goodsHealth * goods_Health_Decrease_Rate);
				m_GamePlayManager.LoaderBarFillAmount(goodsHealth/100);
			}
			
			if(timer > 3)
			{   
				float temp = 0;
                 temp +=Time.deltaTime+1;
				goods_Health_Decrease_Rate = 0.001f*(temp);
				
				goodsHealth -= (goodsHealth * goods_Health_Decrease_Rate);
				GamePlayManager._Instance.LoaderBarFillAmount(goodsHealth/100);
			}
			
        }
        else
        {
            // Levelling out restarts the 3-second grace period.
            timer = 0f;
        }
    }

    public void TakeOffPointTriger()
    {
        // The second objective needs more than 30 seconds to spare. For example, missionTimer 300
        // with 260 seconds elapsed leaves 40.
        if ((missionTimer - totaltime) > 30f)
        {
            isSecondObjCompleted = true;
        }
        if(goodsHealth > 50)
        {
            isThirdObjCompleted = true;
        }
        MissionCompleteManager._instance.MISSION_COMPLETE(isFirstObjCompleted, isSecondObjCompleted, isThirdObjCompleted,20);
    }

	 void OnDisable()
    {
		OnDisableParent();
    }

    /// <summary>
    /// Called with false every frame before the tilt check, so alpha is 0 unless the tilt branch
    /// raises it again. t is not reset, so blinking resumes where it stopped. One sweep takes
    /// 2/dangerScreenBlinkFactor seconds.
    /// </summary>
    void DangerScreen(bool isOn)
    {
        if (isOn)
        {
            Debug.Log("Entering");
            dangerScreenCanvasGroup.alpha = Mathf.Lerp(minimum, maximum, t);
            t += 0.5f * Time.deltaTime * dangerScreenBlinkFactor;
            if (t > 1.0f)
            {
                float temp = maximum;
                maximum = minimum;
                minimum = temp;
                t = 0.0f;
            }
        }
        else
        {
            dangerScreenCanvasGroup.alpha = 0;
            return;
        }

    }
    

    /// <summary>
    /// Each call advances the count and fails the mission unless the checkpoint at that index is
    /// already checked, which enforces the order.
    /// </summary>
    void CheckPointTriger()
    {
        num_checkpoints++;
        if (num_checkpoints > 0 && !checkpointScript[num_checkpoints - 1].isChecked)
        {
            MissionFailed();
        }



        m_GamePlayManager.TopLeftBarInfo.text = string.Empty + (checkpointScript.Length - num_checkpoints) + "/" + (checkpointScript.Length);
    }
	  /// <summary>
	  /// Static, so it is shared by every Mission8 instance.
	  /// </summary>
	  private static float t = 0;

    /// <summary>
    /// Fails through the manager with this plane, then sets the flag so Update returns early.
    /// </summary>
    void MissionFailed()
    {
        
        MissionFailedManager._instance.MissionFailed(string.Empty, m_aeroplane);
        isMissionFailed = true;
    }
}
