/*
 * Runs a landing mission graded on stars and take-off. Star and gear events update its state. Once
 * the plane is grounded, slower than ForwardSpeed 3 and within 200 units of endPoint, completion
 * is reported half a second later with whatever objectives are set by then.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class Mission9 : MissionSpecs
{
        public int noOfStars;
        
        private bool isFirstObjCompleted = true;
        private bool isSecondObjCompleted;
        private bool isThirdObjCompleted;
       
        public GameObject endPoint,gearTutorial;
        float timer;
        

        Transform m_aeroplaneTrans;
        int counter,currentStarsCount;
        bool isGearTutorial,currentStateGear;

        /// <summary>
        /// Events are subscribed before the parent setup runs.
        /// </summary>
        void OnEnable()
        {
            AddEvent();
            OnEnableParent();
        }
        
        void Start()
        {
            m_aeroplaneTrans = m_aeroplane.GetComponent<Transform>();
        }
        void Update()
        {
        if (isMissionFailed == true)
            return;

            if (!_controller.isInAir && _controller.ForwardSpeed < 3f)
            {
                if ((m_aeroplane.transform.position - endPoint.transform.position).magnitude < 200)
                {

                    // counter keeps rising on each frame the plane stays there, so the completion
                    // coroutine starts only once.
                    counter++;
                    if (counter == 1)
                    {
                        Debug.Log("First Objective completed");

                        StartCoroutine(MissionComplete(0.5f));


                    }
                }
            }

        }
        void OnDisable()
        {
            RemoveEvent();

        }
        void AddEvent()
        {
            Events._Instance._starTake += GetStar;
            Events._Instance._gearDelegate += gearOn;
        }

        void RemoveEvent()
        {
            Events._Instance._starTake -= GetStar;
            Events._Instance._gearDelegate -= gearOn;
        }

        /// <summary>
        /// Records the gear state. Turning the gear on hides the gear tutorial, and turning it off
        /// does not show it again.
        /// </summary>
        void gearOn(bool value)
        {
            currentStateGear = value;
            if (value)
            {
                gearTutorial.SetActive(false);
            }
        }

        void GetStar()
        {
            currentStarsCount++;
            if (currentStarsCount == noOfStars)
                isSecondObjCompleted = true;
        }
        /// <summary>
        /// Only sets the third objective. It counts only if it fires before the completion report
        /// at endPoint.
        /// </summary>
        public void TakeOffPointTriger()
        {
            isThirdObjCompleted = true;
        }

        public IEnumerator MissionComplete(float time)
        {
            yield return new WaitForSeconds(time);
            MissionCompleteManager._instance.MISSION_COMPLETE(isFirstObjCompleted, isSecondObjCompleted, isThirdObjCompleted, 6);
        }
    }
