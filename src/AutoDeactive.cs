/*
 * Returns its GameObject to SmartPool timeAlive seconds after each enable, 0.2 by default.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AutoDeactive : MonoBehaviour
{
    public float timeAlive = 0.2f;

    private void OnEnable()
    {
        StartCoroutine(DeactiveByTime(timeAlive));
    }

    IEnumerator DeactiveByTime(float time)
    {
        yield return new WaitForSeconds(timeAlive);
        SmartPool.Despawn(this.gameObject);
    }
}
