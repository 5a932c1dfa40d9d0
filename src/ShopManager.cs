/*
 * Runs the shop panel. Button methods ask the in-app purchase singleton to buy a product by ID,
 * and the purchase events it raises drive the rewards. Coin and diamond packs credit the top bar
 * by pack number. Special offers save an owned flag in PlayerPrefs, lock their buttons and dim
 * their price labels. OnEnable subscribes to those events, fills every price label and disables
 * offers already saved as owned; OnDisable unsubscribes. Back restores the main-menu scene objects
 * and reopens the panel saved as the previous one.
 */
using ObvevelCoder;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ShopManager : MonoBehaviour
{

    /// <summary>
    /// Coins granted per pack, indexed by the pack number the coin-pack event delivers. Purchases
    /// are requested for packs 0 to 3, so four entries are expected.
    /// </summary>
    [SerializeField]
    int[] coin_pack_amount;
    /// <summary>
    /// Diamonds granted per pack, indexed the same way as the coin amounts.
    /// </summary>
    [SerializeField]
    int[] diamonds_pack_amount;

    [Header("PLATINUM OFFER UI ELEMENTS")]
    public Button platinumBuyButton;
    public Text platinumOriginalPrice;
    public Text platinumDiscountedPrice;

    [Header("GOLD OFFER UI ELEMENTS")]
    public Button goldBuyButton;
    public Text goldOriginalPrice;
    public Text goldDiscountedPrice;

    [Header("REMOVE ADS OFFER UI ELEMENTS")]
    public Button removeAllAdsButton;
    public Text removeAdsOriginalPrice;
    public Text removeAdsDiscountedPrice;

    [Header("UNLOCK ALL GAMES OFFER UI ELEMENTS")]
    public Button unlockFullGameButton;
    public Text unlockAllOriginalPrice;
    public Text unlockAllDiscountedPrice;

    #region IAP
    /// <summary>
    /// Runs each time the shop opens. It subscribes to purchase events, writes each price with a
    /// dollar sign from the stored results, then disables the buttons of offers saved as bought.
    /// </summary>
    void OnEnable()
    {
        AddEvents();
        Debug.Log("Platinum :: "+PlayerPrefsHelper.getPlatinumPackOffer());
        Debug.Log("Gold :: " + PlayerPrefsHelper.getGoldPackOffer());
        Debug.Log("Remove Ads :: " + PlayerPrefsHelper.getRemoveAdsOffer());
        Debug.Log("Full Game :: " + PlayerPrefsHelper.getFullGameOffer());

        platinumOriginalPrice.text = "$" + InAppPurchaseResult.instance.SpecialDiamondOrignalPrice;
        platinumDiscountedPrice.text = "$" + InAppPurchaseResult.instance.SpecialDiamondFinalPrice;

        goldOriginalPrice.text = "$" + InAppPurchaseResult.instance.SpecialGolddOrignalPrice;
        goldDiscountedPrice.text = "$" + InAppPurchaseResult.instance.SpecialGoldFinalPrice;

        removeAdsOriginalPrice.text = "$" + InAppPurchaseResult.instance.RemoveAdsOrignalPrice;
        removeAdsDiscountedPrice.text = "$" + InAppPurchaseResult.instance.RemoveAdsFinalPrice;

        unlockAllOriginalPrice.text = "$" + InAppPurchaseResult.instance.UnlockFullGameOrignalPrice;
        unlockAllDiscountedPrice.text = "$" + InAppPurchaseResult.instance.UnlockFullGameFinalPrice;


        if (PlayerPrefsHelper.getPlatinumPackOffer())
        {
            platinumBuyButton.interactable = false;
        }
        if (PlayerPrefsHelper.getGoldPackOffer())
        {
            goldBuyButton.interactable = false;
        }
        if (PlayerPrefsHelper.getRemoveAdsOffer())
        {
            removeAllAdsButton.interactable = false;
        }
        if (PlayerPrefsHelper.getFullGameOffer())
        {
            unlockFullGameButton.interactable = false;
        }



    }
    /// <summary>
    /// Coin and diamond handlers receive the pack number; the special-offer handlers receive
    /// nothing.
    /// </summary>
    void AddEvents()
    {
        ObvevelCoder.InAppPurchase._instance._coinPack += new ObvevelCoder.InAppPurchase.InAppPurchaseCorrencyEvents(COIN_PACK_PURCHESED);
        ObvevelCoder.InAppPurchase._instance._diamondPack += new ObvevelCoder.InAppPurchase.InAppPurchaseCorrencyEvents(DIAMONDS_PACK_PURCHESED);

        ObvevelCoder.InAppPurchase._instance._Special_Offer_Gold += new ObvevelCoder.InAppPurchase.InAppPurchaseSpacialEvents(GOLD_PACK_PURCHASED);
        ObvevelCoder.InAppPurchase._instance._Special_Offer_Diamond += new ObvevelCoder.InAppPurchase.InAppPurchaseSpacialEvents(PLATINUM_PACK_PURCHASED);
        ObvevelCoder.InAppPurchase._instance._Remove_Ads += new ObvevelCoder.InAppPurchase.InAppPurchaseSpacialEvents(Removed_ADS_Purchased);
        ObvevelCoder.InAppPurchase._instance._Unlock_Full_Game += new ObvevelCoder.InAppPurchase.InAppPurchaseSpacialEvents(UNLOCKED_FULL_GAME);


    }
    /// <summary>
    /// Called from OnDisable. Each removal mirrors one addition in AddEvents, so a new event must
    /// be added to both.
    /// </summary>
    void RemnoveEvents()
    {
        ObvevelCoder.InAppPurchase._instance._coinPack -= new ObvevelCoder.InAppPurchase.InAppPurchaseCorrencyEvents(COIN_PACK_PURCHESED);
        ObvevelCoder.InAppPurchase._instance._diamondPack -= new ObvevelCoder.InAppPurchase.InAppPurchaseCorrencyEvents(DIAMONDS_PACK_PURCHESED);


        ObvevelCoder.InAppPurchase._instance._Special_Offer_Gold -= new ObvevelCoder.InAppPurchase.InAppPurchaseSpacialEvents(GOLD_PACK_PURCHASED);
        ObvevelCoder.InAppPurchase._instance._Special_Offer_Diamond -= new ObvevelCoder.InAppPurchase.InAppPurchaseSpacialEvents(PLATINUM_PACK_PURCHASED);
        ObvevelCoder.InAppPurchase._instance._Remove_Ads -= new ObvevelCoder.InAppPurchase.InAppPurchaseSpacialEvents(Removed_ADS_Purchased);
        ObvevelCoder.InAppPurchase._instance._Unlock_Full_Game -= new ObvevelCoder.InAppPurchase.InAppPurchaseSpacialEvents(UNLOCKED_FULL_GAME);
    }
    #endregion


    //Setting HomeScreen Back
    public void SettingHomeScreen()
    {
        // Brings back the main-menu scene behind the shop: plane and environment objects, waypoint
        // and propeller scripts, and camera animation. It also hides the UI object of every plane.
        MainMenuManager.instance.m_Aeroplanes.SetActive(true);
        MainMenuManager.instance.m_Environment.SetActive(true);
        MainMenuManager.instance.wayPointTracker.enabled = true;
        MainMenuManager.instance.propellerRotator.enabled = true;

        for (int i = 0; i < MainMenuManager.instance.m_AeroplanesContainer.Aeroplanes.Length; i++)
        {
            MainMenuManager.instance.m_AeroplanesContainer.Aeroplanes[i].UIObject.SetActive(false);
        }

        MenuManager.instance.m_StartAirplane.SetActive(true);

        Camera.main.GetComponent<Animator>().enabled = true;
    }

    #region Coins Pack
    /// <summary>
    /// Maps 0 to 3 onto the four gold pack products; any other number requests nothing. Coins are
    /// credited only later, when the purchase event arrives.
    /// </summary>
    public void IAP_COIN_PACK(int packNo)
    {
        switch (packNo)
        {
            case 0:
                {
                    ObvevelCoder.InAppPurchase._instance.BuyProductID(ObvevelCoder.InAppPurchase.gold_pack1);
                }
                break;
            case 1:

                {
                    ObvevelCoder.InAppPurchase._instance.BuyProductID(ObvevelCoder.InAppPurchase.gold_pack2);
                }
                break;
            case 2:

                {
                    ObvevelCoder.InAppPurchase._instance.BuyProductID(ObvevelCoder.InAppPurchase.gold_pack3);
                }
                break;
            case 3:
                {
                    ObvevelCoder.InAppPurchase._instance.BuyProductID(ObvevelCoder.InAppPurchase.gold_pack4);
                }
                break;
        }
    }

    /// <summary>
    /// Example: pack 2 adds coin_pack_amount[2] to the top bar. The second argument is false here,
    /// while the diamond handler passes true.
    /// </summary>
    void COIN_PACK_PURCHESED(int packNo)
    {
        //change money
        MainMenuManager.instance.updateTopBar(coin_pack_amount[packNo], false, false);
    }


    #endregion

    #region diamonds Pack
    /// <summary>
    /// Same mapping as the coin packs, onto the four diamond products.
    /// </summary>
    public void IAP_DIAMONDS_PACK(int packNo)
    {
        switch (packNo)
        {
            case 0:
                {
                    ObvevelCoder.InAppPurchase._instance.BuyProductID(ObvevelCoder.InAppPurchase.diamond_pack1);
                }
                break;
            case 1:

                {
                    ObvevelCoder.InAppPurchase._instance.BuyProductID(ObvevelCoder.InAppPurchase.diamond_pack2);
                }
                break;
            case 2:

                {
                    ObvevelCoder.InAppPurchase._instance.BuyProductID(ObvevelCoder.InAppPurchase.diamond_pack3);
                }
                break;
            case 3:
                {
                    ObvevelCoder.InAppPurchase._instance.BuyProductID(ObvevelCoder.InAppPurchase.diamond_pack4);
                }
                break;
        }
    }

    /// <summary>
    /// Indexes diamonds_pack_amount, so the array must cover every pack number the event can carry.
    /// </summary>
    void DIAMONDS_PACK_PURCHESED(int packNo)
    {
        //change money
        MainMenuManager.instance.updateTopBar(diamonds_pack_amount[packNo], true, false);
    }
    #endregion

    #region unlock all games
    /// <summary>
    /// Only requests the purchase. The unlocking happens in UNLOCKED_FULL_GAME when the event
    /// arrives.
    /// </summary>
    public void IAP_UNLOCK_FULL_GAME()
    {
        ObvevelCoder.InAppPurchase._instance.BuyProductID(ObvevelCoder.InAppPurchase.Unlock_Full_Game);
    }

    /// <summary>
    /// Besides unlocking all planes and missions, it saves every other offer as owned, so the next
    /// OnEnable disables those buttons too. It also dims their price labels now. Each dimmed label
    /// needs a CanvasGroup, or the lookup yields null and the assignment throws.
    /// </summary>
    void UNLOCKED_FULL_GAME()
    {
        unlockFullGameButton.interactable = false;
        AircraftContainer.instance.UnlockAllPlanes();
        MissionContainer.instance.UnlockAllMissions();
        PlayerPrefsHelper.setRemoveAdsOffers(true);
        PlayerPrefsHelper.setFullGameOffer(true);
        PlayerPrefsHelper.setSpecialOffers(true);
        PlayerPrefsHelper.setGoldPackOffer(true);
        PlayerPrefsHelper.setPlatinumPackOffer(true);
        unlockAllDiscountedPrice.gameObject.GetComponent<CanvasGroup>().alpha = 0.5f;
        goldBuyButton.interactable = false;
        goldDiscountedPrice.gameObject.GetComponent<CanvasGroup>().alpha = 0.5f;
        platinumBuyButton.interactable = false;
        platinumDiscountedPrice.gameObject.GetComponent<CanvasGroup>().alpha = 0.5f;
        removeAdsDiscountedPrice.gameObject.GetComponent<CanvasGroup>().alpha = 0.5f;
        removeAllAdsButton.interactable = false;
    }
    #endregion

    #region GOLD Pack
    public void IAP_GOLD_PACK()
    {
        ObvevelCoder.InAppPurchase._instance.BuyProductID(ObvevelCoder.InAppPurchase.Special_Offer_Gold);
    }

    /// <summary>
    /// The saved flag is what OnEnable reads later; the button and the dimming only change the
    /// panel that is open now.
    /// </summary>
    void GOLD_PACK_PURCHASED()
    {
        goldBuyButton.interactable = false;
        goldDiscountedPrice.gameObject.GetComponent<CanvasGroup>().alpha = 0.5f;
        PlayerPrefsHelper.setGoldPackOffer(true);
        Debug.Log("Gold Pack Purchased");
    }
    #endregion

    #region PLATINUM Pack
    public void IAP_PLATINUM_PACK()
    {
        ObvevelCoder.InAppPurchase._instance.BuyProductID(ObvevelCoder.InAppPurchase.Special_Offer_Diamond);
    }

    /// <summary>
    /// Same steps as the gold pack, for the platinum offer and its own saved flag.
    /// </summary>
    void PLATINUM_PACK_PURCHASED()
    {
        platinumBuyButton.interactable = false;
        platinumDiscountedPrice.gameObject.GetComponent<CanvasGroup>().alpha = 0.5f;
        PlayerPrefsHelper.setPlatinumPackOffer(true);
        Debug.Log("Platinum Pack Purchased");
    }
    #endregion


    #region Removed ADS
    public void Removed_ADS()
    {
        ObvevelCoder.InAppPurchase._instance.BuyProductID(ObvevelCoder.InAppPurchase.Remove_Ads);
    }
    /// <summary>
    /// Only the saved flag is written here; nothing in this class turns ads off itself.
    /// </summary>
    void Removed_ADS_Purchased()
    {
        removeAdsDiscountedPrice.gameObject.GetComponent<CanvasGroup>().alpha = 0.5f;
        removeAllAdsButton.interactable = false;
        PlayerPrefsHelper.setRemoveAdsOffers(true);
    }

    #endregion

    /// <summary>
    /// Passes the request to the purchase singleton; no handler in this class is tied to restoring.
    /// </summary>
    public void RESTORE_PURCHASES()
    {
        ObvevelCoder.InAppPurchase._instance.RestorePurchases();
    }
    public void Back()
    {

        // Both values of the saved previous panel lead to the same steps: restore the home screen,
        // then open that panel.
        if(PlayerPrefsHelper.GetPrevPanel()==0)
        {
            SettingHomeScreen();
            MainMenuManager.instance.specificPanel(PlayerPrefsHelper.GetPrevPanel());
        }
        else
        {
            SettingHomeScreen();
            MainMenuManager.instance.specificPanel(PlayerPrefsHelper.GetPrevPanel());
        }
     
    }
    /// <summary>
    /// These three methods only start a purchase. This class subscribes no handler for their
    /// products.
    /// </summary>
    public void UnlockAllLevels()
    {
        ObvevelCoder.InAppPurchase._instance.BuyProductID(ObvevelCoder.InAppPurchase.Unlock_All_Levels);
    }
    public void UnlockAllPlanes()
    {
        ObvevelCoder.InAppPurchase._instance.BuyProductID(ObvevelCoder.InAppPurchase.Unlock_All_Planes);
    }
    public void SpecialOffers()
    {
        ObvevelCoder.InAppPurchase._instance.BuyProductID(ObvevelCoder.InAppPurchase.Special_Offer);
    }

    /// <summary>
    /// Unsubscribing here keeps a closed shop from crediting currency or changing its buttons.
    /// </summary>
    void OnDisable()
    {
        RemnoveEvents();
    }

}
