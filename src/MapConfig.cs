/*
 * An asset holding one map's enemy spawn turns and boss prefabs. Each TurnConfig lists enemy
 * prefabs with priorities, plus spawn timing and two probabilities. UnloadZombieAsset walks every
 * turn and destroys the SmartPool pool of each enemy prefab.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable, CreateAssetMenu(fileName = "MapConfig", menuName = "Map/mapConfig", order = 1)]
public class MapConfig : ScriptableObject
{

    public List<TurnConfig> turnConfigs = null;

    public List<GameObject> bossPrefabs = null;

    [Serializable]
    public struct EnemyElement
    {
        public GameObject prefabEnemy;
        /// <summary>
        /// The attribute limits the Inspector slider to 0–10; the constructor accepts any value.
        /// </summary>
        [Range(0, 10)]
        public int priority;
        public EnemyElement (GameObject _prefab, int _priority)
        {
            prefabEnemy = _prefab;
            priority = _priority;
        }
    }

    [Serializable]
    public struct TurnConfig
    {
        public List<EnemyElement> zombieList;
        public float timeSpawn;
        public float probabilitySpawnOnAir;
        public float probabilityBoostZombie;
        public TurnConfig(List<EnemyElement> _list, float _timeSpawn, float probabilitySpawnOnAir, float probabilityBoostZombie)
        {
            zombieList = _list;
            timeSpawn = _timeSpawn;
            this.probabilitySpawnOnAir = probabilitySpawnOnAir;
            this.probabilityBoostZombie = probabilityBoostZombie;
        }
    }

    public void UnloadZombieAsset()
    {
        // A prefab listed in several turns has DestroyPool called once per listing; boss prefabs
        // are not touched.
        for (int i = 0; i < turnConfigs.Count; i++)
        {
            for (int j = 0; j < turnConfigs[i].zombieList.Count; j++)
            {
                SmartPool.DestroyPool(turnConfigs[i].zombieList[j].prefabEnemy);
            }
        }
    }
}
