/*
 * A ServiceManager implementation backed by the Ultimate plugin. Ads, leaderboards, rating,
 * sharing and purchases go to its types, and game events become EventManager triggers.
 * PostAnalysis and EndGame have empty bodies, so those calls do nothing with this service.
 */
using System;
using Dralaza.NativePlugin;
using Ultimate;

public class ServiceUltimate : ServiceManager
{
    public override bool CheckAdsVideoReally ()
    {
        return AdsController.isReadyReward;
    }

    public override void PostAnalysis (DataAnalysis data)
    {
    }

    public override void EndGame ()
    {
    }

    public override void PostDataLeaderboard (RecordingData recordingData)
    {
        Leaderboards expLeaderboard = new Leaderboards (0);//Exp 
        Leaderboards killLeaderboard = new Leaderboards (1); //Kill
        expLeaderboard.ReportScore(recordingData.exp);
        killLeaderboard.ReportScore(recordingData.numberKill);
    }

    public override void Rate ()
    {
        LinkGame linkGame = new LinkGame (0);
        linkGame.OpenLink();
    }

    public override void ShowLeaderboard ()
    {
        GameSocial.Instance.ShowLeaderboard();
    }

    public override void ConnectFacebook ()
    {
        Facebook.Instance.ShareLink();
    }

    public override void PurchaseCoin (int index, Action buySucceed)
    {
        // A new purchase wrapper is built from the index on every call, and buySucceed is handed
        // to its Buy.
        PurchaseConsume purchaseItem = new PurchaseConsume(index);
        purchaseItem.Buy(buySucceed);
    }

    public override CoinIap GetIAPDataFromService(int index)
    {
        PurchaseConsume purchaseItem = new PurchaseConsume(index);
        // The product's Coin value is cast to int before going into CoinIap with the price.
        return new CoinIap((int)purchaseItem.Coin, purchaseItem.Price);
    }

    public override void ShowRewardAds (Action reviveFunc)
    {
        AdsController.ShowRewadVideo(reviveFunc);
    }

    public override void SaveRestorePurchase (int index, Action saveDone)
    {
        PurchaseNonConsume purchaseNonConsume = new PurchaseNonConsume(index);
        purchaseNonConsume.Buy(saveDone);
    }

    public override void RestorePurchase ()
    {
        IAPurchase.Instance.RestorePurchases();
    }

    public override void CallEventGame(EventGameService eventName)
    {
        // The enum member's name is the event key, so renaming a member changes which listeners
        // fire.
        EventManager.TriggerEvent(eventName.ToString());
    }
}
