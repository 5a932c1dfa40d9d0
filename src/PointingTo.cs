/*
 * Animates two guide pointers that lead the tagged Player toward m_Target. A stopwatch runs from
 * the first frame. After five seconds, this object begins following the player each frame, and a
 * looping coroutine moves both pointers forward and then snaps them back near the player. The
 * second pointer, and a straighter movement mode, apply only while the first pointer's yaw stays
 * within minimumAngle.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PointingTo : MonoBehaviour {

	public GameObject m_Target;
	public GameObject m_Player;
	public Text m_TimerText;
	[Range (0, 1)]
	public float pointerSpeed;
	public GameObject m_Pointer1;
	public GameObject m_Pointer2;
	[Range (0, 1)]
	public float minimumAngle;

	Transform pointerTransform;
	Vector3 offset;

	Vector3 updatedPos;

	Transform playerTrans;

	private float timer;

	private Transform pointer1Trans, pointer2Trans;
	private Transform pointer1ChildTrans, pointer2ChildTrans;

	bool isGuideLinesActive;
	bool guideEffect;
	bool superGuideEffect;
	bool isLinear;
	SpriteRenderer flashImage;
	float fadeIn ;
	int counter;

	void Awake(){
		pointerTransform = GetComponent<Transform> ();
		pointer1Trans = m_Pointer1.GetComponent<Transform> ();
		pointer2Trans = m_Pointer2.GetComponent<Transform> ();

		// Each pointer's first child is cached, and its parent is the pointer itself, so the
		// Update check reads pointer one's own local rotation.
		pointer1ChildTrans = pointer1Trans.GetChild (0).GetComponent<Transform> ();
		pointer2ChildTrans = pointer2Trans.GetChild (0).GetComponent<Transform> ();
	}

	void Start(){

		m_Player = GameObject.FindGameObjectWithTag ("Player");
		playerTrans = m_Player.GetComponent<Transform> ();

	}


    void Update()
    {
        timer += Time.deltaTime;
        m_TimerText.text = "Timer :: " + timer;

        Debug.Log("Pointer1 Rotation" + pointer1ChildTrans.parent.localRotation.y);
        // localRotation.y is a quaternion component, not degrees: a minimumAngle of 0.2 allows
        // about 23 degrees of pure yaw either way. A value exactly equal to the limit matches
        // neither branch and leaves the previous state.
        if (pointer1ChildTrans.parent.localRotation.y < minimumAngle && pointer1ChildTrans.parent.localRotation.y > -minimumAngle)
        {
            Debug.Log("Pointer 2 is active");
            m_Pointer2.SetActive(true);
            isLinear = true;
        }
        else if (pointer1ChildTrans.parent.localRotation.y > minimumAngle || pointer1ChildTrans.parent.localRotation.y < -minimumAngle)
        {
            Debug.Log("Pointer 2 is disabled");
            m_Pointer2.SetActive(false);
            isLinear = false;
        }
        if (timer > 5f)
        {


            isGuideLinesActive = true;
            updatedPos = new Vector3(playerTrans.position.x, playerTrans.position.y, playerTrans.position.z);

            // The blend factor is applied per frame, not scaled by time: a pointerSpeed of 0.5
            // closes 45% of the remaining distance every frame.
            pointerTransform.position = Vector3.Lerp(pointerTransform.position, updatedPos, pointerSpeed * 0.9f);
            pointerTransform.rotation = playerTrans.rotation;
        }
        if (isGuideLinesActive && timer > 5f)
        {
            counter++;
            // counter passes 1 only once, so the coroutine is started a single time.
            if (counter == 1)
            {
                StartCoroutine(GuideEffect());
            }

            pointer1Trans.LookAt(m_Target.transform);
            pointer2Trans.LookAt(m_Target.transform);
        }
        if (guideEffect)
        {
            
			// Lerp with t of 1 returns its end point, so pointer one moves exactly one unit along
			// the player's forward each frame, and pointer two moves 0.99 units.
			pointer1Trans.position = Vector3.Lerp (pointer1Trans.position, pointer1Trans.position + playerTrans.forward, 1f);
			pointer2Trans.position = Vector3.Lerp (pointer2Trans.position, pointer2Trans.position + playerTrans.forward, 0.99f);
            if (superGuideEffect)
            {
                pointer1Trans.position = Vector3.Lerp(pointer1Trans.position, pointer1Trans.position + pointer1Trans.forward, 0.99f);
                pointer2Trans.position = Vector3.Lerp(pointer2Trans.position, pointer2Trans.position + pointer2Trans.forward, 0.99f);
            }
        }
    }

	/// <summary>
	/// Each loop moves the pointers for 1 second when isLinear, or for 1.5 seconds otherwise, with
	/// the extra forward push in the last second. It then resets them 5 units to either side of,
	/// and 5 units ahead on world z of, the last followed position. isLinear is sampled at the
	/// start of each cycle.
	/// </summary>
	IEnumerator GuideEffect(){
		while (true) {
			guideEffect = true;

            if (!isLinear)
            {
                yield return new WaitForSeconds(0.5f);
                superGuideEffect = true;
            }

			yield return new WaitForSeconds (1f);
            superGuideEffect = false;
			guideEffect = false;
			pointer1Trans.position = new Vector3 (updatedPos.x + 5f, updatedPos.y, updatedPos.z + 5f);
            pointer2Trans.position = new Vector3(updatedPos.x - 5f, updatedPos.y, updatedPos.z + 5f);
		}
	}
}
