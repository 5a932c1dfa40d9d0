/*
 * Runs a settings panel whose options are shown by setting a CanvasGroup alpha to 1 and hidden by
 * alpha 0. OnEnable shows the control-scheme entry that matches the stored joystick state. UI
 * callbacks record a choice: setState picks a graphics option, which Update then isolates, and
 * CheckState followed by CheckType makes Toggle switch the TILT/FIXED pair, save it and ask
 * GamePlayManager to apply it.
 */
using UnityEngine;

public class PauseManager : MonoBehaviour
{
    public GameObject m_SettingsPanel;

    [Header("Graphic Panel")]
    public GameObject[] m_Graphics;

    [Header("Speed Panel")]
    public GameObject[] m_Speed;

    [Header("Control Scheme")]
    public GameObject[] m_ControlScheme;

    /// <summary>
    /// Target is the last graphics option chosen; checkState is read by Toggle, so CheckState must
    /// be called before CheckType.
    /// </summary>
    private GameObject Target;
    bool checkGraphics = false;
    bool checkState = false;
    int checkType = 0;

    void OnEnable()
    {
        Debug.Log("On Enable called :: " + PlayerPrefManager.getJoystickState());

        // Any stored value other than TILT shows the FIXED entry.
        if (PlayerPrefManager.getJoystickState() == (int)JoystickState.TILT)
        {
            m_ControlScheme[(int)JoystickState.FIXED].GetComponent<CanvasGroup>().alpha = 0;
            m_ControlScheme[(int)JoystickState.TILT].GetComponent<CanvasGroup>().alpha = 1;
        }
        else
        {
            m_ControlScheme[(int)JoystickState.TILT].GetComponent<CanvasGroup>().alpha = 0;
            m_ControlScheme[(int)JoystickState.FIXED].GetComponent<CanvasGroup>().alpha = 1;
        }
    }

    void Update()
    {

        if (checkGraphics)
        {
            // The loop does not stop at Target, so every other entry is hidden in one frame. If
            // Target is not in m_Graphics the flag is never cleared and this runs every frame.
            for (int i = 0; i < m_Graphics.Length; i++)
            {
                if (m_Graphics[i] != Target)
                {
                    m_Graphics[i].GetComponent<CanvasGroup>().alpha = 0;
                }
                if (m_Graphics[i] == Target)
                {
                    checkGraphics = false;
                }
            }
        }
    }

    public void setState(GameObject target)
    {
        Target = target;
        target.GetComponent<CanvasGroup>().alpha = 1;
        checkGraphics = true;
    }

    public void CheckType(int type)
    {
        checkType = type;
        // Only Settings.ControlScheme triggers anything; other types are stored and otherwise
        // ignored.
        switch (checkType)
        {
            case (int)Settings.ControlScheme:
                Toggle(m_ControlScheme);
                break;

        }
    }

    public void CheckState(bool state)
    {
        checkState = state;
    }

    private GameObject[] CheckArray(GameObject[] array)
    {
        return array;
    }

    private void Toggle(GameObject[] pair)
    {
        // A switch happens only when the entry at index 0 is shown and checkState is true (to
        // TILT) or index 1 is shown and checkState is false (to FIXED). Any other combination
        // leaves the pair and the stored state unchanged, so repeating the current choice does
        // nothing.
        if (pair[0].GetComponent<CanvasGroup>().alpha == 1 && checkState == true)
        {
            pair[(int)JoystickState.TILT].GetComponent<CanvasGroup>().alpha = 1;
            pair[(int)JoystickState.FIXED].GetComponent<CanvasGroup>().alpha = 0;

            switch (checkType)
            {
                case (int)Settings.ControlScheme:
                    PlayerPrefManager.setJoystickState((int)JoystickState.TILT);
                    Debug.Log("Joystick State :: " + PlayerPrefManager.getJoystickState());
                    GamePlayManager._Instance.SetContolScheme();
                    break;

            }
        }

        else if (pair[1].GetComponent<CanvasGroup>().alpha == 1 && checkState == false)
        {
            pair[(int)JoystickState.TILT].GetComponent<CanvasGroup>().alpha = 0;
            pair[(int)JoystickState.FIXED].GetComponent<CanvasGroup>().alpha = 1;

            switch (checkType)
            {
                case (int)Settings.ControlScheme:
                    PlayerPrefManager.setJoystickState((int)JoystickState.FIXED);
                    Debug.Log("Joystick State :: " + PlayerPrefManager.getJoystickState());
                    GamePlayManager._Instance.SetContolScheme();
                    break;

            }
        }
    }

    void OnDisable()
    {
        Debug.Log("Call onDisable");
    }
    public void Back()
    {
        m_SettingsPanel.SetActive(false);
    }
}
