// Stand-in for the screen rain asset's StaticRainBehaviour (water drops on the camera): it keeps
// its values and draws nothing.
using System;
using UnityEngine;

public class StaticRainBehaviour : MonoBehaviour
{
    public StaticRainVariables Variables = new StaticRainVariables();
}

/// <summary>The rain effect's settings; only the distortion is read and written by the game.</summary>
[Serializable]
public class StaticRainVariables
{
    public float DistortionValue;
}
