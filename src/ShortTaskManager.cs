/*
 * Builds a scrolling list of tasks from taskList by cloning one template row per entry, and fills
 * in each row's progress text and completion state from counters that PlayerPrefManager stores.
 * Start calls SetList first and then ButtonClick(0), because ButtonClick indexes into the
 * _shortTasks array that SetList creates. Clicking a row calls ButtonClick with that row's index.
 * ButtonClick highlights the row and enables the claim button only for a complete, unclaimed task.
 * ClaimButton records the claim for currentIndex, adds 500 coins through the coroutine and
 * refreshes the selection so the button turns off again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShortTaskManager : MonoBehaviour
{
    /// <summary>
    /// Template row that SetList clones for every task. Its parent is the scroll content, which
    /// SetList resizes, and the template itself is hidden once cloning is done.
    /// </summary>
    public GameObject temp;

    /// <summary>
    /// Holds the references into one cloned row plus its computed state. SetList creates one per
    /// taskList entry, and ButtonClick and ClaimButton read them by index.
    /// </summary>
    [System.Serializable]
    public class ShortTaskPanel
    {
        /// <summary>
        /// Row index, the same as the row's position in both taskList and _shortTasks.
        /// </summary>
        public int s_no;
        /// <summary>
        /// Accent color taken from colorList. It tints the number badge, and the description text
        /// while the row is selected.
        /// </summary>
        public Color _color;
        /// <summary>
        /// Description label on the row's background panel, white unless the row is selected.
        /// </summary>
        public Text _Destext;
        /// <summary>
        /// Number badge text, filled as the 1-based position, so row 0 shows "1.".
        /// </summary>
        public Text seqText;
        /// <summary>
        /// Progress text such as "(12000/15000 KM)". It is hidden for the yes/no tasks at indexes
        /// 5, 16 and 17.
        /// </summary>
        public Text _remanigText;
        /// <summary>
        /// Check mark, shown only when the task's reward has been claimed as saved by
        /// PlayerPrefManager.
        /// </summary>
        public Image checkedImage;
        /// <summary>
        /// Row background. Its Button carries the click listener, and its width marks the
        /// selection.
        /// </summary>
        public Image _bgPanel;
        /// <summary>
        /// Description copied from taskList and shown on the row.
        /// </summary>
        public string taskInfo;
        [HideInInspector]
        public bool isComplete = false;
        /// <summary>
        /// Root object of the cloned row.
        /// </summary>
        public GameObject _obj;
    }

    /// <summary>
    /// Replaced wholesale in SetList, so entries assigned in the Inspector do not survive; index i
    /// always matches taskList[i].
    /// </summary>
    public ShortTaskPanel[] _shortTasks;

    /// <summary>
    /// Row texts in display order. Progress is chosen by position in SetList's switch, not by the
    /// text, so entries must stay in the order the switch expects.
    /// </summary>
    public string[] taskList;

    /// <summary>
    /// Only the first five entries are used, cycled by i % 5, so the array needs at least five; row
    /// 7, for example, takes colorList[2].
    /// </summary>
    public Color[] colorList;

    public Button _claimButton;

    /// <summary>
    /// Background color of the selected row; unselected rows use unSelectButtonColor.
    /// </summary>
    public Color selectButtonColor;
    public Color unSelectButtonColor;

    /// <summary>
    /// Panel widths for the selected row and for the other rows. Only the width changes; each panel
    /// keeps its height.
    /// </summary>
    float selectSize = 1020f;
    float unSelectSize = 935f;

    /// <summary>
    /// Coin balance label that coinsValueLerp animates after a claim.
    /// </summary>
    public Text coins;
    /// <summary>
    /// Index of the selected row. ClaimButton claims this task, so ButtonClick must set it first.
    /// </summary>
    int currentIndex = 0;
    // Start is called before the first frame update
    void Start()
    {
        // Must run before ButtonClick, which reads _shortTasks. taskList needs at least one entry,
        // since ButtonClick(0) reads _shortTasks[0].
        SetList();
        currentIndex = 0;
        // Selects the first row so a highlight and a correct claim button state exist from the
        // first frame.
        ButtonClick(currentIndex);
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Creates one row per task, wires its click and sets its progress and completion from saved
    /// counters; called once from Start.
    /// </summary>
    void SetList()
    {
        _shortTasks = new ShortTaskPanel[taskList.Length];
        // Sizes the scroll content at 200 units per row, so 20 tasks give a height of 4000. A
        // width of 0 leaves the width to the content's anchors.
        temp.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 200 * taskList.Length);
        for (int i = 0; i < taskList.Length; i++)
        {
            // Clones into the template's own parent, so each clone is appended to the same scroll
            // content.
            GameObject g = Instantiate(temp, temp.transform.parent);
            g.name = "Objective" + (i + 1);

            _shortTasks[i] = new ShortTaskPanel();
            _shortTasks[i].s_no = i;
            _shortTasks[i]._color = colorList[i%5];
            _shortTasks[i].taskInfo = taskList[i];
            // These lookups depend on the template's child layout. Child 0 is the number badge
            // with its text as child 0. Child 1 is the background panel, holding the description,
            // progress text and check mark as children 0, 1 and 2.
            _shortTasks[i]._Destext = g.transform.GetChild(1).GetChild(0).GetComponent<Text>();
            _shortTasks[i]._remanigText = g.transform.GetChild(1).GetChild(1).GetComponent<Text>();
            _shortTasks[i].checkedImage = g.transform.GetChild(1).GetChild(2).GetComponent<Image>();
            _shortTasks[i]._bgPanel = g.transform.GetChild(1).GetComponent<Image>();
            _shortTasks[i]._obj = g;
            _shortTasks[i].seqText = g.transform.GetChild(0).GetChild(0).GetComponent<Text>();
            _shortTasks[i].seqText.text = (i + 1) + ".";
            _shortTasks[i]._Destext.text = _shortTasks[i].taskInfo;

            // Tints the number badge, child 0's Image, with the row's accent color.
            g.transform.GetChild(0).GetComponent<Image>().color = _shortTasks[i]._color;

            // Declared inside the loop, so each row's listener captures its own copy. Each case
            // sets it to that row's index before adding the listener, so a click passes the right
            // index.
            int x = 0;

            // Each case pairs one saved counter with a threshold: the row is complete when the
            // counter is at least the threshold, and the progress text shows counter/threshold.
            // Indexes 20 and above match no case, so those rows keep isComplete false and get no
            // progress text or click listener.
            switch (i)
            {
                case 0:
                    // For example, a best distance of 12000 shows "(12000/15000 KM)" and leaves
                    // the task incomplete; 15000 or more completes it.
                    _shortTasks[i]._remanigText.text = "(" + PlayerPrefManager.getMaxFlyDistance() + "/15000 KM)";
                    if (PlayerPrefManager.getMaxFlyDistance() >= 15000)
                    {
                        _shortTasks[i].isComplete = true;
                    }
                    else
                    {
                        _shortTasks[i].isComplete = false;
                    }

                    // Shows the check mark only once the claim for this index has been saved.
                    if (PlayerPrefManager.getClaimedTask(i))
                    {
                        _shortTasks[i].checkedImage.gameObject.SetActive(true);
                    }
                    else
                    {
                        _shortTasks[i].checkedImage.gameObject.SetActive(false);
                    }

                    x = 0;
                    _shortTasks[i]._bgPanel.GetComponent<Button>().onClick.AddListener(() => ButtonClick(x));
                    break;
                // Cases 1 to 3 reuse the same distance counter with higher goals of 35000, 70000
                // and 100000.
                case 1:
                    _shortTasks[i]._remanigText.text = "(" + PlayerPrefManager.getMaxFlyDistance() + "/35000 KM)";
                    if (PlayerPrefManager.getMaxFlyDistance() >= 35000)
                    {
                        _shortTasks[i].isComplete = true;
                    }
                    else
                    {
                        _shortTasks[i].isComplete = false;
                    }

                    if (PlayerPrefManager.getClaimedTask(i))
                    {
                        _shortTasks[i].checkedImage.gameObject.SetActive(true);
                    }
                    else
                    {
                        _shortTasks[i].checkedImage.gameObject.SetActive(false);
                    }

                    x = 1;
                    _shortTasks[i]._bgPanel.GetComponent<Button>().onClick.AddListener(() => ButtonClick(x));
                    break;
                case 2:
                    _shortTasks[i]._remanigText.text = "(" + PlayerPrefManager.getMaxFlyDistance() + "/70000 KM)";
                    if (PlayerPrefManager.getMaxFlyDistance() >= 70000)
                    {
                        _shortTasks[i].isComplete = true;
                    }
                    else
                    {
                        _shortTasks[i].isComplete = false;
                    }

                    if (PlayerPrefManager.getClaimedTask(i))
                    {
                        _shortTasks[i].checkedImage.gameObject.SetActive(true);
                    }
                    else
                    {
                        _shortTasks[i].checkedImage.gameObject.SetActive(false);
                    }

                    x = 2;
                    _shortTasks[i]._bgPanel.GetComponent<Button>().onClick.AddListener(() => ButtonClick(x));
                    break;
                case 3:
                    _shortTasks[i]._remanigText.text = "(" + PlayerPrefManager.getMaxFlyDistance() + "/100000 KM)";
                    if (PlayerPrefManager.getMaxFlyDistance() >= 100000)
                    {
                        _shortTasks[i].isComplete = true;
                    }
                    else
                    {
                        _shortTasks[i].isComplete = false;
                    }

                    if (PlayerPrefManager.getClaimedTask(i))
                    {
                        _shortTasks[i].checkedImage.gameObject.SetActive(true);
                    }
                    else
                    {
                        _shortTasks[i].checkedImage.gameObject.SetActive(false);
                    }
                    x = 3;
                    _shortTasks[i]._bgPanel.GetComponent<Button>().onClick.AddListener(() => ButtonClick(x));
                    break;
                case 4:
                    // The height goal is measured in feet and uses a separate counter from the
                    // distance rows.
                    _shortTasks[i]._remanigText.text = "(" + PlayerPrefManager.getMaxFlyHeight() + "/10000 FEET)";
                    if (PlayerPrefManager.getMaxFlyHeight() >= 10000)
                    {
                        _shortTasks[i].isComplete = true;
                    }
                    else
                    {
                        _shortTasks[i].isComplete = false;
                    }

                    if (PlayerPrefManager.getClaimedTask(i))
                    {
                        _shortTasks[i].checkedImage.gameObject.SetActive(true);
                    }
                    else
                    {
                        _shortTasks[i].checkedImage.gameObject.SetActive(false);
                    }

                    x = 4;
                    _shortTasks[i]._bgPanel.GetComponent<Button>().onClick.AddListener(() => ButtonClick(x));
                    break;
                case 5:
                    // A pass/fail task driven by a saved flag, so the progress text is hidden
                    // instead of showing a count.
                    _shortTasks[i]._remanigText.gameObject.SetActive(false);
                    if (PlayerPrefManager.get200km2Min())
                    {
                        _shortTasks[i].isComplete = true;
                    }
                    else
                    {
                        _shortTasks[i].isComplete = false;
                    }

                    if (PlayerPrefManager.getClaimedTask(i))
                    {
                        _shortTasks[i].checkedImage.gameObject.SetActive(true);
                    }
                    else
                    {
                        _shortTasks[i].checkedImage.gameObject.SetActive(false);
                    }

                    x = 5;
                    _shortTasks[i]._bgPanel.GetComponent<Button>().onClick.AddListener(() => ButtonClick(x));
                    break;
                case 6:
                    // Cases 6 to 8 share the crash counter with goals of 10, 20 and 30; for
                    // example, 14 crashes complete case 6 but not case 7.
                    _shortTasks[i]._remanigText.text = "(" + PlayerPrefManager.getMaxCrash() + "/10" + " CRASH)";
                    if (PlayerPrefManager.getMaxCrash() >= 10)
                    {
                        _shortTasks[i].isComplete = true;
                    }
                    else
                    {
                        _shortTasks[i].isComplete = false;
                    }

                    if (PlayerPrefManager.getClaimedTask(i))
                    {
                        _shortTasks[i].checkedImage.gameObject.SetActive(true);
                    }
                    else
                    {
                        _shortTasks[i].checkedImage.gameObject.SetActive(false);
                    }

                    x = 6;
                    _shortTasks[i]._bgPanel.GetComponent<Button>().onClick.AddListener(() => ButtonClick(x));
                    break;
                case 7:
                    _shortTasks[i]._remanigText.text = "(" + PlayerPrefManager.getMaxCrash() + "/20" + " CRASH)";
                    if (PlayerPrefManager.getMaxCrash() >= 20)
                    {
                        _shortTasks[i].isComplete = true;
                    }
                    else
                    {
                        _shortTasks[i].isComplete = false;
                    }

                    if (PlayerPrefManager.getClaimedTask(i))
                    {
                        _shortTasks[i].checkedImage.gameObject.SetActive(true);
                    }
                    else
                    {
                        _shortTasks[i].checkedImage.gameObject.SetActive(false);
                    }

                    x = 7;
                    _shortTasks[i]._bgPanel.GetComponent<Button>().onClick.AddListener(() => ButtonClick(x));
                    break;
                case 8:
                    _shortTasks[i]._remanigText.text = "(" + PlayerPrefManager.getMaxCrash() + "/30" + " CRASH)";
                    if (PlayerPrefManager.getMaxCrash() >= 30)
                    {
                        _shortTasks[i].isComplete = true;
                    }
                    else
                    {
                        _shortTasks[i].isComplete = false;
                    }

                    if (PlayerPrefManager.getClaimedTask(i))
                    {
                        _shortTasks[i].checkedImage.gameObject.SetActive(true);
                    }
                    else
                    {
                        _shortTasks[i].checkedImage.gameObject.SetActive(false);
                    }

                    x = 8;

                    _shortTasks[i]._bgPanel.GetComponent<Button>().onClick.AddListener(() => ButtonClick(x));
                    break;
                case 9:
                    // Cases 9 and 10 share the landing counter with goals of 10 and 20.
                    _shortTasks[i]._remanigText.text = "(" + PlayerPrefManager.getContinueLanding() + "/10" + " LANDING)";
                    if (PlayerPrefManager.getContinueLanding() >= 10)
                    {
                        _shortTasks[i].isComplete = true;
                    }
                    else
                    {
                        _shortTasks[i].isComplete = false;
                    }

                    if (PlayerPrefManager.getClaimedTask(i))
                    {
                        _shortTasks[i].checkedImage.gameObject.SetActive(true);
                    }
                    else
                    {
                        _shortTasks[i].checkedImage.gameObject.SetActive(false);
                    }

                    x = 9;
                    _shortTasks[i]._bgPanel.GetComponent<Button>().onClick.AddListener(() => ButtonClick(x));
                    break;
                case 10:

                    _shortTasks[i]._remanigText.text = "(" + PlayerPrefManager.getContinueLanding() + "/20" + " LANDING)";
                    if (PlayerPrefManager.getContinueLanding() >= 20)
                    {
                        _shortTasks[i].isComplete = true;
                    }
                    else
                    {
                        _shortTasks[i].isComplete = false;
                    }

                    if (PlayerPrefManager.getClaimedTask(i))
                    {
                        _shortTasks[i].checkedImage.gameObject.SetActive(true);
                    }
                    else
                    {
                        _shortTasks[i].checkedImage.gameObject.SetActive(false);
                    }

                    x = 10;
                    _shortTasks[i]._bgPanel.GetComponent<Button>().onClick.AddListener(() => ButtonClick(x));
                    break;
                case 11:
                    // No unit label here; the text is just count/5.
                    _shortTasks[i]._remanigText.text = "(" + PlayerPrefManager.getContinueMissionComplete() + "/5)";
                    if (PlayerPrefManager.getContinueMissionComplete() >= 5)
                    {
                        _shortTasks[i].isComplete = true;
                    }
                    else
                    {
                        _shortTasks[i].isComplete = false;
                    }

                    if (PlayerPrefManager.getClaimedTask(i))
                    {
                        _shortTasks[i].checkedImage.gameObject.SetActive(true);
                    }
                    else
                    {
                        _shortTasks[i].checkedImage.gameObject.SetActive(false);
                    }
                    x = 11;
                    _shortTasks[i]._bgPanel.GetComponent<Button>().onClick.AddListener(() => ButtonClick(x));
                    break;
                case 12:
                    // Cases 12 and 13 share the flip counter with goals of 5 and 10; cases 14 and
                    // 15 do the same with the ad counter.
                    _shortTasks[i]._remanigText.text = "(" + PlayerPrefManager.getFlipCount() + "/5" + " FLIP)";
                    if (PlayerPrefManager.getFlipCount() >= 5)
                    {
                        _shortTasks[i].isComplete = true;
                    }
                    else
                    {
                        _shortTasks[i].isComplete = false;
                    }

                    if (PlayerPrefManager.getClaimedTask(i))
                    {
                        _shortTasks[i].checkedImage.gameObject.SetActive(true);
                    }
                    else
                    {
                        _shortTasks[i].checkedImage.gameObject.SetActive(false);
                    }

                    x = 12;
                    _shortTasks[i]._bgPanel.GetComponent<Button>().onClick.AddListener(() => ButtonClick(x));
                    break;
                case 13:
                    _shortTasks[i]._remanigText.text = "(" + PlayerPrefManager.getFlipCount() + "/10" + " FLIP)";
                    if (PlayerPrefManager.getFlipCount() >= 10)
                    {
                        _shortTasks[i].isComplete = true;
                    }
                    else
                    {
                        _shortTasks[i].isComplete = false;
                    }

                    if (PlayerPrefManager.getClaimedTask(i))
                    {
                        _shortTasks[i].checkedImage.gameObject.SetActive(true);
                    }
                    else
                    {
                        _shortTasks[i].checkedImage.gameObject.SetActive(false);
                    }

                    x = 13;
                    _shortTasks[i]._bgPanel.GetComponent<Button>().onClick.AddListener(() => ButtonClick(x));
                    break;
                case 14:
                    _shortTasks[i]._remanigText.text = "(" + PlayerPrefManager.getAdWatchCount() + "/5" + " ADs)";
                    if (PlayerPrefManager.getAdWatchCount() >= 5)
                    {
                        _shortTasks[i].isComplete = true;
                    }
                    else
                    {
                        _shortTasks[i].isComplete = false;
                    }

                    if (PlayerPrefManager.getClaimedTask(i))
                    {
                        _shortTasks[i].checkedImage.gameObject.SetActive(true);
                    }
                    else
                    {
                        _shortTasks[i].checkedImage.gameObject.SetActive(false);
                    }

                    x = 14;
                    _shortTasks[i]._bgPanel.GetComponent<Button>().onClick.AddListener(() => ButtonClick(x));
                    break;
                case 15:
                    _shortTasks[i]._remanigText.text = "(" + PlayerPrefManager.getAdWatchCount() + "/10" + " ADs)";
                    if (PlayerPrefManager.getAdWatchCount() >= 10)
                    {
                        _shortTasks[i].isComplete = true;
                    }
                    else
                    {
                        _shortTasks[i].isComplete = false;
                    }

                    if (PlayerPrefManager.getClaimedTask(i))
                    {
                        _shortTasks[i].checkedImage.gameObject.SetActive(true);
                    }
                    else
                    {
                        _shortTasks[i].checkedImage.gameObject.SetActive(false);
                    }

                    x = 15;
                    _shortTasks[i]._bgPanel.GetComponent<Button>().onClick.AddListener(() => ButtonClick(x));
                    break;
                case 16:
                    // Cases 16 and 17 are flags like case 5, with the progress text hidden.
                    _shortTasks[i]._remanigText.gameObject.SetActive(false);
                    if (PlayerPrefManager.getBelugaUnlock())
                    {
                        _shortTasks[i].isComplete = true;
                    }
                    else
                    {
                        _shortTasks[i].isComplete = false;
                    }

                    if (PlayerPrefManager.getClaimedTask(i))
                    {
                        _shortTasks[i].checkedImage.gameObject.SetActive(true);
                    }
                    else
                    {
                        _shortTasks[i].checkedImage.gameObject.SetActive(false);
                    }
                    x = 16;
                    _shortTasks[i]._bgPanel.GetComponent<Button>().onClick.AddListener(() => ButtonClick(x));


                    break;
                case 17:
                    _shortTasks[i]._remanigText.gameObject.SetActive(false);
                    if (PlayerPrefManager.getFighterUnlock())
                    {
                        _shortTasks[i].isComplete = true;
                    }
                    else
                    {
                        _shortTasks[i].isComplete = false;
                    }

                    if (PlayerPrefManager.getClaimedTask(i))
                    {
                        _shortTasks[i].checkedImage.gameObject.SetActive(true);
                    }
                    else
                    {
                        _shortTasks[i].checkedImage.gameObject.SetActive(false);
                    }

                    x = 17;
                    _shortTasks[i]._bgPanel.GetComponent<Button>().onClick.AddListener(() => ButtonClick(x));
                    break;
                case 18:
                    // Cases 18 and 19 show a bare count out of 5, like case 11.
                    _shortTasks[i]._remanigText.text = "(" + PlayerPrefManager.getFreeFlightCompleteCount() + "/5)";
                    if (PlayerPrefManager.getFreeFlightCompleteCount() >= 5)
                    {
                        _shortTasks[i].isComplete = true;
                    }
                    else
                    {
                        _shortTasks[i].isComplete = false;
                    }

                    if (PlayerPrefManager.getClaimedTask(i))
                    {
                        _shortTasks[i].checkedImage.gameObject.SetActive(true);
                    }
                    else
                    {
                        _shortTasks[i].checkedImage.gameObject.SetActive(false);
                    }

                    x = 18;
                    _shortTasks[i]._bgPanel.GetComponent<Button>().onClick.AddListener(() => ButtonClick(x));
                    break;
                case 19:

                    _shortTasks[i]._remanigText.text = "(" + PlayerPrefManager.getEnemyDestroyCounter() + "/5)";
                    if (PlayerPrefManager.getEnemyDestroyCounter() >= 5)
                    {
                        _shortTasks[i].isComplete = true;
                    }
                    else
                    {
                        _shortTasks[i].isComplete = false;
                    }

                    if (PlayerPrefManager.getClaimedTask(i))
                    {
                        _shortTasks[i].checkedImage.gameObject.SetActive(true);
                    }
                    else
                    {
                        _shortTasks[i].checkedImage.gameObject.SetActive(false);
                    }

                    x = 19;
                    _shortTasks[i]._bgPanel.GetComponent<Button>().onClick.AddListener(() => ButtonClick(x));
                    break;
            }
           
        }
        // Deactivated only after the loop, so the clones are copied from the template before it is
        // hidden, and it no longer shows as an extra row.
        temp.SetActive(false);
    }
    /// <summary>
    /// Selects a row: widens and recolors it, resets all others, shows each row's claimed mark, and
    /// enables claiming only if the row is complete and not yet claimed.
    /// </summary>
    void ButtonClick(int index)
    {
        // Stored first so that ClaimButton later acts on this row.
        currentIndex = index;
        for (int i = 0; i < _shortTasks.Length; i++)
        {
            // Keeps the current height so that only the width switches between the two sizes.
            Vector2 lastSize = _shortTasks[i]._bgPanel.rectTransform.sizeDelta;
            // Re-reads every claim on each click, so a claim just saved by ClaimButton shows its
            // check mark on the refresh.
            _shortTasks[i].checkedImage.gameObject.SetActive(PlayerPrefManager.getClaimedTask(i));

            if (i == index)
            {

                _shortTasks[i]._bgPanel.rectTransform.sizeDelta = new Vector3(selectSize, lastSize.y);
                _shortTasks[i]._bgPanel.color = selectButtonColor;
                // The selected description takes the row's accent color; the others go back to
                // white below.
                _shortTasks[i]._Destext.color = _shortTasks[i]._color;
            }
            else
            {

                // Unselected rows return to the narrower width and plain colors, so at most one
                // row looks selected.
                _shortTasks[i]._bgPanel.rectTransform.sizeDelta = new Vector3(unSelectSize, lastSize.y);
                _shortTasks[i]._bgPanel.color = unSelectButtonColor;
                _shortTasks[i]._Destext.color = Color.white;
            }


        }

        // Claiming is enabled only when both conditions hold; a complete task that was already
        // claimed leaves the button disabled, which is what keeps a second reward from being paid.
        if (!PlayerPrefManager.getClaimedTask(index) && _shortTasks[index].isComplete)
        {
            _claimButton.interactable = true;
        }
        else
        {
            _claimButton.interactable = false;
        }

        Debug.Log("value::::::::" + index);

    }

    /// <summary>
    /// Pays 500 coins for the selected task. It does not check completion or claim state itself; it
    /// relies on ButtonClick having made the button interactable only for a complete, unclaimed
    /// row.
    /// </summary>
    public void ClaimButton()
    {
        // Both arguments are read before the coroutine's first step saves the new total; a balance
        // of 1200, for example, gives 1200 and 1700.
        StartCoroutine(coinsValueLerp(PlayerPrefsHelper.GetCoins(), PlayerPrefsHelper.GetCoins() + 500));
        PlayerPrefManager.setClaimedTask(currentIndex);

        // Refreshes the selection so the check mark appears and the claim button turns off for the
        // row just claimed.
        ButtonClick(currentIndex);
    }


    /// <summary>
    /// Saves the final balance at once, then after a short delay counts the shown value up in steps
    /// of 10 every 0.01 s, so 500 coins take about 50 steps.
    /// </summary>
    IEnumerator coinsValueLerp(int initialValue, int finalvalue)
    {
        // StartCoroutine runs this first step at once, so the balance is saved before ClaimButton
        // saves the claim; the animated text is only display and stopping the coroutine early
        // does not lose coins.
        PlayerPrefsHelper.SetCoins(finalvalue);

        // Realtime waits keep the count running even when Time.timeScale is 0, such as under a
        // paused menu.
        yield return new WaitForSecondsRealtime(0.5f);

        float currentcoinValue = initialValue;

        Debug.Log("initial Coin Value :: " + initialValue);
        Debug.Log("final Coin Value :: " + finalvalue);
        // The label is written only after each increase, so the first shown value is the initial
        // balance plus 10. With the fixed 500 gap, the last shown value is exactly the saved
        // total.
        while (currentcoinValue < finalvalue)
        {
            yield return new WaitForSecondsRealtime(0.01f);
            Debug.Log("Current Coin Value" + currentcoinValue);

            currentcoinValue += 10;
            coins.text = (string.Empty + (int)currentcoinValue);
        }
    }

}
