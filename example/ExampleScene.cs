using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Does Unity's part for the game's scripts: builds one scene from them and steps its frames,
/// printing each event posted and each sound played.
/// </summary>
public class ExampleScene
{
    public readonly GameObject pumpkinPrefab;
    public readonly GameObject ground = new GameObject("Ground");
    public readonly SoundController soundController;
    public readonly List<string> posted = new List<string>();
    private readonly HashSet<AudioSource> played = new HashSet<AudioSource>();

    public ExampleScene()
    {
        new GameObject("Main Camera").AddComponent<Camera>();
        Add<GameManager>("GameManager");
        Add<CharacterManagers>("CharacterManagers").CharacterSelected.config.nameCharacter = "Archer";
        Add<AnalysisCollection>("AnalysisCollection");
        Add<ServiceUltimate>("ServiceUltimate");

        soundController = Add<SoundController>("SoundController");
        soundController.soundBackgroundContainer = Add<AudioSource>("Background", soundController.transform).transform;
        soundController.soundEffectContainer = new GameObject("Effects").transform;
        soundController.soundEffectContainer.SetParent(soundController.transform);
        GameplaySound sounds = Add<AudioManager>("AudioManager").GameplaySound;
        sounds.soundCoinHitUI = Add<AudioSource>("CoinHitUI", soundController.soundEffectContainer);
        sounds.soundItemHitUI = Add<AudioSource>("ItemHitUI", soundController.soundEffectContainer);
        sounds.soundClickItem = Add<AudioSource>("ClickItem", soundController.soundEffectContainer);

        GameObject hitEffect = Add<AutoDeactive>("HitEffect", prefab: true).gameObject;
        RewardPlayerController rewards = Add<RewardPlayerController>("RewardPlayerController");
        rewards.rewardPrefabs = new GameObject[5];
        rewards.rewardAmounts = new[] { 10, 1, 1, 1, 1 };
        for (int i = 0; i < rewards.rewardPrefabs.Length; i++)
        {
            TypeGUI typeGUI = (TypeGUI)i;
            EventID eventID = (EventID)i;
            ConvertCanvasToWorldSpace counter = Add<ConvertCanvasToWorldSpace>("GUI " + typeGUI);
            counter.typeGui = typeGUI;
            counter.transform.position = new Vector3(100f + 150f * i, 1000f);
            CoinFly coin = Add<CoinFly>("CoinFly " + eventID, prefab: true);
            coin.eventID = eventID;
            coin.hitEffect = hitEffect;
            CoinBehaviours reward = Add<ParticleSystem>("Reward " + (TypeReward)i, prefab: true).gameObject.AddComponent<CoinBehaviours>();
            reward.prefabCoin = coin.gameObject;
            reward.typeGUI = typeGUI;
            rewards.rewardPrefabs[i] = reward.gameObject;
            EventDispatcher.RegisterListener(eventID, amount =>
            {
                posted.Add(eventID + " " + amount);
                Console.WriteLine($"{eventID} {amount}: the reward reached its {typeGUI} counter at {counter.WorldPosition}");
            });
        }

        Pumpkin pumpkin = Add<Animator>("Pumpkin", prefab: true).gameObject.AddComponent<Pumpkin>();
        pumpkin.effectFly = pumpkin.gameObject.AddComponent<ParticleSystem>();
        pumpkin.effectPickUpCoin = Add<AutoDeactive>("PickUpCoin", prefab: true).gameObject;
        pumpkin.effectPickUpGem = Add<AutoDeactive>("PickUpGem", prefab: true).gameObject;
        pumpkin.coinColor = new Color(1f, 0.8f, 0f);
        pumpkin.gemColor = new Color(0f, 0.6f, 1f);
        pumpkin.healthColor = new Color(1f, 0f, 0f);
        pumpkin.stamimaColor = new Color(0f, 1f, 0f);
        pumpkin.supportRocketColor = new Color(1f, 0.5f, 0f);
        pumpkinPrefab = pumpkin.gameObject;
    }

    public static T Add<T>(string name, Transform parent = null, bool prefab = false) where T : Component, new()
    {
        GameObject gameObject = new GameObject(name);
        gameObject.SetActive(!prefab);
        gameObject.transform.SetParent(parent);
        return gameObject.AddComponent<T>();
    }

    public void Step(float deltaTime)
    {
        EngineLoop.Step(deltaTime);
        foreach (AudioSource source in soundController.soundEffectContainer.GetComponentsInChildren<AudioSource>())
        {
            if (source.isPlaying && played.Add(source))
            {
                Console.WriteLine("Sound played: " + source.gameObject.name);
            }
        }
    }

    /// <summary>
    /// The host's physics: each active reward's particles hit the ground below it.
    /// </summary>
    public void HitGround()
    {
        foreach (CoinBehaviours reward in GameObject.FindObjectsOfType<CoinBehaviours>())
        {
            reward.GetComponent<ParticleSystem>().AddCollisionEvent(ground, new Vector3(reward.transform.position.x, -3f));
            reward.gameObject.SendMessage("OnParticleCollision", ground);
        }
    }

    public static void Main(string[] args)
    {
        TypeReward typeReward = args.Length > 0 ? Enum.Parse<TypeReward>(args[0]) : TypeReward.Coin;
        ExampleScene scene = new ExampleScene();
        Pumpkin pumpkin = SmartPool.Spawn(scene.pumpkinPrefab, new Vector3(0f, 0f), Quaternion.identity).GetComponent<Pumpkin>();
        pumpkin.Initial(typeReward);
        for (int frame = 0; frame < 100; frame++)
        {
            scene.Step(0.02f);
        }
        Console.WriteLine($"{typeReward} pumpkin tapped at {pumpkin.transform.position}");
        pumpkin.gameObject.SendMessage("OnMouseDown");
        scene.HitGround();
        for (int frame = 0; frame < 1000 && scene.posted.Count == 0; frame++)
        {
            scene.Step(0.02f);
        }
    }
}
