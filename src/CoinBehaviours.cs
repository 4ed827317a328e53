/*
 * Turns particle hits into flying coins. Each collision callback spawns one CoinFly from the pool
 * at the first contact point and passes it the coin amount and GUI target set on this emitter.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CoinBehaviours : MonoBehaviour
{
    public GameObject prefabCoin;
    public TypeGUI typeGUI;

    private ParticleSystem particleSys;
    private List<ParticleCollisionEvent> collisionEvents;
    private int coinNumber;

    private void OnEnable()
    {
        particleSys = GetComponent<ParticleSystem>();
        collisionEvents = new List<ParticleCollisionEvent>();
    }

    public void InitialCoin(int coinNumber)
    {
        this.coinNumber = coinNumber;
    }

    void OnParticleCollision(GameObject other)
    {
        // The reused list is refilled with this call's events; only the first is used, however
        // many there are.
        int numCollisionEvents = particleSys.GetCollisionEvents(other, collisionEvents);

        if (numCollisionEvents > 0)
        {
            CoinFly coinFly = SmartPool.Spawn(prefabCoin, collisionEvents[0].intersection, prefabCoin.transform.rotation).GetComponent<CoinFly>() ;
            coinFly.Initial(coinNumber, typeGUI);
        }
    }
}
