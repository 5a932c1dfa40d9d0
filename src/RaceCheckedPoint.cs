/*
 * Marks a race checkpoint as passed when the player enters it, but only once the previous point,
 * if any, is checked; it then plays a sound and broadcasts RacePointTrigger with its transform to
 * the MissionSpecs two parents up. Entering out of order plays a deny sound and starts a prompt
 * coroutine instead. Enemy entries claim the next free slot in _enemyTrigger and broadcast
 * EnemyRacePointTrigger. Enemies staying inside are rolled about their forward axis unless
 * isCheckedEnemy is set, and the set methods tint an attached SpriteRenderer.
 */
using UnityEngine;

public class RaceCheckedPoint : MonoBehaviour
{
    [Header("For Player")]
    public float minRollAngle;
    public float maxRollAngle;

    public Color greenColor;
    public Color redColor;
    public Color blueColor;

    

    [Header("For Enemy")]
    public float rotatedAngle;
    public RaceCheckedPoint preRacePoint;
    public bool isCheckedEnemy;
    public bool checkpointDone = false;
    public bool isChecked = false;
    public int NoOfEnemy;
    [HideInInspector]
    public bool[] _enemyTrigger;
    int lastEnemy;
    // Start is called before the first frame update
    void Start()
    {
        // At least three slots, e.g. NoOfEnemy 2 gives 3 slots, of which the loop below uses only
        // the first 2.
        _enemyTrigger = new bool[Mathf.Max(3, NoOfEnemy)];
        // Starts at -1 so the first enemy entering is not taken as a repeat unless its index is
        // -1.
        lastEnemy = -1;
    }
    // Update is called once per frame
    void Update()
    {
       
    }
    private void OnTriggerEnter(Collider other)
    {       
        if (preRacePoint != null)
        {
            // The bare preRacePoint test uses Unity's object check, which is false for a destroyed
            // checkpoint.
            if (preRacePoint && preRacePoint.isChecked && !isChecked && other.tag == "Player")
            {
                float zAngle = other.attachedRigidbody.transform.eulerAngles.z;
                if (!isChecked)
                {
                    SoundManager._Instance.playCheckpointSound();
                    isChecked = true;
                     // Needs a MissionSpecs on the grandparent, otherwise GetComponent returns
                     // null and this line throws.
                     this.transform.parent.parent.GetComponent<MissionSpecs>().BroadcastMessage("RacePointTrigger",this.transform);
                }
                Debug.Log("Trigger enter race point angle::" + other.attachedRigidbody.transform.eulerAngles.z);
            }
            else if (preRacePoint.isChecked == false && other.tag == "Player")
            {
                // The player reached this point before the previous one was checked.
                SoundManager._Instance.playDenySound();
                StartCoroutine(GamePlayManager._Instance.setWrongCheckpointPrompt(2f));
            }
        }
        else if(isChecked==false && other.tag == "Player")
        {
            float zAngle = other.attachedRigidbody.transform.eulerAngles.z;
            if (!isChecked)
            {
                SoundManager._Instance.playCheckpointSound();
                isChecked = true;

                this.transform.parent.parent.GetComponent<MissionSpecs>().BroadcastMessage("RacePointTrigger",this.transform);
            }
            Debug.Log("Trigger enter race point angle::" + other.attachedRigidbody.transform.eulerAngles.z);
        }

        if(other.tag == "NormalEnemy")
        {
            Debug.Log("Trriger Enemy enter");
            // Only back-to-back entries by the same index are ignored, so enemies A, B, A count A
            // twice.
            if(lastEnemy!= other.attachedRigidbody.GetComponent<AeroplaneRaceAIController>().EnmeyIndex)
            {
                lastEnemy = other.attachedRigidbody.GetComponent<AeroplaneRaceAIController>().EnmeyIndex;
                // Once all NoOfEnemy slots are true, further enemy entries broadcast nothing.
                for (int i=0;i<NoOfEnemy;i++)
                {
                    if (!_enemyTrigger[i])
                    {
                        _enemyTrigger[i] = true;
                        Debug.Log("Trriger Enemy enter"+i );
                        this.transform.parent.parent.GetComponent<MissionSpecs>().BroadcastMessage("EnemyRacePointTrigger");
                        break;
                    }
                }
            }
            
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            checkpointDone = false;

        }
    }

    public void OnTriggerStay(Collider other)
    {
        if(!isCheckedEnemy && other.tag == "NormalEnemy")
        {
            var rotEnemy = other.attachedRigidbody.transform.eulerAngles;

            Transform planeEn = other.attachedRigidbody.transform;
            // rotatedAngle is degrees per second, so 30 over half a second inside rolls the plane
            // about 15 degrees.
            planeEn.Rotate(Vector3.forward * rotatedAngle * Time.deltaTime);

        }
    }
    public void setGreen()
    {
        // Without a SpriteRenderer the colour change is skipped silently.
        if(this.GetComponent<SpriteRenderer>()!=null)
        {
            this.GetComponent<SpriteRenderer>().color = greenColor;
        }
        
    }

    public void setBlue()
    {
        if (this.GetComponent<SpriteRenderer>() != null)
        {
            this.GetComponent<SpriteRenderer>().color = blueColor;
        }
    }
    public void setRed()
    {

        if (this.GetComponent<SpriteRenderer>() != null)
        {
            this.GetComponent<SpriteRenderer>().color = redColor;
        }
    }
}
