/*
 * Jitters the object's local position toward random points inside a ±Distance box. It does this
 * either continuously while isCameraSHake is set, with the speed easing up from zero, or for a
 * fixed time through ShakeWithTime, which has to be run with StartCoroutine.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class CameraShaker : MonoBehaviour {

	public bool isCameraSHake;
	public float shakeSpeed ;

	public float shakeStartLerp ;
	public Vector2 Distance ;
	private float currentShakeSpeed ;
	 Vector3 newPos = new Vector3();
	private bool isCameraShakeInstance;


	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(isCameraSHake)
		{
			// Eases the speed toward shakeSpeed; with deltaTime 0.02 and shakeStartLerp 5, each
			// frame closes 10% of the remaining gap.
			currentShakeSpeed =Mathf.Lerp(currentShakeSpeed ,shakeSpeed ,Time.deltaTime * shakeStartLerp );
			newPos.x = Random.Range(-Distance.x,Distance.x);
			newPos.y = Random.Range(-Distance.y,Distance.y);

			transform.localPosition= Vector3.Lerp(transform.localPosition ,newPos,Time.deltaTime * currentShakeSpeed);
		}
		else
		{
			currentShakeSpeed = 0;
		}
		if(isCameraShakeInstance)
		{
			newPos.x = Random.Range(-Distance.x,Distance.x);
			newPos.y = Random.Range(-Distance.y,Distance.y);
			transform.localPosition= Vector3.Lerp(transform.localPosition ,newPos,Time.deltaTime * shakeSpeed * 2.0f);
		}
		else
		{
		}
	}

	public IEnumerator ShakeWithTime(float time)
	{
		isCameraShakeInstance = true;
		yield return new WaitForSeconds(time);
		isCameraShakeInstance = false;
	}
}
