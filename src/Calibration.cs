/*
 * Mirrors two tilt readings on calibration UI: each frame the vertical marker is rotated and the
 * horizontal marker shifted by its controller's angleC times 1.2. ChangeCalibration hides the
 * whole object one second later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Calibration : MonoBehaviour 
{
    public RectTransform rTransform_H;
    public RectTransform rTransform_V;
    public TilltController tiltV;
    public TilltController tiltH;
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () 
    {
        Vector3 temp  = rTransform_V.eulerAngles;
        temp.z = tiltV.angleC*1.2f;
        rTransform_V.eulerAngles = temp;

        Vector2 tempPOs = rTransform_H.anchoredPosition;
        tempPOs.y = tiltH.angleC*1.2f;
        rTransform_H.anchoredPosition = tempPOs;
	}

    public void ChangeCalibration()
    {
        // The markers keep updating during the one-second wait, and then the object deactivates
        // itself.
        StartCoroutine(DisableObject(1f));
    }

    IEnumerator DisableObject(float time)
    {
        yield return new WaitForSeconds(time);
        gameObject.SetActive(false);
    }

}
