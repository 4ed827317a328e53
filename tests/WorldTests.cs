using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class WorldTests
{
    public WorldTests()
    {
        EngineLoop.Clear();
    }

    private static Collider2D Target<T>(int layer) where T : Component, new()
    {
        // The component and the collider share one game object, so GetComponent on the returned
        // collider finds T.
        T target = ExampleScene.Add<T>("Target");
        target.gameObject.layer = layer;
        return target.gameObject.AddComponent<Collider2D>();
    }

    [Fact]
    public void ExplosionHurtsOnlyMonstersOnItsLayerAndReturnsToPool()
    {
        RotateMonster monster = Target<RotateMonster>(8).GetComponent<RotateMonster>();
        RotateMonster otherLayer = Target<RotateMonster>(9).GetComponent<RotateMonster>();
        ExplosionBox prefab = ExampleScene.Add<ExplosionBox>("ExplosionBox", prefab: true);
        // 1 << 8 is 256, the mask for layer 8 alone, so the monster on layer 9 is never hurt.
        prefab.layerInteract = new LayerMask { value = 1 << 8 };
        ExplosionBox box = SmartPool.Spawn(prefab.gameObject, new Vector3(0f, 0f), Quaternion.identity).GetComponent<ExplosionBox>();
        box.Damage = 4;
        box.gameObject.SendMessage("OnTriggerEnter2D", otherLayer.GetComponent<Collider2D>());
        // This target is on layer 8 but has no RotateMonster, so the explosion must skip it
        // without error.
        box.gameObject.SendMessage("OnTriggerEnter2D", Target<AudioSource>(8));
        box.gameObject.SendMessage("OnTriggerEnter2D", monster.GetComponent<Collider2D>());
        // The monster takes 4 and drops from 10 to 6, so it is still alive, and the layer-9
        // monster keeps all 10.
        Assert.True(monster.health == 6 && monster.gameObject.activeSelf && otherLayer.health == 10);

        // Another 6 brings its health from 6 to 0, which deactivates it.
        box.Damage = 6;
        box.gameObject.SendMessage("OnTriggerEnter2D", monster.GetComponent<Collider2D>());
        Assert.False(monster.gameObject.activeSelf);

        // The box must still be active after 0.9 s and back in the pool once 1.0 s has passed.
        EngineLoop.Step(0.9f);
        Assert.True(box.gameObject.activeSelf);
        EngineLoop.Step(0.1f);
        Assert.False(box.gameObject.activeSelf);
    }

    [Fact]
    public void UnloadZombieAssetDestroysEveryListedEnemyPool()
    {
        GameObject walker = ExampleScene.Add<RotateMonster>("Walker", prefab: true).gameObject;
        GameObject runner = ExampleScene.Add<RotateMonster>("Runner", prefab: true).gameObject;
        GameObject boss = ExampleScene.Add<RotateMonster>("Boss", prefab: true).gameObject;
        MapConfig map = ScriptableObject.CreateInstance<MapConfig>();
        // Walker appears in both turns and runner in the second. Boss is listed only in
        // bossPrefabs.
        map.turnConfigs = new() { new(new() { new(walker, 5) }, 2f, 0.1f, 0.2f), new(new() { new(walker, 3), new(runner, 8) }, 1f, 0.3f, 0.4f) };
        map.bossPrefabs = new() { boss };
        GameObject[] spawned = Array.ConvertAll(new[] { walker, walker, runner, boss }, p => SmartPool.Spawn(p, new Vector3(0f, 0f), Quaternion.identity));

        map.UnloadZombieAsset();
        // The bool conversion is false for a destroyed object. Pooled walkers and the runner must
        // be destroyed while the boss survives.
        Assert.Equal(new[] { false, false, false, true }, Array.ConvertAll(spawned, enemy => (bool)enemy));
    }

    [Fact]
    public void StateBehavioursActOnTheirAnimator()
    {
        Animator animator = ExampleScene.Add<Animator>("Monster");
        animator.gameObject.AddComponent<RotateMonster>();
        AnimatorStateInfo state = new AnimatorStateInfo();

        RandomSubStateManchine random = ScriptableObject.CreateInstance<RandomSubStateManchine>();
        random.numberAnimationRandom = 3;
        HashSet<int> picked = new HashSet<int>();
        // With 3 choices over 60 entries, the chance that any one value never appears is about 3 ×
        // (2/3)^60, roughly 1e-10.
        for (int i = 0; i < 60; i++)
        {
            random.OnStateMachineEnter(animator, 0);
            picked.Add(animator.GetInteger(random.animParam.ToString()));
        }
        Assert.Equal(new HashSet<int> { 0, 1, 2 }, picked);

        // Leaving the attack state must reset the speed from 2.5 to 1.
        animator.speed = 2.5f;
        ScriptableObject.CreateInstance<SMBChracterAttack>().OnStateExit(animator, state, 0);
        Assert.Equal(1f, animator.speed);

        ScriptableObject.CreateInstance<SMBMonsterRotate>().OnStateEnter(animator, state, 0);
        Assert.True(animator.GetBool("attack"));

        // The panel starts inactive, so passing shows that leaving the state sets it active.
        SMBUIDeactive ui = ScriptableObject.CreateInstance<SMBUIDeactive>();
        ui.uiObjDeactive = new GameObject("Panel");
        ui.uiObjDeactive.SetActive(false);
        ui.OnStateExit(animator, state, 0);
        Assert.True(ui.uiObjDeactive.activeSelf);

        // Leaving this state must deactivate the animator's own game object.
        ScriptableObject.CreateInstance<SMBDeactive>().OnStateExit(animator, state, 0);
        Assert.False(animator.gameObject.activeSelf);
    }
}
