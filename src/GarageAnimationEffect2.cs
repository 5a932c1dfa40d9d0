/*
 * Picks a new random index into m_PlaneParts each frame while isTransitioning is set; integer
 * Random.Range excludes the upper bound.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GarageAnimationEffect2 : MonoBehaviour
{
    public GameObject[] m_PlaneParts;
    public bool isTransitioning;


    int index;

    void Start()
    {


    }


    void Update()
    {
        if (isTransitioning)
        {
            index = Random.Range(0, m_PlaneParts.Length);
        }

    }
}
