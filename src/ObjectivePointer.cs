/*
 * Places a screen-space marker over a world target each frame, pinned to the screen edges and
 * corners when the target lies off screen. It shows the target's health bar as a percentage. It
 * hides the marker and health readout when the target sits more than 50 degrees off the
 * camera-followed object's forward direction. The object destroys itself once its target is gone.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectivePointer : MonoBehaviour
{
    [SerializeField]
    public GameObject target;


    private Camera _camera;
    private Image image;
    public GameObject m_Image;

    public Image helthBar;
    public Text health;
    public bool showHealth;

    void Start()
    {
        _camera = MyCamera.current;
        image = GetComponent<Image>();
        if (showHealth == false)
        {
            health.enabled = false;
        }
        else
        {
            health.enabled = true;
        }
    }


    float angle;
    void Update()
    {
        if (target == null)
        {
            Destroy(gameObject);
            return;
        }
        // The camera is read again each frame rather than only the one cached in Start.
        _camera = MyCamera.current;

        // The percentage is truncated, not rounded: a fillAmount of 0.456 gives 45.6, shown as
        // "45%".
        health.text = (int)(helthBar.fillAmount * 100f) + "%";
        Vector3 screenPos = _camera.WorldToViewportPoint(target.transform.position);
        // Viewport coordinates run from 0 to 1, so on a 1920x1080 screen a viewport point of (0.5,
        // 0.5) becomes pixel (960, 540).
        m_Image.transform.position = new Vector3(screenPos.x * Screen.width, screenPos.y * Screen.height, 0);



        if (m_Image.transform.position.x >= Screen.width)
        {
            m_Image.transform.position = new Vector3(Screen.width, screenPos.y * Screen.height, 0);
        }
        if (m_Image.transform.position.x <= 0)
        {
            m_Image.transform.position = new Vector3(0, screenPos.y * Screen.height, 0);
        }
        if (m_Image.transform.position.y >= Screen.height)
        {
            m_Image.transform.position = new Vector3(screenPos.x * Screen.width, Screen.height, 0);
        }
        if (m_Image.transform.position.y <= 0)
        {
            // This bottom-edge case scales x by Screen.width minus 100, so a viewport x of 0.5 on
            // a 1920-wide screen lands at 910 rather than 960.
            m_Image.transform.position = new Vector3(screenPos.x * (Screen.width-100), 0, 0);
        }

        // These four checks snap the marker into a corner when it has passed both edges there.
        if (m_Image.transform.position.y <= 0)
        {
            if (m_Image.transform.position.x <= 0)
            {
                m_Image.transform.position = new Vector3(0, 0, 0);
            }
        }
        if (m_Image.transform.position.y >= Screen.height)
        {
            if (m_Image.transform.position.x >= Screen.width)
            {
                m_Image.transform.position = new Vector3(Screen.width, Screen.height, 0);
            }
        }
        if (m_Image.transform.position.x >= Screen.width)
        {
            if (m_Image.transform.position.y <= 0)
            {
                m_Image.transform.position = new Vector3(Screen.width, 0, 0);
            }
        }
        if (m_Image.transform.position.x <= 0)
        {
            if (m_Image.transform.position.y >= Screen.height)
            {
                m_Image.transform.position = new Vector3(0, Screen.height, 0);
            }
        }

        // Without a followed object, the marker keeps its new position but its visibility stays as
        // the last frame left it.
        if(GamePlayManager._Instance._cameraFollowScript.targetObj == null)
        {
            return;
        }
        Vector3 Dir  = target.transform.position - GamePlayManager._Instance._cameraFollowScript.targetObj.transform.position ;

        angle = Vector3.Angle(GamePlayManager._Instance._cameraFollowScript.targetObj.transform.forward, Dir);

        Debug.DrawRay(GamePlayManager._Instance._cameraFollowScript.targetObj.transform.position, Dir * 1000f, Color.red);

        // At exactly 50 or exactly 120 degrees none of the branches runs, so visibility is
        // unchanged. Because Start disables the Text component itself, activating its object here
        // cannot show it when showHealth is false.
        if (angle > 120)
        {
            health.gameObject.SetActive(false);
            image.enabled = false;
            helthBar.enabled = false;
        }
        //Do something if it's likely to be on screen
        else if (angle < 50)
        {
            health.gameObject.SetActive(true);
            image.enabled = true;
            helthBar.enabled = true;
        }
        else if (angle < 120 && angle > 50)
        {
            health.gameObject.SetActive(false);
            image.enabled = false;
            helthBar.enabled = false;
        }
    }
}
