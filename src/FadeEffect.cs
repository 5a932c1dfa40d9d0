using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Full-screen fade through black: setFade runs sinAngle from 0 to PI over fadeTime seconds and
/// the cover's alpha follows sin(sinAngle), so the screen is covered above about 2 and clear
/// again at PI. Callers move things while it is covered and go on once it passes 3.
/// </summary>
public class FadeEffect : MonoBehaviour
{
    public Image fadeImage;
    public float fadeTime = 1f;
    [HideInInspector]
    public float sinAngle;

    bool isFading;

    /// <summary>
    /// Starts a fade; a fade already running is left to finish, since some callers ask every
    /// frame.
    /// </summary>
    public void setFade()
    {
        if (isFading)
            return;
        isFading = true;
        sinAngle = 0;
    }

    void Update()
    {
        if (!isFading)
            return;

        // The fade ends one frame after sinAngle reaches PI, so callers get a frame to see it
        // finished. sinAngle keeps that value until the next fade.
        if (sinAngle >= Mathf.PI)
        {
            isFading = false;
            return;
        }

        sinAngle = Mathf.Min(sinAngle + Mathf.PI * Time.deltaTime / fadeTime, Mathf.PI);
        Color c = fadeImage.color;
        c.a = Mathf.Sin(sinAngle);
        fadeImage.color = c;
    }
}
