/*
 * Fills Levels with cumulative XP totals. Level 0 needs 100, and each later level adds baseValueA
 * + (i - 1) * commonDifference; a base of 150 and a difference of 50 give 100, 250, 450, 700.
 */
using UnityEngine;

public class XPManager : MonoBehaviour
{
    public static XPManager instance;

    public int[] Levels; //total exp require to up level;

    //AP Series
    public int baseValueA;
    public int commonDifference;
    public int[] a;

    private void Awake()
    {
        instance = this;

        // Sized in Awake so the array exists before Start runs CalculateLevels.
        a = new int[Levels.Length];
    }

    void Start()
    {
        CalculateLevels();
    }

    void CalculateLevels()
    {
        for(int i = 0; i < Levels.Length; i++)
        {
            if(i == 0) { Levels[i] = 100; }
            if(i > 0)
            {
                Levels[i] = Levels[i - 1] + calculateAPTerm(i);
            }
        }
    }

    int calculateAPTerm(int index)
    {
        if(index-1 == 0) { a[index] = 150; }
        if(index > 0)
        {
            a[index] = baseValueA + ((index - 1) * commonDifference);
        }
        return a[index];
    }
}
