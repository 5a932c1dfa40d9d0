/*
 * Keeps one manager alive across scene loads. It seeds first-run settings, picks which grade panel
 * the main menu shows, and drives the loading screen. The LoadScene and LoadWithBrideScene entry
 * points show LodingScreen, then start a coroutine that feeds an async load's progress into
 * _lodingEffect's bar each frame and hides the screen when the load is done. setGrade combines
 * saved progress from PlayerPrefsHelper with isNextButton and turns on one entry of
 * MainMenuManager's m_Grades.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//global scripts to use anywhere
public class GameManager : MonoBehaviour
{
    public static GameManager _instance;
    public int startingAmount = 500;
    public int startingGold = 1;
    public LodingEffect _lodingEffect;
    public GameObject LodingScreen;

    public int mainMenuOpenCounter;

    void Awake()
    {
        // A later copy returns here, so it neither replaces the shared instance nor reseeds
        // first-run values.
        if (_instance != null)
            return;

        _instance = this;
        // Keeps this object through scene loads, which also lets the loading coroutines below keep
        // running after the scene that started them is unloaded.
        DontDestroyOnLoad(_instance);
        // Stops the device screen from dimming while the game runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        PlayFirstTime();
    }

    void PlayFirstTime()
    {
        // An open count of 0 means nothing has been saved yet, so starting coins, gold, sound and
        // music are written; nothing here changes the count.
        if (PlayerPrefsHelper.getGameOpenCount() == 0)
        {
            PlayerPrefsHelper.SetCoins(startingAmount);
            PlayerPrefsHelper.SetGold(startingGold);
            PlayerPrefsHelper.setSound(true);
            PlayerPrefsHelper.setMusic(true);
        }
    }

    public void setGrade()
    {
        Debug.Log("<color=yellow> In Setting Grade</color>");
        // The first four branches handle a finished fifth mission with isNextButton set. The saved
        // active grade is 0-based while the getters are numbered from 1, and it moves up by one
        // with that panel shown; e.g. active 1 with getLastMissionPlayedGrade2() == 5 becomes 2
        // and shows m_Grades[2]. The other branches show the current grade's panel without saving.
        // Active 4 always shows m_Grades[4], and any value outside 0 to 4 shows nothing. Panels
        // are only activated here, never hidden.
        if (PlayerPrefsHelper.getActiveGrade() == 0
            && PlayerPrefsHelper.getLastMissionPlayedGrade1() == 5
            && isNextButton)
        {
            Debug.Log("<color=red>Grade Change to 2</color>");
            PlayerPrefsHelper.setActiveGrade(1);
            MainMenuManager.instance.m_Grades[1].SetActive(true);
        }
        else if (PlayerPrefsHelper.getActiveGrade() == 1
            && PlayerPrefsHelper.getLastMissionPlayedGrade2() == 5
            && isNextButton)
        {
            Debug.Log("<color=red>Grade Change to 3</color>");
            PlayerPrefsHelper.setActiveGrade(2);
            MainMenuManager.instance.m_Grades[2].SetActive(true);
        }
        else if (PlayerPrefsHelper.getActiveGrade() == 2
            && PlayerPrefsHelper.getLastMissionPlayedGrade3() == 5
            && isNextButton)
        {
            Debug.Log("<color=red>Grade Change to 4</color>");
            PlayerPrefsHelper.setActiveGrade(3);
            MainMenuManager.instance.m_Grades[3].SetActive(true);
        }
        else if (PlayerPrefsHelper.getActiveGrade() == 3
            && PlayerPrefsHelper.getLastMissionPlayedGrade4() == 5
            && isNextButton)
        {
            Debug.Log("<color=red>Grade Change to 5</color>");
            PlayerPrefsHelper.setActiveGrade(4);
            MainMenuManager.instance.m_Grades[4].SetActive(true);
        }
        else if (PlayerPrefsHelper.getActiveGrade() == 0
            && PlayerPrefsHelper.getLastMissionPlayedGrade1() == 5
            && !isNextButton)
        {
            MainMenuManager.instance.m_Grades[0].SetActive(true);
        }
        else if (PlayerPrefsHelper.getActiveGrade() == 1
            && PlayerPrefsHelper.getLastMissionPlayedGrade2() == 5
            && !isNextButton)
        {
            Debug.Log("<color=blue>In Grade 2</color>");
            MainMenuManager.instance.m_Grades[1].SetActive(true);
        }
        else if (PlayerPrefsHelper.getActiveGrade() == 2
            && PlayerPrefsHelper.getLastMissionPlayedGrade3() == 5
            && !isNextButton)
        {
            Debug.Log("<color=blue>In Grade 3</color>");
            MainMenuManager.instance.m_Grades[2].SetActive(true);
        }
        else if (PlayerPrefsHelper.getActiveGrade() == 3
            && PlayerPrefsHelper.getLastMissionPlayedGrade4() == 5
            && !isNextButton)
        {
            Debug.Log("<color=blue>In Grade 4</color>");
            MainMenuManager.instance.m_Grades[3].SetActive(true);
        }
        else if (PlayerPrefsHelper.getActiveGrade() == 0
            && PlayerPrefsHelper.getLastMissionPlayedGrade1() != 5)
        {
            
            Debug.Log("<color=blue>In Grade 1</color>");
            MainMenuManager.instance.m_Grades[0].SetActive(true);
        }
        else if (PlayerPrefsHelper.getActiveGrade() == 1
            && PlayerPrefsHelper.getLastMissionPlayedGrade2() != 5)
        {
            Debug.Log("<color=blue>In Grade 2</color>");
            MainMenuManager.instance.m_Grades[1].SetActive(true);
        }
        else if (PlayerPrefsHelper.getActiveGrade() == 2
            && PlayerPrefsHelper.getLastMissionPlayedGrade3() != 5)
        {
            Debug.Log("<color=blue>In Grade 3</color>");
            MainMenuManager.instance.m_Grades[2].SetActive(true);
        }
        else if (PlayerPrefsHelper.getActiveGrade() == 3
            && PlayerPrefsHelper.getLastMissionPlayedGrade4() != 5)
        {
            Debug.Log("<color=blue>In Grade 4</color>");
            MainMenuManager.instance.m_Grades[3].SetActive(true);
        }
        else if (PlayerPrefsHelper.getActiveGrade() == 4)
        {
            Debug.Log("<color=blue>In Grade 5</color>");
            MainMenuManager.instance.m_Grades[4].SetActive(true);
        }
    }

    /// <summary>
    /// Read by setGrade: when true, a fifth finished mission advances the active grade instead of
    /// only showing its panel.
    /// </summary>
    internal bool isNextButton;

    /// <summary>
    /// Like the one-argument overload, but the caller may load without showing LodingScreen; it is
    /// still hidden once the load finishes.
    /// </summary>
    public void LoadScene(int index, bool isLodingScreen)
    {
        LodingScreen.SetActive(isLodingScreen);
        StartCoroutine(LoadYourAsyncScene(index));
    }

    public void LoadScene(int index)
    {
        LodingScreen.SetActive(true);
        StartCoroutine(LoadYourAsyncScene(index));
    }

    IEnumerator LoadYourAsyncScene(int index)
    {

        AsyncOperation asyncLoad = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(index);
        // The bar gets the raw load progress, and yielding null waits one frame between polls.
        while (!asyncLoad.isDone)
        {
            _lodingEffect.setLodingBArValue(asyncLoad.progress);
            yield return null;
        }
        LodingScreen.SetActive(false);
    }




    /// <summary>
    /// bridge
    /// </summary>
    public void LoadWithBrideScene(int index)
    {
        LodingScreen.SetActive(true);
        StartCoroutine(LoadYourAsyncBridgeScene(index));
    }

    IEnumerator LoadYourAsyncBridgeScene(int index)
    {

        // Build index 3 loads first and fills the first half of the bar; the target scene then
        // loads after a 0.5 s pause and fills the second half.
        AsyncOperation asyncLoad = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(3);
        while (!asyncLoad.isDone)
        {
            _lodingEffect.setLodingBArValue(asyncLoad.progress / 2);
            yield return null;
        }
        StartCoroutine(LoadYourAsyncScene(index, 0.5f));
    }

    IEnumerator LoadYourAsyncScene(int index, float time)
    {
        // LodingScreen stays on through this pause, covering the intermediate scene.
        yield return new WaitForSeconds(time);
        AsyncOperation asyncLoad = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(index);
        while (!asyncLoad.isDone)
        {
            // Maps the second load onto 0.5 to 1, e.g. progress 0.6 shows 0.5 + 0.3 = 0.8.
            _lodingEffect.setLodingBArValue(0.5f+(asyncLoad.progress / 2));
            yield return null;
        }
        LodingScreen.SetActive(false);
    }

}
