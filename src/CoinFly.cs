/*
 * Moves a pooled coin or item toward the world position of the on-screen GUI element matching its
 * TypeGUI. It then posts eventID with the carried value, plays a hit sound, spawns hitEffect at
 * the target and returns itself to the pool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoinFly : MonoBehaviour
{
    public float speed = 10f;

    public GameObject hitEffect;
    public EventID eventID;

    private int bonusValue;

    private TypeGUI targetGUI;

    private Vector3 targetPosition;

    public void Initial(int coinNumber, TypeGUI typeGUI)
    {
        bonusValue = coinNumber;

        ConvertCanvasToWorldSpace[] arrConvert = GameObject.FindObjectsOfType<ConvertCanvasToWorldSpace>();

        // If no ConvertCanvasToWorldSpace matches, targetPosition keeps the value from this
        // object's previous use.
        for (int i = 0; i < arrConvert.Length; i++)
        {
            if (arrConvert[i].typeGui == typeGUI)
            {
                targetPosition = arrConvert[i].WorldPosition;
                break;
            }
        }

        StartCoroutine(CoroutineMoveProcess());

    }

    IEnumerator CoroutineMoveProcess()
    {
        // Stops once the squared distance is at most 0.2, about 0.45 units away.
        while (Vector3.SqrMagnitude(targetPosition - transform.position) > 0.2f)
        {
            transform.position = Vector3.MoveTowards(transform.position, targetPosition, Time.deltaTime * speed);
            yield return null;
        }

        this.PostEvent(eventID, bonusValue);
        if (eventID == EventID.COIN_ADD)
        {
            AudioManager.Instance.GameplaySound.PlaySoundCoinHitUI();
        }
        else
        {
            AudioManager.Instance.GameplaySound.PlaySoundItemHitUI();
        }
        SmartPool.Spawn(hitEffect, targetPosition, Quaternion.identity);
        SmartPool.Despawn(this.gameObject);
    }
}
