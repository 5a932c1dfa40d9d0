// Stand-in for the store's price list InAppPurchaseResult: no store to ask, so every price is empty.
using ObvevelCoder;
using UnityEngine;

/// <summary>
/// The prices the offer screens show (read-only, empty) and the unlock-all-planes buy, which goes
/// to the store like every other buy button and so grants nothing unpaid.
/// </summary>
public class InAppPurchaseResult : MonoBehaviour
{
    /// <summary>Set in Awake: the last one woken.</summary>
    public static InAppPurchaseResult instance;

    public string SpecialDiamondOrignalPrice { get { return ""; } }
    public string SpecialDiamondFinalPrice { get { return ""; } }
    public string SpecialGolddOrignalPrice { get { return ""; } }
    public string SpecialGoldFinalPrice { get { return ""; } }
    public string RemoveAdsOrignalPrice { get { return ""; } }
    public string RemoveAdsFinalPrice { get { return ""; } }
    public string UnlockFullGameOrignalPrice { get { return ""; } }
    public string UnlockFullGameFinalPrice { get { return ""; } }
    public string Plane_AirrageOriginalPrice { get { return ""; } }
    public string Plane_AirrageFinalPrice { get { return ""; } }
    public string Plane_AmphibianOriginalPrice { get { return ""; } }
    public string Plane_AmphibianFinalPrice { get { return ""; } }
    public string Plane_CoronaOriginalPrice { get { return ""; } }
    public string Plane_CoronaFinalPrice { get { return ""; } }
    public string Plane_Flying_FuryOriginalPrice { get { return ""; } }
    public string Plane_Flying_FuryFinalPrice { get { return ""; } }
    public string Plane_GrandFalconOriginalPrice { get { return ""; } }
    public string Plane_GrandFalconFinalPrice { get { return ""; } }

    void Awake() { instance = this; }

    public void _Unlock_All_Planes()
    {
        InAppPurchase._instance.BuyProductID(InAppPurchase.Unlock_All_Planes);
    }
}
