/*
 * Handles the exit prompt: Yes clears the level-select flag and quits, No hides the prompt and
 * restores main panel 0, and ExitURLOpen opens ExitAdURL.
 */
using UnityEngine;

public class ExitManager : MonoBehaviour
{
    public string ExitAdURL;
    public void Yes()
	{
        PlayerPrefsHelper.setIsLevelSelectBool(false);
        Application.Quit();
	}

	public void No()
	{
		this.gameObject.SetActive(false);
		MainMenuManager.instance.m_Panels[0].SetActive(true);
		PlayerPrefsHelper.setActivePanel(0);
	}
	public void ExitURLOpen()
	{
        Application.OpenURL(ExitAdURL);
	}
}
