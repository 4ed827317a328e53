// Stands in for the Ultimate ads, billing and social plugin: each call says what it did with
// Debug.Log. No video is ready unless a caller says so; billing answers unpaid and restores nothing.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Ultimate
{
    public static class AdsController
    {
        public static bool isReadyReward;

        public static void ShowRewadVideo(Action onRewarded)
        {
            if (isReadyReward)
            {
                Debug.Log("Ads: rewarded video shown");
                onRewarded();
            }
        }
    }

    public class Leaderboards(int index)
    {
        public void ReportScore(long score)
        {
            Debug.Log($"Leaderboard {index}: score {score} reported");
        }
    }

    public class LinkGame(int index)
    {
        public void OpenLink()
        {
            Debug.Log($"Link {index} opened");
        }
    }

    public class GameSocial
    {
        public static readonly GameSocial Instance = new GameSocial();

        public void ShowLeaderboard()
        {
            Debug.Log("Leaderboards shown");
        }
    }

    public class Facebook
    {
        public static readonly Facebook Instance = new Facebook();

        public void ShareLink()
        {
            Debug.Log("Facebook: link shared");
        }
    }

    public class PurchaseConsume(int index)
    {
        /// <summary>
        /// The products' coin amounts and prices by index; the caller fills it.
        /// </summary>
        public static readonly List<(float coin, string price)> Products = new List<(float, string)>();

        public float Coin
        {
            get { return Products[index].coin; }
        }

        public string Price
        {
            get { return Products[index].price; }
        }

        public void Buy(Action onBought)
        {
            Debug.Log($"Purchase {index}: unpaid");
        }
    }

    public class PurchaseNonConsume(int index)
    {
        public void Buy(Action onBought)
        {
            Debug.Log($"Purchase {index}: unpaid");
        }
    }

    public class IAPurchase
    {
        public static readonly IAPurchase Instance = new IAPurchase();

        public void RestorePurchases()
        {
            Debug.Log("Restore: nothing to restore");
        }
    }

    public static class EventManager
    {
        public static void TriggerEvent(string eventName)
        {
            Debug.Log($"Event {eventName} raised");
        }
    }
}
