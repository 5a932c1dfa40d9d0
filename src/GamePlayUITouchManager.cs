/*
 * Turns touches on a gameplay button into gear or brake toggles: on pointer release, isGear or
 * isBrake picks which state flips, the animator bool follows it and the matching Events delegate
 * receives the new value. isPressed is true from pointer down or drag until release or drag end. A
 * throttle button instead sets the animator's isExploded flag every frame while the static
 * airplaneExploded is set.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class GamePlayUITouchManager : MonoBehaviour ,IPointerDownHandler, IPointerUpHandler ,IDragHandler ,IEndDragHandler {
    public Animator animator; //GEAR ANIMATOR
    
    [Header("Touch Detection")]
    public bool isGear; //GEAR ANIMATOR
    public bool isBrake;       //BRAKE ANIMATOR 
    public bool isThrottle;      //THROTTLE ANIMATOR
    [HideInInspector]
    public bool isGearOn=false;  //GEAR ANIMATOR
    [HideInInspector]
    public bool isBrakeOn =false; //BRAKE ANIMATOR

    public static bool airplaneExploded;
    public bool isPressed = false;

    private int counter;


    /// <summary>
    /// Gear is treated as down on each enable, so the first release sends false.
    /// </summary>
    void OnEnable()
    {
        isGearOn = true;

    }

    void Update()
    {
        if (isThrottle)
        {
            if (airplaneExploded)
            {
                ThrottleWarning();
            }
        }

    }



    public void OnPointerUp(PointerEventData  eventdata)
    {
        Debug.Log("OnPointer Up");
        isPressed = false;
        // isGear is checked first, so a button with both flags only toggles the gear.
        if (isGear)
        {
            GearChange();
        }
        else if (isBrake)
        {
            BreakChange();
        }

    }

    public void GearChange()
    {
        if (isGearOn)
        {
            isGearOn = false;
            animator.SetBool("isGearOn", false);
            Events._Instance._gearDelegate.Invoke(false);
        }
        else
        {
            isGearOn = true;
            animator.SetBool("isGearOn", true);
            Events._Instance._gearDelegate.Invoke(true);
        }


    }
    public void BreakChange()
    {
        if (isBrakeOn)
        {
            isBrakeOn = false;
            animator.SetBool("isBrake", false);
            Events._Instance._breakDelegate.Invoke(false);
        }
        else
        {
            isBrakeOn = true;
            animator.SetBool("isBrake", true);
            Events._Instance._breakDelegate.Invoke(true);
        }

    }

    public void ThrottleWarning()
    {
        animator.SetBool("isExploded", true);
    }

    public void OnDrag(PointerEventData eventData)
    {
            isPressed = true;




    }

  
    public void OnPointerDown(PointerEventData eventData)
    {

        isPressed = true;
    }



    public void OnEndDrag(PointerEventData eventData)
    {
        isPressed = false;
    }
}
