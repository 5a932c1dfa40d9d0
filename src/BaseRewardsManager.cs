/*
 * Turns the Levels array into cumulative thresholds at Start. Levels[0] takes m_aNull, and each
 * later entry adds one arithmetic-progression term, cached in a. Awake must size a first, and it
 * also publishes the component as instance.
 */
using UnityEngine;

public class BaseRewardsManager : MonoBehaviour
{
    public int[] Levels;
    public int baseValueA;
    public int commonDifference;
    public int[] a;
    public int m_aNull;

    public static BaseRewardsManager instance;

    void Awake()
    {
        instance = this;
        a = new int[Levels.Length];
    }

    private void Start()
    {
        CalculateLevels();
    }

    private void CalculateLevels()
    {
        for (int i = 0; i < Levels.Length; i++)
        {
            if (i == 0)
            {
                Levels[i] = m_aNull;
            }
            if (i > 0)
            {
                Levels[i] = Levels[i - 1] + calculateAPTerm(i);
            }
        }
    }

    /// <summary>
    /// Term i is baseValueA + (i - 1) * commonDifference. With 100, 50 and m_aNull 0, Levels
    /// becomes 0, 100, 250, 450.
    /// </summary>
    private int calculateAPTerm(int index)
    {
        if (index - 1 == 0)
        {
            a[index] = 150;
        }
        if (index > 0)
        {
            a[index] = baseValueA + (index - 1) * commonDifference;
        }
        return a[index];
    }
}
