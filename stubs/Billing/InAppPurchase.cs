// Stand-in for the store's purchase service ObvevelCoder.InAppPurchase: no store, so nothing is ever bought; tests alone complete a purchase.
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

// Lets the tests, and nothing else, complete a purchase (InAppPurchase.CompletePurchase).
[assembly: InternalsVisibleTo("Game.Tests")]

namespace ObvevelCoder
{
    /// <summary>
    /// The product ids and one event per product that a screen subscribes to. BuyProductID and
    /// RestorePurchases answer as a store that took no payment: they print and raise nothing.
    /// The call a store makes back on a paid purchase is CompletePurchase, internal so that only the
    /// tests reach it (not the host's press command, which calls public methods).
    /// </summary>
    public class InAppPurchase : MonoBehaviour
    {
        /// <summary>Set in Awake: the last one woken.</summary>
        public static InAppPurchase _instance;

        public static readonly string gold_pack1 = "gold_pack1";
        public static readonly string gold_pack2 = "gold_pack2";
        public static readonly string gold_pack3 = "gold_pack3";
        public static readonly string gold_pack4 = "gold_pack4";
        public static readonly string diamond_pack1 = "diamond_pack1";
        public static readonly string diamond_pack2 = "diamond_pack2";
        public static readonly string diamond_pack3 = "diamond_pack3";
        public static readonly string diamond_pack4 = "diamond_pack4";
        public static readonly string Unlock_Full_Game = "unlock_full_game";
        public static readonly string Unlock_All_Levels = "unlock_all_levels";
        public static readonly string Unlock_All_Planes = "unlock_all_planes";
        public static readonly string Remove_Ads = "remove_ads";
        public static readonly string Special_Offer = "special_offer";
        public static readonly string Special_Offer_Gold = "special_offer_gold";
        public static readonly string Special_Offer_Diamond = "special_offer_diamond";
        public static readonly string Plane_Airrage = "plane_airrage";
        public static readonly string Plane_Amphibian = "plane_amphibian";
        public static readonly string Plane_Corona = "plane_corona";
        public static readonly string Plane_Flying_Fury = "plane_flying_fury";
        public static readonly string Plane_Grand_Falcon = "plane_grand_falcon";

        /// <summary>A currency pack bought; pack is 0..3 (gold_pack1..4 or diamond_pack1..4).</summary>
        public delegate void InAppPurchaseCorrencyEvents(int pack);
        public delegate void InAppPurchaseSpacialEvents();
        public delegate void InAppPurchasePlanesEvents();

        /// <summary>gold_pack1..4 (they credit coins).</summary>
        public event InAppPurchaseCorrencyEvents _coinPack;
        /// <summary>diamond_pack1..4.</summary>
        public event InAppPurchaseCorrencyEvents _diamondPack;
        public event InAppPurchaseSpacialEvents _Special_Offer_Gold;
        public event InAppPurchaseSpacialEvents _Special_Offer_Diamond;
        public event InAppPurchaseSpacialEvents _Remove_Ads;
        public event InAppPurchaseSpacialEvents _Unlock_Full_Game;
        public event InAppPurchasePlanesEvents _Plane_Airrage;
        public event InAppPurchasePlanesEvents _Plane_Amphibian;
        public event InAppPurchasePlanesEvents _Plane_Corona;
        public event InAppPurchasePlanesEvents _Plane_Flying_Fury;
        public event InAppPurchasePlanesEvents _Plane_Grand_Falcon;

        void Awake() { _instance = this; }

        /// <summary>No store to pay: the purchase is not made and no event is raised.</summary>
        public void BuyProductID(string productId)
        {
            Console.WriteLine("purchase not made: " + productId + " (no store)");
        }

        /// <summary>No store to ask: nothing is restored.</summary>
        public void RestorePurchases()
        {
            Console.WriteLine("purchases restored: none (no store)");
        }

        /// <summary>
        /// What the store calls back once a product is paid for: raises that product's event.
        /// Unlock_All_Levels, Unlock_All_Planes and Special_Offer have no event (no screen listens).
        /// </summary>
        internal void CompletePurchase(string productId)
        {
            Console.WriteLine("purchase completed: " + productId);
            for (int i = 0; i < 4; i++)
            {
                if (productId == CoinPacks[i]) { _coinPack?.Invoke(i); return; }
                if (productId == DiamondPacks[i]) { _diamondPack?.Invoke(i); return; }
            }
            Action raise =
                productId == Special_Offer_Gold ? () => _Special_Offer_Gold?.Invoke() :
                productId == Special_Offer_Diamond ? () => _Special_Offer_Diamond?.Invoke() :
                productId == Remove_Ads ? () => _Remove_Ads?.Invoke() :
                productId == Unlock_Full_Game ? () => _Unlock_Full_Game?.Invoke() :
                productId == Plane_Airrage ? () => _Plane_Airrage?.Invoke() :
                productId == Plane_Amphibian ? () => _Plane_Amphibian?.Invoke() :
                productId == Plane_Corona ? () => _Plane_Corona?.Invoke() :
                productId == Plane_Flying_Fury ? () => _Plane_Flying_Fury?.Invoke() :
                productId == Plane_Grand_Falcon ? () => _Plane_Grand_Falcon?.Invoke() :
                (Action)null;
            raise?.Invoke();
        }

        static readonly string[] CoinPacks = { gold_pack1, gold_pack2, gold_pack3, gold_pack4 };
        static readonly string[] DiamondPacks = { diamond_pack1, diamond_pack2, diamond_pack3, diamond_pack4 };
    }
}
