/*
 * Covers the service-facing helpers: summing and posting analytics, adding purchased gems, the
 * static ServiceManagerExtension calls, and applying saved sound settings. The calls into the
 * service plugin are observed through the lines they write to the console. Logged captures those
 * lines and marks a rewarded ad as ready only while the calls run, then restores both. Tests that
 * need the service manager build an ExampleScene first. The guarded-call test builds none, so
 * every call there must fall through without effect.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ultimate;
using UnityEngine;
using Xunit;
using static ServiceManagerExtension;

public class ServiceTests
{
    /// <summary>
    /// Records each DataAnalysis in place of sending it, so the test can read the category, action
    /// and value that were posted.
    /// </summary>
    private class RecordingService : ServiceUltimate
    {
        public readonly List<DataAnalysis> posted = new List<DataAnalysis>();

        public override void PostAnalysis(DataAnalysis data)
        {
            posted.Add(data);
        }
    }

    public ServiceTests()
    {
        EngineLoop.Clear();
    }

    /// <summary>
    /// The finally block restores Console.Out and clears isReadyReward even when an assertion
    /// inside calls throws. Without it, later tests would write into this StringWriter or see an ad
    /// as ready. Empty lines are dropped from the result.
    /// </summary>
    private static string[] Logged(Action calls)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        AdsController.isReadyReward = true;
        try
        {
            calls();
        }
        finally
        {
            AdsController.isReadyReward = false;
            Console.SetOut(console);
        }
        return log.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
    }

    [Fact]
    public void AnalyticsPostsEachKeysTotalTaggedWithTheCharacter()
    {
        new ExampleScene();
        AnalysisCollection first = AnalysisCollection.Instance;
        // A second AnalysisCollection must destroy its own object, which then converts to false,
        // and must leave the first one as Instance.
        Assert.False(ExampleScene.Add<AnalysisCollection>("Duplicate").gameObject);
        Assert.Same(first, AnalysisCollection.Instance);
        RecordingService service = ExampleScene.Add<RecordingService>("RecordingService");
        AnalysisCollectionExtension.RegistData(TypeReward.Gem, 2);
        AnalysisCollectionExtension.RegistData("Kill", 3);
        AnalysisCollectionExtension.RegistData(TypeReward.Gem, 4);
        AnalysisCollectionExtension.PostAnalysis();
        // Gem is registered twice, 2 + 4 = 6, and Kill once with 3. Each key is posted once with
        // its total, and the category is the character, Archer.
        Assert.Equal(new[] { "Archer Gem 6", "Archer Kill 3" }, service.posted.Select(d => $"{d.catetory} {d.action} {d.value}"));
    }

    [Fact]
    public void PurchaseGemAddsToTheCurrentGem()
    {
        ExampleScene.Add<GameManager>("GameManager");
        IAPShopExtension.PurchaseGem(5);
        IAPShopExtension.PurchaseGem(-2);
        // From a fresh GameManager, 5 and then -2 give 3, so a negative amount subtracts.
        Assert.Equal(3, GameManager.Instance.CurrentGem);
    }

    [Fact]
    public void ServiceCallsReachTheUltimatePlugin()
    {
        new ExampleScene();
        // This runs outside Logged, where isReadyReward is false, so no ad is reported as ready.
        Assert.False(CheckAdsVideoReally());
        PurchaseConsume.Products.Add((150.7f, "$0.99"));
        int rewarded = 0;
        int bought = 0;
        CoinIap product = null;
        string[] log = Logged(() =>
        {
            Assert.True(CheckAdsVideoReally());
            ShowRewardAds(() => rewarded++);
            PostDataLeaderboard(new RecordingData { exp = 120, numberKill = 7 });
            ShowLeaderBoard();
            Rate();
            ConnectFacebook();
            PurchaseCoin(0, () => bought++);
            product = GetIAPDataFromService(0);
            SaveRestorePurchase(1, () => bought++);
            RestorePurchase();
            CallEventGameService(EventGameService.EndGame);
        });
        // The leaderboard data is split: exp goes to board 0 and numberKill to board 1. Both
        // purchases come back unpaid, so neither callback runs.
        Assert.Equal(new[]
        {
            "Ads: rewarded video shown", "Leaderboard 0: score 120 reported", "Leaderboard 1: score 7 reported",
            "Leaderboards shown", "Link 0 opened", "Facebook: link shared", "Purchase 0: unpaid", "Purchase 1: unpaid",
            "Restore: nothing to restore", "Event EndGame raised",
        }, log);
        Assert.Equal(1, rewarded);
        Assert.Equal(0, bought);
        // The price of 150.7 becomes 150 coins, so the fraction is dropped.
        Assert.Equal((150, "$0.99"), (product.coin, product.price));
    }

    [Fact]
    public void WithoutServiceManagerGuardedCallsDoNothing()
    {
        // No ExampleScene is built, so there is no service manager. Even with a rewarded ad marked
        // ready, the calls must log nothing and run no callback.
        int rewarded = 0;
        string[] log = Logged(() =>
        {
            Assert.False(CheckAdsVideoReally());
            ShowRewardAds(() => rewarded++);
            PostDataLeaderboard(new RecordingData());
            ShowLeaderBoard();
            Rate();
            ConnectFacebook();
            PurchaseCoin(0, () => rewarded++);
            CallEventGameService(EventGameService.EndGame);
        });
        Assert.Empty(log);
        Assert.Equal(0, rewarded);
    }

    [Theory]
    [InlineData("SoundBackground", true, false)]
    [InlineData("SoundEffect", false, true)]
    public void SoundControllerAppliesTheSavedSettingsToActiveSources(string savedOff, bool backgroundMuted, bool effectsMuted)
    {
        // The setting is saved as 0 for one key before the scene is built, so the controller reads
        // it at startup.
        PlayerPrefs.SetInt(savedOff, 0);
        ExampleScene scene = new ExampleScene();
        GameplaySound sounds = AudioManager.Instance.GameplaySound;
        // The coin sound is set to the opposite of the expected mute, so passing proves the
        // controller changed it. The inactive click sound must be left unmuted.
        sounds.soundCoinHitUI.mute = !effectsMuted;
        sounds.soundClickItem.gameObject.SetActive(false);
        scene.Step(0.02f);
        Assert.Equal(backgroundMuted, scene.soundController.soundBackgroundContainer.GetComponent<AudioSource>().mute);
        Assert.Equal(effectsMuted, sounds.soundCoinHitUI.mute);
        Assert.False(sounds.soundClickItem.mute);
    }
}
