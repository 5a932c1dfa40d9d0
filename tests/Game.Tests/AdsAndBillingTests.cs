using System;
using System.IO;
using System.Reflection;
using GoogleMobileAds.Api;
using ObvevelCoder;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

/// <summary>The game's shop and ads manager on the billing and ad stand-ins.</summary>
public class AdsAndBillingTests : EngineTest
{
    /// <summary>
    /// One thirtieth of a second, about 0.033 s. This is the step given to Engine.Step, so each
    /// call advances a single frame; that matters where an ad loads only on the frame after its
    /// request.
    /// </summary>
    const float Frame = 1f / 30f;

    /// <summary>
    /// SetParent with false keeps the new child's local values as they are instead of changing them
    /// to hold its world placement. The name is only the field it will be assigned to.
    /// </summary>
    static T Child<T>(GameObject parent, string name) where T : Component
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        return go.AddComponent<T>();
    }

    // ---- shop ----

    /// <summary>
    /// The store services, the top bar of the menu (its Awake needs the whole menu scene, so it
    /// stays asleep and only its top bar fields are set) and the shop panel, shown.
    /// </summary>
    static ShopManager MakeShop(out MainMenuManager menu)
    {
        // The two store objects exist before the shop is switched on, because the shop only reacts
        // to the store while it is active, as the completed-purchase test shows.
        new GameObject("InAppPurchase").AddComponent<InAppPurchase>();
        new GameObject("InAppPurchaseResult").AddComponent<InAppPurchaseResult>();

        var menuGo = new GameObject("MainMenuManager");
        // Switching the object off before AddComponent keeps MainMenuManager from waking. It is
        // never switched on, so only the top bar fields set below exist.
        menuGo.SetActive(false);
        menu = menuGo.AddComponent<MainMenuManager>();
        // The menu never wakes, so the static through which other code reaches it is assigned
        // directly.
        MainMenuManager.instance = menu;
        menu._animatorCoins = Child<Animator>(menuGo, "_animatorCoins");
        menu._animatorDiamond = Child<Animator>(menuGo, "_animatorDiamond");
        menu.coinText = Child<Text>(menuGo, "coinText");
        menu.diamondText = Child<Text>(menuGo, "diamondText");
        menu.topBarCoinText = Child<Text>(menuGo, "topBarCoinText");
        menu.topBarDiamondText = Child<Text>(menuGo, "topBarDiamondText");
        menu.m_Coins = Child<Text>(menuGo, "m_Coins");
        menu.m_Gold = Child<Text>(menuGo, "m_Gold");

        var shopGo = new GameObject("Shop");
        // The shop stays off while its fields are set, so whatever it does on waking finds the
        // pack arrays and UI references in place.
        shopGo.SetActive(false);
        var shop = shopGo.AddComponent<ShopManager>();
        // Both amount arrays are private and are set by reflection. They are indexed by pack
        // number: the third coin pack is 6000 coins and the first diamond pack is 10 diamonds, as
        // the purchase test checks.
        FieldInfo coins = typeof(ShopManager).GetField("coin_pack_amount", BindingFlags.Instance | BindingFlags.NonPublic);
        FieldInfo diamonds = typeof(ShopManager).GetField("diamonds_pack_amount", BindingFlags.Instance | BindingFlags.NonPublic);
        coins.SetValue(shop, new[] { 1000, 2500, 6000, 15000 });
        diamonds.SetValue(shop, new[] { 10, 25, 60, 150 });
        shop.platinumBuyButton = Child<Button>(shopGo, "platinumBuyButton");
        shop.goldBuyButton = Child<Button>(shopGo, "goldBuyButton");
        shop.removeAllAdsButton = Child<Button>(shopGo, "removeAllAdsButton");
        shop.unlockFullGameButton = Child<Button>(shopGo, "unlockFullGameButton");
        shop.platinumOriginalPrice = Child<Text>(shopGo, "platinumOriginalPrice");
        shop.goldOriginalPrice = Child<Text>(shopGo, "goldOriginalPrice");
        shop.removeAdsOriginalPrice = Child<Text>(shopGo, "removeAdsOriginalPrice");
        shop.unlockAllOriginalPrice = Child<Text>(shopGo, "unlockAllOriginalPrice");
        shop.platinumDiscountedPrice = Child<Text>(shopGo, "platinumDiscountedPrice");
        shop.goldDiscountedPrice = Child<Text>(shopGo, "goldDiscountedPrice");
        shop.removeAdsDiscountedPrice = Child<Text>(shopGo, "removeAdsDiscountedPrice");
        shop.unlockAllDiscountedPrice = Child<Text>(shopGo, "unlockAllDiscountedPrice");
        // Each discounted price gets a CanvasGroup, whose alpha the shop lowers to 0.5 once that
        // offer is bought.
        foreach (Text price in new[] { shop.platinumDiscountedPrice, shop.goldDiscountedPrice, shop.removeAdsDiscountedPrice, shop.unlockAllDiscountedPrice })
            price.gameObject.AddComponent<CanvasGroup>();
        shopGo.SetActive(true);
        return shop;
    }

    [Fact]
    public void ShopBuyButtonsBuyNothingWithoutAStore()
    {
        PlayerPrefsHelper.SetCoins(500);
        PlayerPrefsHelper.SetGold(20);
        ShopManager shop = MakeShop(out MainMenuManager menu);

        string printed = Printed(() =>
        {
            for (int pack = 0; pack < 4; pack++) { shop.IAP_COIN_PACK(pack); shop.IAP_DIAMONDS_PACK(pack); }
            shop.IAP_UNLOCK_FULL_GAME();
            shop.IAP_GOLD_PACK();
            shop.IAP_PLATINUM_PACK();
            shop.Removed_ADS();
            shop.UnlockAllLevels();
            shop.UnlockAllPlanes();
            shop.SpecialOffers();
            shop.RESTORE_PURCHASES();
            menu.unlockFullGame();
            Engine.Run(1f);
        });

        // Splitting on a marker gives one more piece than there are markers, hence the minus one.
        // There are 16 buy calls: 4 packs × 2 kinds is 8, plus 7 single shop calls, plus
        // menu.unlockFullGame. RESTORE_PURCHASES is counted separately.
        Assert.Equal(16, printed.Split("purchase not made:").Length - 1);
        Assert.Contains("purchases restored: none", printed);
        Assert.Equal(500, PlayerPrefsHelper.GetCoins());
        Assert.Equal(20, PlayerPrefsHelper.GetGold());
        Assert.False(PlayerPrefsHelper.getPlatinumPackOffer());
        Assert.False(PlayerPrefsHelper.getGoldPackOffer());
        Assert.False(PlayerPrefsHelper.getRemoveAdsOffer());
        Assert.False(PlayerPrefsHelper.getFullGameOffer());
        Assert.False(PlayerPrefsHelper.getSpecialOffer());
        Assert.True(shop.goldBuyButton.interactable && shop.platinumBuyButton.interactable
            && shop.removeAllAdsButton.interactable && shop.unlockFullGameButton.interactable);
        Assert.Equal("$", shop.goldDiscountedPrice.text);
    }

    [Fact]
    public void PurchaseCompletedByTheStoreRunsTheShopHandlers()
    {
        PlayerPrefsHelper.SetCoins(500);
        PlayerPrefsHelper.SetGold(20);
        ShopManager shop = MakeShop(out MainMenuManager menu);

        // The purchase is completed on the store side, and the active shop takes it up through the
        // store's events. Coins go from 500 to 6500 after adding the 6000 of the third coin pack;
        // the top bar shows the new total and coinText the gain.
        InAppPurchase._instance.CompletePurchase(InAppPurchase.gold_pack3);
        Assert.Equal(6500, PlayerPrefsHelper.GetCoins());
        Assert.Equal("6500", menu.topBarCoinText.text);
        Assert.Equal("+6000", menu.coinText.text);

        // The first diamond pack adds 10 diamonds, so gold goes from 20 to 30.
        InAppPurchase._instance.CompletePurchase(InAppPurchase.diamond_pack1);
        Assert.Equal(30, PlayerPrefsHelper.GetGold());
        Assert.Equal("30", menu.topBarDiamondText.text);

        // Buying an offer saves it, disables its buy button and dims its discounted price to alpha
        // 0.5 through the CanvasGroup added in MakeShop.
        InAppPurchase._instance.CompletePurchase(InAppPurchase.Remove_Ads);
        Assert.True(PlayerPrefsHelper.getRemoveAdsOffer());
        Assert.False(shop.removeAllAdsButton.interactable);
        Assert.Equal(0.5f, shop.removeAdsDiscountedPrice.GetComponent<CanvasGroup>().alpha);

        // A hidden shop has let go of the store's events.
        shop.gameObject.SetActive(false);
        // The first coin pack would add 1000 coins, but the shop is off, so the total stays at
        // 6500.
        InAppPurchase._instance.CompletePurchase(InAppPurchase.gold_pack1);
        Assert.Equal(6500, PlayerPrefsHelper.GetCoins());
    }

    // ---- ads ----

    /// <summary>An ads manager as the menu scene holds it: one ad of each kind, shown (woken).</summary>
    static Ads_Manager MakeAds()
    {
        var go = new GameObject("Ads_Manager");
        // The ad lists are filled while the object is off, so the manager wakes with them in
        // place. The Assert.Same afterwards checks that waking made this manager the static
        // _instance.
        go.SetActive(false);
        var ads = go.AddComponent<Ads_Manager>();
        ads.debugText = Child<Text>(go, "debugText");
        ads.allBannerAds = new Ads_Manager.BannerAds[0];
        ads.allInterstitialAds = new[] { new Ads_Manager.InterstitialAds { adName = "Interstitial", debugText = Child<Text>(go, "interstitialText") } };
        // Each reward gets its own UnityEvent because the tests add listeners to these events
        // directly.
        ads.allRewardedAds = new[] { new Ads_Manager.RewardedAds { adName = "Rewarded", OnReward = new UnityEvent(), debugText = Child<Text>(go, "rewardedText") } };
        ads.allUnityRewardedAds = new[] { new Ads_Manager.UnityRewardedAds { adName = "Unity", OnAdComplete = new UnityEvent() } };
        go.SetActive(true);
        Assert.Same(ads, Ads_Manager._instance);
        return ads;
    }

    [Fact]
    public void InterstitialIsShownOnceLoadedAndRequestedAgainWhenClosed()
    {
        Ads_Manager ads = MakeAds();
        Engine.Step(Frame); // Start requests it
        InterstitialAd first = ads.allInterstitialAds[0].theInterstitial;
        Assert.False(first.IsLoaded());
        Engine.Step(Frame); // loaded on the next frame
        Assert.True(first.IsLoaded());
        Assert.Equal("Interstitial Ad Loaded successfully", ads.allInterstitialAds[0].debugText.text);

        // Showing uses up the loaded ad, so IsLoaded turns false at once.
        string printed = Printed(() => ads.ShowInterstitialAd(0));
        Assert.Contains("ad shown: interstitial unexpected_platform", printed);
        Assert.False(first.IsLoaded());

        Engine.Step(Frame); // Update sees it closed and requests a new one
        InterstitialAd second = ads.allInterstitialAds[0].theInterstitial;
        // A new InterstitialAd object replaces the one shown; the old object is not loaded again.
        Assert.NotSame(first, second);
        Engine.Step(Frame);
        Assert.True(second.IsLoaded());
    }

    [Fact]
    public void RewardedAdsInvokeTheirRewards()
    {
        Ads_Manager ads = MakeAds();
        var second = new Ads_Manager.RewardedAds { adName = "Second", OnReward = new UnityEvent(), debugText = ads.allRewardedAds[0].debugText };
        // The list is replaced after waking. The two entries share one debug text.
        ads.allRewardedAds = new[] { ads.allRewardedAds[0], second };
        int rewards = 0, unityRewards = 0, secondRewards = 0;
        second.OnReward.AddListener(() => secondRewards++);
        ads.allRewardedAds[0].OnReward.AddListener(() => rewards++);
        ads.allUnityRewardedAds[0].OnAdComplete.AddListener(() => unityRewards++);
        Engine.Step(Frame);
        Engine.Step(Frame);
        RewardBasedVideoAd video = ads.allRewardedAds[0].theRewardedAd;
        // Every rewarded entry uses the single RewardBasedVideoAd.Instance, which is why the
        // second entry below plays the same video.
        Assert.Same(RewardBasedVideoAd.Instance, video);
        Assert.True(video.IsLoaded());

        string printed = Printed(() => ads.ShowRewardedAd(0));
        Assert.Contains("ad shown: rewarded unexpected_platform", printed);
        Assert.Equal(0, rewards); // handed out in the manager's Update
        Engine.Step(Frame);
        Assert.Equal(1, rewards);
        Assert.Equal(1, PlayerPrefManager.getAdWatchCount()); // for the ads daily tasks
        Engine.Step(Frame); // and loaded again
        Assert.True(video.IsLoaded());

        // The Unity rewarded ad pays out within the call itself, with no frame step. unityRewards
        // is 1 right away, and the ad-watch count goes from 1 to 2.
        printed = Printed(() => ads.ShowUnityRewardedAd(0));
        Assert.Contains("ad shown: unity rewardedVideo", printed);
        Assert.Equal(1, unityRewards);
        Assert.Equal(2, PlayerPrefManager.getAdWatchCount());

        // The second rewarded ad of the list plays the same video, with its own reward.
        Assert.Contains("ad shown: rewarded", Printed(() => ads.ShowRewardedAd(1)));
        Engine.Step(Frame);
        // Each entry runs only its own OnReward. Showing entry 1 leaves rewards at 1 and raises
        // secondRewards from 0 to 1.
        Assert.Equal(new[] { 1, 1 }, new[] { rewards, secondRewards });
    }

    [Fact]
    public void InterstitialsAfterOneWithNoFillAreRequestedAndOneNotYetRequestedIsRequestedWhenShown()
    {
        Ads_Manager ads = MakeAds();
        ads.allInterstitialAds = new[] { ads.allInterstitialAds[0], new Ads_Manager.InterstitialAds { adName = "Second", debugText = ads.allInterstitialAds[0].debugText } };
        // With m_NoFill set on the ad runner, the first interstitial's request finds no fill.
        AdRunner.Current.m_NoFill = true;
        Engine.Step(Frame); // Start requests the first
        // Entry 1 was added after Start and was never requested. Showing it therefore requests it
        // and writes that into its own debug text.
        ads.ShowInterstitialAd(1);
        Assert.Equal("Second was not loaded! Requesting it now!", ads.allInterstitialAds[1].debugText.text);
        Engine.Run(0.2f); // the first finds no fill; the second is requested all the same
        // The manager's own debug text ends on the start-up loading message, which shows that
        // loading carried on past the failed first entry.
        Assert.Equal("Completing Loading of interstitals at Start!", ads.debugText.text);
    }

    [Fact]
    public void ABannerRequestedAgainIsShownAgain()
    {
        Ads_Manager ads = MakeAds();
        ads.allBannerAds = new[] { new Ads_Manager.BannerAds { adName = "Banner", debugText = ads.debugText } };
        Engine.Step(Frame);
        // Two rounds are run, so a banner asked for again is shown again one frame after each
        // request, not just the first time.
        for (int i = 0; i < 2; i++)
            Assert.Contains("ad shown: banner", Printed(() => { ads.RequestBanner(0); Engine.Step(Frame); }));
    }

    [Fact]
    public void TheMenuLoadedAgainKeepsOneAdsManagerAndItsRewardsGoThrough()
    {
        // The layouts are registered so that build index 1 can be loaded twice. Afterwards only
        // one Ads_Manager may remain, and its rewarded ad must still show without any exception
        // text.
        SceneLayouts.RegisterAll();
        Engine.LoadScene(1);
        Engine.Step(Frame);
        Engine.LoadScene(1);
        Engine.Run(0.1f);
        Assert.Single(UnityEngine.Object.FindObjectsOfType<Ads_Manager>());
        string printed = Printed(() => { Ads_Manager._instance.ShowRewardedAd(0); Engine.Step(Frame); });
        Assert.Contains("ad shown: rewarded", printed);
        Assert.DoesNotContain("exception", printed);
    }
}
