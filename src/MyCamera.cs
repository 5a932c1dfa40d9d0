using UnityEngine;

/// <summary>
/// The camera the player is looking through: the chase camera or the cockpit camera. CameraFollow
/// sets it on every view change, and screen markers such as ObjectivePointer project through it.
/// It is a plain UnityEngine.Camera reference, not a camera of its own.
/// </summary>
public static class MyCamera
{
    public static Camera current;
}
