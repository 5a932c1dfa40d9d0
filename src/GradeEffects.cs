/*
 * Plays a flashing reveal on a panel. A set of overlay images brighten in random order while the
 * main image fades in; then the overlays are dimmed to zero and the main image is shown at full
 * opacity. OnEnable resets the state and starts this entry phase. Setting exitCheck, through Back
 * or from another script, starts a second random flash that snaps the main image back to
 * transparent. Update drives both phases from per-image flag arrays, and OnDisable clears them so
 * the effect restarts on the next enable.
 */
using UnityEngine;
using UnityEngine.UI;

public class GradeEffects : MonoBehaviour
{
    /// <summary>
    /// One flag per overlay image, set once that image has reached full alpha in the entry or exit
    /// phase.
    /// </summary>
    private bool[] imagesEnterAlphaCheck, imagesExitAlphaCheck;
    /// <summary>
    /// Set for an image once its alpha reaches zero; the entry phase ends when all of them are set.
    /// </summary>
    private bool[] alphaZeroCheck;
    public GameObject m_ActualImage;
    private int targetIndex;
    private bool updateCheck;
    private bool actualImageAlphaPlus;
    private bool actualImageAlphaMinus;
    public bool exitCheck;
    private CanvasGroup actualImageCanvasGroup;
    public float time;
    private Image colorRefImage;
    public Image[] m_Images;
    /// <summary>
    /// When set, every overlay image takes the colour of the Image on m_ColorReference.
    /// </summary>
    public bool isColorSpecific;
    public GameObject m_ColorReference;
    [Range(0f,5f)]
    public float m_AppearingFactor;
    private CanvasGroup[] flashImagesCanvasGroup;
    /// <summary>
    /// Frames since the entry phase finished; the final reset runs while it is below 10.
    /// </summary>
    private int counter;

    private void Awake()
    {
        actualImageCanvasGroup = m_ActualImage.GetComponent<CanvasGroup>();
        if (isColorSpecific)
        {
            colorRefImage = m_ColorReference.GetComponent<Image>();
        }
    }
    private void OnEnable()
    {
        actualImageAlphaPlus = false;
        m_ActualImage.SetActive(true);
        actualImageCanvasGroup.alpha = 0f;
        updateCheck = true;
        // Rebuilt on every enable, so the length follows m_Images and all flags start false.
        imagesEnterAlphaCheck = new bool[m_Images.Length];
        imagesExitAlphaCheck = new bool[m_Images.Length];
        alphaZeroCheck = new bool[m_Images.Length];
        exitCheck = false;
        if (isColorSpecific)
        {
            for (int i = 0; i < m_Images.Length; i++)
            {
                m_Images[i].color = colorRefImage.color;
            }
        }
        counter = 0;
    }
    void Start()
    {
        // Start runs after the first OnEnable, so these CanvasGroups are cached before the first
        // Update that reads them.
        flashImagesCanvasGroup = new CanvasGroup[m_Images.Length];
        for (int i = 0;i<m_Images.Length;i++)
        {
            flashImagesCanvasGroup[i] = m_Images[i].GetComponent<CanvasGroup>();
        }
        if (isColorSpecific)
        {
            for (int i = 0; i < m_Images.Length; i++)
            {
                m_Images[i].color = colorRefImage.color;
            }
        }
    }


    // Update is called once per frame
    void Update()
    {
        if (updateCheck)
        {
            // Makes one random pick per image each frame. Picks are with replacement, so in a
            // single frame some images may be hit twice and others not at all; coverage builds up
            // over many frames.
            for (int j = 0; j < imagesEnterAlphaCheck.Length; j++)
            {
                // Random.Range with int bounds excludes the maximum, so the pick is 0 to
                // m_Images.Length - 1.
                targetIndex = Random.Range(0, m_Images.Length);
                if (!imagesEnterAlphaCheck[targetIndex])
                {
                    if (flashImagesCanvasGroup[targetIndex].alpha < 1f)
                    {
                        actualImageAlphaPlus = true;
                        AlphaPlus(targetIndex);
                    }
                    if (flashImagesCanvasGroup[targetIndex].alpha >= 1f)
                    {
                        imagesEnterAlphaCheck[targetIndex] = true;
                    }
                }
                if (imagesEnterAlphaCheck[targetIndex])
                {
                    // Dims the picked image once per overlay image; the loop index only decides
                    // which image's zero flag is checked.
                    for (int i = 0; i < m_Images.Length; i++)
                    {
                        AlphaMinus(targetIndex);
                        // Unity clamps CanvasGroup alpha to 0–1, so repeated subtractions reach
                        // exactly zero and pass this test.
                        if (flashImagesCanvasGroup[i].alpha == 0)
                        {
                            alphaZeroCheck[i] = true;
                        }
                    }
                    if (IsAllBoolTrue())
                    {
                        updateCheck = false;
                    }
                 

                }
            }

        }

        if (!updateCheck && !exitCheck)
        {
           
            counter += 1;
           
            // counter is incremented first, so this runs for counter 1 through 9: nine frames that
            // hide every overlay and show the main image fully.
            if(counter<10)
            {
                for (int i = 0; i < alphaZeroCheck.Length; i++)
                {
                    alphaZeroCheck[i] = false;
                    flashImagesCanvasGroup[i].alpha = 0f;
                }
                actualImageCanvasGroup.alpha = 1f; ;
            }
           
        }
        if(actualImageAlphaPlus)
        {
            if(actualImageCanvasGroup.alpha<1)
            {
                // Example: with m_AppearingFactor 2 and time 0.5 at 60 frames per second, the step
                // is about 0.017 per frame, so the fade takes about 60 frames.
                actualImageCanvasGroup.alpha += Time.deltaTime * m_AppearingFactor * time;
            }
            if(actualImageCanvasGroup.alpha>=1)
            {
                actualImageAlphaPlus = false;
            }
        }
        if(actualImageAlphaMinus)
        {
            // Not a fade: a fully opaque main image is set straight to zero, and the flag clears
            // in the same frame.
            if(actualImageCanvasGroup.alpha>=1)
            {
                actualImageCanvasGroup.alpha = 0f;
            }
            if(actualImageCanvasGroup.alpha<=0)
            {
                actualImageAlphaMinus = false;
            }
        }

        if (exitCheck)
        {

            for (int j = 0; j < imagesExitAlphaCheck.Length; j++)
            {
                targetIndex = Random.Range(0, m_Images.Length);
                if (!imagesExitAlphaCheck[targetIndex])
                {
                    if (flashImagesCanvasGroup[targetIndex].alpha < 1f)
                    {
                        AlphaPlus(targetIndex);
                    }
                    if (flashImagesCanvasGroup[targetIndex].alpha >= 1f)
                    {
                        imagesExitAlphaCheck[targetIndex] = true;
                    }
                }
                if (imagesExitAlphaCheck[targetIndex])
                {
                    for (int i = 0; i < m_Images.Length; i++)
                    {
                        actualImageAlphaMinus = true;
                        AlphaMinus(targetIndex);
                        if (flashImagesCanvasGroup[targetIndex].alpha == 0)
                        {
                            alphaZeroCheck[i] = true;
                        }
                    }
                }
            }
        }

       
    }
    private void AlphaPlus(int targetIndex)
    {
        // Float Random.Range includes both ends. With m_AppearingFactor 1 and time 1 at 60 frames
        // per second, one call adds about 0.013 to 0.017.
        float alphaValue = Random.Range(m_AppearingFactor - 0.2f, m_AppearingFactor);
        flashImagesCanvasGroup[targetIndex].alpha += alphaValue * Time.deltaTime *time* 1f;
    }
    private void AlphaMinus(int targetIndex)
    {
        float alphaValue = Random.Range(m_AppearingFactor - 0.2f, m_AppearingFactor);
        // No deltaTime here, so the drop per call depends only on the factor and time. With factor
        // 1 and time 1, each call removes 1.6 to 2, enough to clear a full image in one call.
        flashImagesCanvasGroup[targetIndex].alpha -= alphaValue *time* 2f;
    }
    /// <summary>
    /// Starts the exit phase on the next Update.
    /// </summary>
    public void Back()
    {
        Debug.Log("Exit Button Works");
        exitCheck = true;
    }

    /// <summary>
    /// True only when every image has been seen at zero alpha.
    /// </summary>
    private bool IsAllBoolTrue()
    {
        for(int i=0;i<alphaZeroCheck.Length;i++)
        {
            if(!alphaZeroCheck[i])
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Clears the flags and hides the main image so the next enable starts from a blank state; the
    /// CanvasGroup is fetched again here rather than taken from the cached field.
    /// </summary>
    private void OnDisable()
    {
        for(int i=0;i<imagesEnterAlphaCheck.Length;i++)
        {
            imagesEnterAlphaCheck[i] = false;
            updateCheck = false;
            alphaZeroCheck[i] = false;
        }
        m_ActualImage.GetComponent<CanvasGroup>().alpha = 0f;
        exitCheck = false;
    }
}
