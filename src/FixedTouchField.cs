using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A screen area that reads a finger: Pressed while it is held, and TouchDist, how far it moved
/// since the last frame (zero when it did not move or is not held). ObjectRotator orbits the
/// camera by TouchDist.x.
/// </summary>
public class FixedTouchField : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
{
    [HideInInspector]
    public Vector2 TouchDist;
    [HideInInspector]
    public bool Pressed;

    private Vector2 pointerPosition;
    private Vector2 lastPosition;

    void Update()
    {
        if (Pressed)
        {
            TouchDist = pointerPosition - lastPosition;
            lastPosition = pointerPosition;
        }
        else
        {
            TouchDist = Vector2.zero;
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        Pressed = true;
        pointerPosition = eventData.position;
        lastPosition = eventData.position;
    }

    public void OnDrag(PointerEventData eventData)
    {
        pointerPosition = eventData.position;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        Pressed = false;
        TouchDist = Vector2.zero;
    }
}
