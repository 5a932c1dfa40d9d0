/*
 * Animates a top bar in and out behind a flash image. Enabling sets isOpening, and Update starts
 * OpenAnim once: the flash begins opaque at zero width and grows, its color moves toward
 * m_FinalColor, and after 0.2 s it fades out while the bar fades in. IsClosing sets a static flag
 * that Update turns into CloseAnim. CloseAnim fades the flash in and the bar out, shrinks the
 * width after m_WaitingTime * 0.1 s, and fades the flash out after a further m_WaitingTime. The
 * coroutines only raise flags; Update does all the per-frame stepping.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TopBarEffectFlash : MonoBehaviour
{

    public GameObject m_FlashImage;
    public GameObject m_TopBar;
    public Color32 m_InitialColor;
    public Color32 m_FinalColor;
    public float m_Height;
    public float m_SpeedFactor;
    public float m_FinalWidth, m_InitialWidth;
    [Range(0, 1)]
    public float m_WaitingTime;
    [Range(0, 1)]
    public float m_FadeFactor;
    Image image;
    CanvasGroup flashImageCanvasGroup;
    RectTransform flashImageRect;

    CanvasGroup topBarCanvasGroup;

    Color32 flashImageColor;

   

    bool isOpening;
    /// <summary>
    /// Static, so every instance shares it, and any instance's OnDisable clears it.
    /// </summary>
    public static bool isClosing;

    bool widthIncrease;
    bool colorChange;
    bool imageFadeOut;
    bool topBarFadeIn;

    bool imageFadeIn;
    bool topBarFadeOut;
    bool widthDecrease;

    float timer = 0;
    int counter = 0;// using this variable to run the coroutine once

    void Start()
    {
        flashImageCanvasGroup = m_FlashImage.GetComponent<CanvasGroup>();
        flashImageRect = m_FlashImage.GetComponent<RectTransform>();

        topBarCanvasGroup = m_TopBar.GetComponent<CanvasGroup>();
        flashImageColor = m_FlashImage.GetComponent<Image>().color;
    }

    void OnEnable()
    {
        isOpening = true;
        colorChange = false;
        
    }

    void Update()
    {
        if (this.gameObject.activeSelf)
        {                

            timer += Time.deltaTime;

            if (isOpening)
            {
                // counter rises every frame while a phase flag is set, and its coroutine starts
                // only on the frame it equals 1. OpenAnim returns it to 0 when finished; after
                // closing it stays raised until OnDisable.
                counter++;
                if (counter == 1)
                {
                    StartCoroutine(OpenAnim());
                }
            }

            if (isClosing)
            {
                counter++;
                if (counter == 1)
                {
                    StartCoroutine(CloseAnim());
                }
            }

            if (widthIncrease)
            {

                // Width changes by m_SpeedFactor per frame, so timing depends on frame rate. Where
                // rect width follows sizeDelta.x, a step of 20 with m_FinalWidth 410 goes 400, 420
                // and then stops past the target.
                if (flashImageRect.rect.width < m_FinalWidth)
                    flashImageRect.sizeDelta += new Vector2(m_SpeedFactor, 0);

                if (flashImageRect.rect.width >= m_FinalWidth)
                    widthIncrease = false;
            }

            if (widthDecrease)
            {
                if (flashImageRect.rect.width > m_InitialWidth)
                    flashImageRect.sizeDelta -= new Vector2(m_SpeedFactor, 0);

                if (flashImageRect.rect.width <= m_InitialWidth)
                    widthDecrease = false;
            }


            // At 60 frames per second t is about 0.015, so a channel moving from 0 toward 255
            // first becomes 3; the byte cast drops the fraction of 3.825.
            if (colorChange)
            {                 
                // Each channel steps from its current value toward the target.
                flashImageColor.r = (byte)Mathf.Lerp(flashImageColor.r, m_FinalColor.r, 0.9f * Time.deltaTime);
                flashImageColor.g = (byte)Mathf.Lerp(flashImageColor.g, m_FinalColor.g, 0.9f * Time.deltaTime);
                flashImageColor.b = (byte)Mathf.Lerp(flashImageColor.b, m_FinalColor.b, 0.9f * Time.deltaTime);

                if (flashImageColor.Equals(m_FinalColor))
                {
                    colorChange = false;
                }
            }

            if (imageFadeIn)
            {
                // Mathf.Lerp(0, 1, t) is just t, so alpha moves by 0.9 per second of frame time
                // and a full fade takes about 1.1 s.
                if (flashImageCanvasGroup.alpha < 1)
                    flashImageCanvasGroup.alpha += Mathf.Lerp(0, 1, 0.9f * Time.deltaTime);
                
                if (flashImageCanvasGroup.alpha >= 1)
                {
                    imageFadeIn = false;
                }
            }

            if (imageFadeOut)
            {
                if (flashImageCanvasGroup.alpha > 0)
                    flashImageCanvasGroup.alpha -= Mathf.Lerp(0, 1, 0.9f * Time.deltaTime);
                
                if (flashImageCanvasGroup.alpha <= 0)
                {
                    imageFadeOut = false;
                }
            }

            if (topBarFadeIn)
            {
                if (topBarCanvasGroup.alpha <= 1)
                    topBarCanvasGroup.alpha += Mathf.Lerp(0, 1, 0.9f * Time.deltaTime);
                
                if (topBarCanvasGroup.alpha >= 1)
                {
                    topBarFadeIn = false;
                }
            }

            if (topBarFadeOut)
            {
                if (topBarCanvasGroup.alpha > 0)
                    topBarCanvasGroup.alpha -= Mathf.Lerp(0, 1, 0.9f * Time.deltaTime);
                
                if (topBarCanvasGroup.alpha <= 0)
                {
                    topBarFadeOut = false;
                }
            }             

        }
    }

    void OnDisable()
    {
        // The cached group is null until Start has run, so a disable before then skips the reset.
        // The reset leaves the flash fully opaque for the next opening.
        if (flashImageCanvasGroup != null)
        {              
            counter = 0;

            isOpening = false;
            isClosing = false;
            flashImageCanvasGroup.alpha = 1;
        }            
    }

    public void IsClosing()
    {
        isClosing = true;          
    }

    IEnumerator OpenAnim()
    {
        flashImageCanvasGroup.alpha = 1;
        // The bar starts hidden and the flash collapsed to zero width at m_Height tall, so growth
        // and fading begin from the same state on every opening.
        topBarCanvasGroup.alpha = 0;
        flashImageRect.sizeDelta = new Vector2(0, m_Height);
        widthIncrease = true;
        colorChange = true;

        yield return new WaitForSeconds(0.2f);

        imageFadeOut = true;
        topBarFadeIn = true;
        isOpening = false;
        counter = 0;
    }

    IEnumerator CloseAnim()
    {
        Debug.Log("#########################");

        imageFadeIn = true;
        topBarFadeOut = true;

        yield return new WaitForSeconds(m_WaitingTime * 0.1f);

        // The width shrink starts only after the flash has had m_WaitingTime * 0.1 s to fade in;
        // alpha is then set to 1 whether or not that fade had finished.
        widthDecrease = true;
        flashImageCanvasGroup.alpha = 1;
        yield return new WaitForSeconds(m_WaitingTime);

        imageFadeOut = true;           
    }

}
