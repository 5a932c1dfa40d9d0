/*
 * Plays a reveal animation on a UI button: after m_Delay seconds a mask bar grows sideways from a
 * sliver to m_FinalWidth, the button colour switches to m_ChangeColor, the mask fades and the
 * inner image is shown. Update advances timer and applies each per-frame effect whose boolean flag
 * is set, while the OpenAnim and CloseAnim coroutines set those flags, colours and alphas at fixed
 * moments. counter makes each coroutine start on a single frame even though its trigger stays true
 * for many frames. isClosing is static, so calling IsClosing on one instance, or OnDisable on any,
 * changes it for every instance.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ButtonComeEffect : MonoBehaviour
{
    [SerializeField]
    public GameObject m_MaskImage;
    [SerializeField]
    public GameObject m_Image;

    [SerializeField]
    public GameObject referenceObject;

    /// <summary>
    /// Seconds OpenAnim waits between starting the bar growth and switching colour and showing the
    /// image.
    /// </summary>
    [Range(0, 1)]
    [SerializeField]
    public float m_AnimationDelayFactor;

    /// <summary>
    /// When set, both coroutines start the button in the inner image's colour instead of
    /// m_InitialColor.
    /// </summary>
    public bool  isColorSpecific;

    [SerializeField]
    public Color32 m_InitialColor;
    [SerializeField]
    public Color32 m_ChangeColor;

    [SerializeField]
    public float m_InitialWidth;
    [SerializeField]
    public float m_FinalWidth;

    [SerializeField]
    public float m_Delay;

    /// <summary>
    /// Width added to or removed from the mask per frame, not per second, so the speed depends on
    /// frame rate.
    /// </summary>
    [SerializeField]
    public float m_SpeedFactor;

	[SerializeField]
	public float m_InitialYPos;

	[SerializeField]
	public float m_Height;




    Image fillMask;
    CanvasGroup imageCanvasGroup;
    

    Image thisSprite;

    RectTransform fillMaskRect;
    CanvasGroup fillMaskRectCanvas;
    float timer;
    float timerStart;

    bool isOpening;
    static bool isClosing;

    bool  lerpAlphaminus, widthIncrease, widthDecrease, imageAlphaplus, imageAlphaminus;

    /// <summary>
    /// Frames since the current trigger became true; a coroutine starts only on the frame this
    /// reaches 1.
    /// </summary>
    int counter;


    /// <summary>
    /// Start runs after the first OnEnable, which is why OnEnable looks up m_Image's CanvasGroup
    /// directly instead of using the cached field. The mask starts 0.1 wide so it is almost
    /// invisible until widthIncrease grows it.
    /// </summary>
    void Start()
    {
        fillMask = m_MaskImage.GetComponent<Image>();
        thisSprite = GetComponent<Image>();
        imageCanvasGroup = m_Image.GetComponent<CanvasGroup>();
        fillMaskRect = m_MaskImage.GetComponent<RectTransform>();
		fillMaskRect.transform.localPosition = new Vector3 (fillMaskRect.transform.localPosition.x, m_InitialYPos, 0);
		fillMaskRectCanvas = m_MaskImage.GetComponent<CanvasGroup>();
        fillMaskRect.sizeDelta = new Vector2(0.1f, m_Height);
    }

    private void OnEnable()
    {
        isOpening = true;
        isClosing = false;
        lerpAlphaminus = false;
        imageAlphaplus = false;
        m_Image.GetComponent<CanvasGroup>().alpha = 0;
    }

    void Update()
    {
        if (gameObject.activeSelf)
        {
            // timer is never reset, so once m_Delay has passed, later enables begin opening on
            // their first frame.
            timer += Time.deltaTime;

            // isOpening stays true through OpenAnim's wait, so counter climbs past 1 and the
            // coroutine is not restarted; OpenAnim sets counter back to 0 when it finishes.
            if (isOpening && timer > m_Delay)
            {
                counter++;
                if (counter == 1)
                {
                    StartCoroutine(OpenAnim());
                }
            }

            if (lerpAlphaminus)
            {
                // Lerp(1, 0, 0.9) is 0.1, so the mask loses 0.1 alpha per frame, about ten frames
                // from full.
                fillMaskRectCanvas.alpha -= Mathf.Lerp(1, 0, .9f);

                if (fillMaskRectCanvas.alpha == 0)
                {
                    lerpAlphaminus = false;
                }
            }

            if (imageAlphaplus)
            {
                // Adds 0.9 × deltaTime per frame, so a full fade in takes about 1.1 seconds.
                imageCanvasGroup.alpha += Mathf.Lerp(0, 1, .9f * Time.deltaTime);

                if (imageCanvasGroup.alpha >= 1)
                {
                    imageAlphaplus = false;
                }
            }

            if (imageAlphaminus)
            {
                // Lerp(1, 0, 0.9 × deltaTime) is close to 1, for example 0.9856 at deltaTime
                // 0.016, so the image drops to nearly transparent in one frame.
                imageCanvasGroup.alpha -= Mathf.Lerp(1, 0, .9f * Time.deltaTime);

                if (imageCanvasGroup.alpha <= 0)
                {
                    imageAlphaminus = false;
                }
            }

            if (widthIncrease)
            {
                // With width 0.1, speed 20 and final width 300 the bar needs 15 frames and ends at
                // 300.1, because the last step can overshoot.
                if (fillMaskRect.rect.width < m_FinalWidth)
                {
                    fillMaskRect.sizeDelta += new Vector2(m_SpeedFactor, 0);
                }
                if (fillMaskRect.rect.width >= m_FinalWidth)
                {
                    widthIncrease = false;
                }

            }

            if (widthDecrease)
            {
                if (fillMaskRect.rect.width > m_InitialWidth)
                {
                    fillMaskRect.sizeDelta -= new Vector2(m_SpeedFactor, 0);
                }

                if (fillMaskRect.rect.width <= m_InitialWidth)
                {
                    widthDecrease = false;
                }
            }

            if (isClosing)
            {
                // CloseAnim neither resets counter nor clears isClosing, so it runs once until
                // OnDisable resets both.
                counter++;
                if (counter == 1)
                {
                    StartCoroutine(CloseAnim());
                }
            }
        }
    }

    /// <summary>
    /// Resetting the static isClosing here affects every other instance as well.
    /// </summary>
    private void OnDisable()
    {
        isClosing = false;
        counter = 0;
        isOpening = false;
    }

    public void IsClosing()
    {
        isClosing = true;
    }

    public void IsOpening()
    {
        isOpening = true;
        isClosing = false;
        
    }

    IEnumerator OpenAnim()
    {
        imageCanvasGroup.alpha = 0;
        Debug.Log("Coming here in Open Anim");

        fillMaskRectCanvas.alpha = 1;

        if(isColorSpecific == false)
        {
            thisSprite.color = m_InitialColor;
        }
        if(isColorSpecific == true)
        {
            thisSprite.color = m_Image.GetComponent<Image>().color;
        }

        widthIncrease = true;
        yield return new WaitForSeconds(m_AnimationDelayFactor);

        thisSprite.color = m_ChangeColor;

        lerpAlphaminus = true;
        imageCanvasGroup.alpha = 1;

        isOpening = false;
        Debug.Log("Ending open Anim");
        counter = 0;
    }

    IEnumerator CloseAnim()
    {
        Debug.Log("Starting Position");
        // Width 0 restarts the bar growth from nothing; after 0.35 seconds the image is hidden and
        // shrinking begins toward m_InitialWidth.
        fillMaskRect.sizeDelta = new Vector2(0f, m_Height);

        if (isColorSpecific == false)
        {
            thisSprite.color = m_InitialColor;
        }
        if (isColorSpecific == true)
        {
            thisSprite.color = m_Image.GetComponent<Image>().color;
        }


        fillMaskRectCanvas.alpha = 1;
        widthIncrease = true;


        yield return new WaitForSeconds(0.35f);

        imageCanvasGroup.alpha = 0;
        widthDecrease = true;
        Debug.Log("number of times");
    }
}
