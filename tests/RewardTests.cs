using System;
using UnityEngine;
using Xunit;
using static UnityEngine.Object;

// The stand-in's scene is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RewardTests
{
    /// <summary>
    /// Both fields are set once per test, because xUnit builds a new RewardTests for every test
    /// method.
    /// </summary>
    private readonly ExampleScene scene;
    private readonly GameplaySound sounds;

    /// <summary>
    /// Clear must come before the new scene. Otherwise objects left in the static loop by an
    /// earlier test would still be found by FindObjectOfType and FindObjectsOfType here.
    /// </summary>
    public RewardTests()
    {
        EngineLoop.Clear();
        scene = new ExampleScene();
        sounds = AudioManager.Instance.GameplaySound;
    }

    /// <summary>
    /// Runs about seconds / 0.02 frames, with the 0.5 absorbing float error in the division. For
    /// example, Run(0.4f) steps 20 times and Run(0.04f) steps twice. The until check runs before
    /// every frame, so a true result stops the loop early. A null until never stops it, because
    /// null?.Invoke() is null, which is not equal to true.
    /// </summary>
    private void Run(float seconds, Func<bool> until = null)
    {
        for (int frame = 0; frame < seconds / 0.02f - 0.5f && until?.Invoke() != true; frame++)
        {
            scene.Step(0.02f);
        }
    }

    private Pumpkin SpawnPumpkin(TypeReward typeReward)
    {
        // The origin passed to Spawn is not where the pumpkin ends up. The tap test checks that it
        // begins above maxHeight and more than 7 units to one side.
        Pumpkin pumpkin = SmartPool.Spawn(scene.pumpkinPrefab, new Vector3(0f, 0f), Quaternion.identity).GetComponent<Pumpkin>();
        pumpkin.Initial(typeReward);
        return pumpkin;
    }

    [Fact]
    public void AutoDeactiveDespawnsTimeAliveAfterEachEnable()
    {
        AutoDeactive prefab = ExampleScene.Add<AutoDeactive>("Effect", prefab: true);
        prefab.timeAlive = 0.5f;
        // Two rounds check that the 0.5-second life is counted again from each spawn and is not
        // carried over. After 20 frames (0.4 s) the effect is still active; after 30 frames (0.6
        // s) it has been deactivated.
        for (int spawn = 0; spawn < 2; spawn++)
        {
            GameObject effect = SmartPool.Spawn(prefab.gameObject, new Vector3(0f, 0f), Quaternion.identity);
            Run(0.4f);
            Assert.True(effect.activeSelf);
            Run(0.2f);
            Assert.False(effect.activeSelf);
        }
    }

    [Fact]
    public void CoinFliesFromTheFirstCollisionToItsCounterAndPostsItsAmount()
    {
        FindObjectOfType<RewardPlayerController>().ActiveRewardKillPumpkin(TypeReward.Coin, new Vector3(0f, 0f));
        CoinBehaviours reward = FindObjectOfType<CoinBehaviours>();
        reward.InitialCoin(7);
        // A collision message with no queued collision events must not start a CoinFly.
        reward.gameObject.SendMessage("OnParticleCollision", scene.ground);
        Assert.Empty(FindObjectsOfType<CoinFly>());
        reward.GetComponent<ParticleSystem>().AddCollisionEvent(scene.ground, new Vector3(5f, -3f));
        reward.GetComponent<ParticleSystem>().AddCollisionEvent(scene.ground, new Vector3(-5f, -3f));
        // With two events queued, the flying coin starts at the first one, x = 5, not at x = -5.
        reward.gameObject.SendMessage("OnParticleCollision", scene.ground);
        CoinFly coin = FindObjectOfType<CoinFly>();
        Assert.True(coin.transform.position.x > 4f);

        // The amount is not posted within the first 0.5 s. The next run waits up to 2 more seconds
        // for the coin to reach its counter.
        Run(0.5f);
        Assert.Empty(scene.posted);
        Run(2f, () => scene.posted.Count > 0);
        // The 7 comes from InitialCoin(7). The arrival effect must sit exactly at the Coin
        // counter's world position.
        Assert.Equal(new[] { "COIN_ADD 7" }, scene.posted);
        Assert.True(sounds.soundCoinHitUI.isPlaying);
        Assert.False(coin.gameObject.activeSelf);
        ConvertCanvasToWorldSpace counter = Array.Find(FindObjectsOfType<ConvertCanvasToWorldSpace>(), c => c.typeGui == TypeGUI.Coin);
        Assert.Equal(counter.WorldPosition, FindObjectOfType<AutoDeactive>().transform.position);
    }

    [Fact]
    public void ItemRewardPlaysTheItemSoundNotTheCoinSound()
    {
        FindObjectOfType<RewardPlayerController>().ActiveRewardKillPumpkin(TypeReward.Gem, new Vector3(0f, 0f));
        scene.HitGround();
        Run(2f);
        // A gem reward posts 1 here without any InitialCoin call, and only the item hit sound
        // plays.
        Assert.Equal(new[] { "GEM_ADD 1" }, scene.posted);
        Assert.True(sounds.soundItemHitUI.isPlaying);
        Assert.False(sounds.soundCoinHitUI.isPlaying);
    }

    [Fact]
    public void TappedPumpkinStopsGrantsItsRewardAndReturnsToPool()
    {
        Pumpkin pumpkin = SpawnPumpkin(TypeReward.Coin);
        Vector3 start = pumpkin.transform.position;
        Assert.True(start.y > pumpkin.maxHeight && Mathf.Abs(start.x) > 7f);
        Run(0.5f);
        Assert.NotEqual(start, pumpkin.transform.position);

        pumpkin.gameObject.SendMessage("OnMouseDown");
        Vector3 tapped = pumpkin.transform.position;
        Animator animator = pumpkin.GetComponent<Animator>();
        // A tap must set disappear, reset the animator speed to 1 and stop the flight effect.
        Assert.True(animator.GetBool("disappear") && animator.speed == 1f && !pumpkin.effectFly.isPlaying);
        Assert.True(sounds.soundClickItem.isPlaying);
        Assert.Equal("PickUpCoin", FindObjectOfType<AutoDeactive>().gameObject.name);

        scene.HitGround();
        Run(2.9f);
        // A coin pumpkin's reward posts 10 here. During these 2.9 s the pumpkin stays where it was
        // tapped and is still active. By 3.1 s it has gone back to the pool.
        Assert.Equal(new[] { "COIN_ADD 10" }, scene.posted);
        Assert.Equal(tapped, pumpkin.transform.position);
        Assert.True(pumpkin.gameObject.activeSelf);
        Run(0.2f);
        Assert.False(pumpkin.gameObject.activeSelf);
    }

    [Fact]
    public void TapIsIgnoredWhileThePlayerIsDeadAndAfterTheFirst()
    {
        Pumpkin pumpkin = SpawnPumpkin(TypeReward.Gem);
        // While the player is dead, a tap spawns no reward.
        GameManager.Instance.isPlayerDie = true;
        pumpkin.gameObject.SendMessage("OnMouseDown");
        Assert.Empty(FindObjectsOfType<CoinBehaviours>());

        GameManager.Instance.isPlayerDie = false;
        pumpkin.gameObject.SendMessage("OnMouseDown");
        // The second tap must not grant a second reward or a second PickUpGem effect.
        pumpkin.gameObject.SendMessage("OnMouseDown");
        Assert.Single(FindObjectsOfType<CoinBehaviours>());
        Assert.Single(FindObjectsOfType<AutoDeactive>(), effect => effect.gameObject.name == "PickUpGem");
    }

    [Fact]
    public void PumpkinThatReachesTheFarSideGlidesOutAndIsDeactivated()
    {
        Pumpkin pumpkin = SpawnPumpkin(TypeReward.FullHealth);
        float startX = pumpkin.transform.position.x;
        // This can take up to 100 s (5000 frames) and stops as soon as the pumpkin deactivates. It
        // must end on the side opposite its start and grant nothing.
        Run(100f, () => !pumpkin.gameObject.activeSelf);
        Assert.False(pumpkin.gameObject.activeSelf);
        Assert.Equal(-Math.Sign(startX), Math.Sign(pumpkin.transform.position.x));
        Assert.Empty(FindObjectsOfType<CoinBehaviours>());
    }

    [Theory]
    [InlineData(TypeReward.Coin, 2f, 3f)]
    [InlineData(TypeReward.Gem, 3f, 4f)]
    [InlineData(TypeReward.FullHealth, 1f, 1f)]
    [InlineData(TypeReward.FullStamina, 1f, 1f)]
    [InlineData(TypeReward.SupportRocket, 1f, 1f)]
    public void EachRewardHasItsSpeedRangeAndColour(TypeReward typeReward, float minSpeedX, float maxSpeedX)
    {
        Pumpkin prefab = scene.pumpkinPrefab.GetComponent<Pumpkin>();
        // The X and Y speeds are pinned on the prefab before spawning, so any animator speed
        // outside 1 must come from the reward type's own range.
        prefab.minSpeedX = prefab.maxSpeedX = 1f;
        prefab.minSpeedY = prefab.maxSpeedY = 100f;
        Pumpkin pumpkin = SpawnPumpkin(typeReward);
        // The array is indexed by (int)typeReward, so the order here must follow the enum order
        // Coin, Gem, FullHealth, FullStamina, SupportRocket.
        Color[] colours = { prefab.coinColor, prefab.gemColor, prefab.healthColor, prefab.stamimaColor, prefab.supportRocketColor };
        Assert.Equal(colours[(int)typeReward], pumpkin.effectFly.startColor);

        // The first leg's Y target is reached at once; the next leg takes the type's X speed.
        Run(0.04f);
        Assert.InRange(pumpkin.GetComponent<Animator>().speed, minSpeedX, maxSpeedX);
    }
}
