/*
 * Fills the currency labels and shows or hides the main menu's 3D aeroplanes and environment when
 * the grade panel is enabled. Picking a grade triggers the exit effect on every other option and
 * stores the grade number taken from the chosen object's name. Half a second later, it asks
 * MainMenuManager to open that grade from the stored value. Back starts the exit animation and the
 * exit effect on all options.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Grade selection panel. It shows the currency, stores the chosen grade and then opens that grade's
/// mission page.
/// </summary>
public class GradeManager : MonoBehaviour
{
    public GameObject[] TopBarImage;
    private GameObject selectedGrade;
    public GameObject[] m_GradeOptions;
    public GameObject m_MainMenuManager;
    private MainMenuManager mainMenuManager;
    /// <summary>
    /// Parallel to m_GradeOptions: entry i is the effect on option i, so both arrays need the same
    /// length and order.
    /// </summary>
    public GradeEffects[] m_GradeEffects;
    [HideInInspector]
    public int activeIndex;
    [Header("Top Bar Fields")]
    public Text m_Coins;
    public Text m_Gold;

    private Animator animator;
    void Awake()
    {
        mainMenuManager = m_MainMenuManager.GetComponent<MainMenuManager>();
    }
    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponentInParent<Animator>();
    }

    void OnEnable()
    {
        m_Coins.text = PlayerPrefsHelper.GetCoins().ToString();
        m_Gold.text = PlayerPrefsHelper.GetGold().ToString();
        // The two tests overlap. This one holds when any of panels 0, 8, 9 or 10 is hidden, and
        // the next holds when any is shown. With a mix, both run and the scene ends enabled, so it
        // stays disabled only when all four are hidden.
        if(!MainMenuManager.instance.m_Panels[0].activeSelf || !MainMenuManager.instance.m_Panels[9].activeSelf || !MainMenuManager.instance.m_Panels[10].activeSelf || !MainMenuManager.instance.m_Panels[8].activeSelf)
        {
            MainMenuManager.instance.m_Aeroplanes.SetActive(false);
            MainMenuManager.instance.m_Environment.SetActive(false);
            MainMenuManager.instance.wayPointTracker.enabled = false;
            MainMenuManager.instance.propellerRotator.enabled = false;
        }
        if(MainMenuManager.instance.m_Panels[0].activeSelf || MainMenuManager.instance.m_Panels[9].activeSelf || MainMenuManager.instance.m_Panels[10].activeSelf || MainMenuManager.instance.m_Panels[8].activeSelf)
        {
            MainMenuManager.instance.m_Aeroplanes.SetActive(true);
            MainMenuManager.instance.m_Environment.SetActive(true);
            MainMenuManager.instance.wayPointTracker.enabled = true;
            MainMenuManager.instance.propellerRotator.enabled = true;
        }

    }
    /// <summary>
    /// Grade numbers come from the object names: Grade1 stores 0, up to Grade5 storing 4. Any other
    /// name stores nothing, yet the delayed open still runs with whichever grade was stored before.
    /// </summary>
    public void GradeSelection(GameObject target)
    {
        for(int i=0;i<m_GradeOptions.Length;i++)
        {
            if(m_GradeOptions[i]!=target)
            {
                m_GradeEffects[i].exitCheck = true;
            }
            if(m_GradeOptions[i]==target)
            {
                StartCoroutine(Wait(target));
                activeIndex = i;
                Debug.Log("Active Grade :: " + m_GradeOptions[activeIndex].name);
                if(m_GradeOptions[activeIndex].name=="Grade1")
                {
                    ActiveGrade(0);
                    Debug.Log("Active Grade :: " + m_GradeOptions[activeIndex].name);
                }
                else if(m_GradeOptions[activeIndex].name == "Grade2")
                {
                    ActiveGrade(1);
                }
                else if(m_GradeOptions[activeIndex].name == "Grade3")
                {
                    ActiveGrade(2);
                }
                else if(m_GradeOptions[activeIndex].name == "Grade4")
                {
                    ActiveGrade(3);
                }
                else if(m_GradeOptions[activeIndex].name == "Grade5")
                {
                    ActiveGrade(4);
                }
            }
        }
    }
    public void Back()
    {
        StartCoroutine(ExitAnimationPlay());
    }


    private void ActiveGrade(int index)
    {
        PlayerPrefsHelper.setActiveGrade(index);
    }
    IEnumerator Wait(GameObject target)
    {
        // The grade is stored in the same frame the coroutine starts, so after the 0.5 s wait this
        // read returns the new choice.
        yield return new WaitForSeconds(0.5f);
        mainMenuManager.SpecificGrade(PlayerPrefsHelper.getActiveGrade());
      
    }
    /// <summary>
    /// The animator is found in Start, so Back needs Start to have run; the yield only makes this a
    /// coroutine.
    /// </summary>
    IEnumerator ExitAnimationPlay()
    {
        animator.SetBool("isExiting", true);
        for (int i = 0; i < m_GradeOptions.Length; i++)
        {
            m_GradeEffects[i].exitCheck = true;
        }
        yield return null;
    }
}
