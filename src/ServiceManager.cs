using System;
using UnityEngine;

namespace Dralaza.NativePlugin
{
    /// <summary>
    /// The platform services that ServiceManagerExtension reaches. The last one to wake is Instance.
    /// </summary>
    public abstract class ServiceManager : MonoBehaviour
    {
        private static ServiceManager s_instance;
        public static ServiceManager Instance
        {
            get
            {
                return s_instance;
            }
        }

        private void Awake()
        {
            s_instance = this;
        }

        public abstract bool CheckAdsVideoReally();

        public abstract void EndGame();

        public abstract void PostAnalysis(DataAnalysis data);

        public abstract void PostDataLeaderboard(RecordingData recordingData);

        public abstract void Rate();

        public abstract void ShowLeaderboard();

        public abstract void ConnectFacebook();

        public abstract void PurchaseCoin(int index, Action buySucceed);

        public abstract CoinIap GetIAPDataFromService(int index);

        public abstract void ShowRewardAds(Action reviveFunc);

        public abstract void SaveRestorePurchase(int index, Action saveDone);

        public abstract void RestorePurchase();

        public abstract void CallEventGame(EventGameService eventName);
    }
}
