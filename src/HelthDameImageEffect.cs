using UnityEngine;

/// <summary>
/// The red damage overlay on the gameplay screen. GamePlayManager only holds a reference to it.
/// </summary>
public class HelthDameImageEffect : MonoBehaviour
{
}
