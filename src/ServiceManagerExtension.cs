/*
 * Static entry points for platform services such as ads, leaderboards, purchases and analytics,
 * each forwarding to ServiceManager.Instance. Most of them first test the instance and do nothing
 * when it tests false, so gameplay code can call them without a service object present.
 */
using Dralaza.NativePlugin;
using System;
using UnityEngine;

public static class ServiceManagerExtension
{
    public static bool CheckAdsVideoReally()
    {
        // With no service, ads are reported as not ready.
        if (ServiceManager.Instance)
            return ServiceManager.Instance.CheckAdsVideoReally();
        return false;
    }

    public static void EndGame()
    {
        if (ServiceManager.Instance)
            ServiceManager.Instance.EndGame();
    }

    public static void PostAnalysis(DataAnalysis data)
    {
        // Receives one counter at a time from AnalysisCollection.PostAnalysis.
        if (ServiceManager.Instance)
            ServiceManager.Instance.PostAnalysis(data);
    }

    /// <summary>
    /// Post database to server leaderboard.
    /// </summary>
    /// <param name="recordingData">score Information.</param>
    public static void PostDataLeaderboard(RecordingData recordingData)
    {
        if (ServiceManager.Instance)
            ServiceManager.Instance.PostDataLeaderboard(recordingData);
    }

    public static void Rate()
    {
        if (ServiceManager.Instance)
            ServiceManager.Instance.Rate();
    }

    public static void ShowLeaderBoard()
    {
        if (ServiceManager.Instance)
            ServiceManager.Instance.ShowLeaderboard();
    }

    /// <summary>
    /// Connects the facebook.
    /// </summary>
    public static void ConnectFacebook()
    {
        if (ServiceManager.Instance)
            ServiceManager.Instance.ConnectFacebook();
    }

    /// <summary>
    /// Purchase consumable item
    /// </summary>
    /// <param name="index">Index.</param>
    /// <param name="buySucceed">Buy successful callback.</param>
    public static void PurchaseCoin(int index, Action buySucceed)
    {
        // When this call is skipped, buySucceed is never invoked, so callers must not wait on it
        // without a service.
        if (ServiceManager.Instance)
            ServiceManager.Instance.PurchaseCoin(index, buySucceed);
    }

    public static void ShowRewardAds(Action bonusSkillFunc)
    {
        if (ServiceManager.Instance)
            ServiceManager.Instance.ShowRewardAds(bonusSkillFunc);
    }

    public static CoinIap GetIAPDataFromService(int index)
    {
        // This method and the two restore methods below skip the instance test, so they need a
        // ServiceManager to exist.
        return ServiceManager.Instance.GetIAPDataFromService(index);
    }

    /// <summary>
    /// Save restore product item , only Non-consumable product
    /// </summary>
    /// <param name="index">Index.</param>
    /// <param name="saveDone">Save callback</param>
    public static void SaveRestorePurchase(int index, Action saveDone)
    {
        ServiceManager.Instance.SaveRestorePurchase(index, saveDone);
    }

    public static void RestorePurchase()
    {
        ServiceManager.Instance.RestorePurchase();
    }

    public static void CallEventGameService(EventGameService eventName)
    {
        // The enum value is passed as is; the concrete service decides how it is turned into an
        // event.
        if(ServiceManager.Instance)
        {
            ServiceManager.Instance.CallEventGame(eventName);
        }
    }
}
