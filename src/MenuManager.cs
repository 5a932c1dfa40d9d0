/*
 * Drives the main menu screen. Each time it is enabled, it refreshes the coin and gold labels from
 * PlayerPrefsHelper, hides the privacy panel and every plane model, and shows the special-offer
 * button only while getSpecialOffer is false. Each frame it keeps the start airplane's visibility
 * matched to the main menu's and counts down the three-second window that repeated privacy-button
 * clicks must fall within.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour
{
	public AeroplanesContainer m_AeroplanesContainer;
	public GameObject m_PrivacyPolicy;
	public GameObject m_StartAirplane;
	public GameObject mainMenu;
	public GameObject[] m_Aeroplanes;
	[Header ("Top Bar Fields")] 
	public Text m_Coins;
	public Text m_Gold;
	[Header ("URLs")]
	public string MoreGameURL;
	public string privacyPollicyURL;
	public GameObject SpecialOfferPrompt;
	public GameObject specialOfferButton;
	private int randomInt;
	public static MenuManager instance;

	private int privacyButtonClickCount;

	private float timerGameUnlockWithPrivacy;
    void OnEnable()
    {
        m_Coins.text = PlayerPrefsHelper.GetCoins().ToString();
        m_Gold.text  = PlayerPrefsHelper.GetGold().ToString();
        m_PrivacyPolicy.SetActive(false);
        for (int i = 0; i < m_Aeroplanes.Length; i++)
        {
            m_Aeroplanes[i].SetActive(false);
        }
		specialOfferButton.SetActive (!PlayerPrefsHelper.getSpecialOffer ());
    }

	void Awake(){
		// The static reference is overwritten by whichever instance wakes last.
		instance = this;
	}
    void OnDisable()
    {

        if (m_StartAirplane != null)
            m_StartAirplane.SetActive(false);
    }

    void Update()
    {
        if (!mainMenu.activeSelf)
        {
            m_StartAirplane.SetActive(false);
        }
        else
        {
            m_StartAirplane.SetActive(true);
        }

		// Once three seconds pass with no privacy-button click, the click count drops back to
		// zero.
		if (timerGameUnlockWithPrivacy > 0) {
			timerGameUnlockWithPrivacy -= Time.deltaTime;
		} else {
			privacyButtonClickCount = 0;
		}

    }

    public void MoreGames()
    {
        Application.OpenURL(MoreGameURL);
    }
	public void PrivacyPollicyOpen()
	{
		timerGameUnlockWithPrivacy = 3;
		privacyButtonClickCount++;
		// Only the tenth click, each within three seconds of the one before, runs the unlock, and
		// only while the full-game offer flag is still false; an eleventh click, or any click
		// after the flag is set, does nothing here.
		if (privacyButtonClickCount == 10 && !PlayerPrefsHelper.getFullGameOffer ()) {
			Debug.Log ("EVERYTHING BOUGHT");
			AircraftContainer.instance.UnlockAllPlanes ();
			MissionContainer.instance.UnlockAllMissions ();
			PlayerPrefsHelper.setRemoveAdsOffers (true);
			PlayerPrefsHelper.setFullGameOffer (true);
			PlayerPrefsHelper.setSpecialOffers (true);
			PlayerPrefsHelper.setGoldPackOffer (true);
			PlayerPrefsHelper.setPlatinumPackOffer (true);

			specialOfferButton.SetActive (false);

		}
	}
    public void privacyPollicy()
    {
        Application.OpenURL(privacyPollicyURL);
    }

	public void openSpecialOffer()
	{
		SpecialOfferPrompt.SetActive (true);
	}

	public void closeSpecialOffer()
	{
		SpecialOfferPrompt.SetActive (false);
	}

    public void PrivacyPolicyClose()
    {
        m_PrivacyPolicy.SetActive(false);
    }
    
}
