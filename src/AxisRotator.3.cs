using UnityEngine;

public class AxisRotator : MonoBehaviour
{
    public Vector3 Axis;
    public float smooth = 1f;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Axis is in degrees per second, times smooth, so (0,90,0) gives a quarter turn each
        // second.
        this.transform.Rotate(Axis * Time.deltaTime * smooth);
    }
}
