/*
 * A pooled damage area that despawns timeLife seconds after each enable and hurts each monster
 * that enters its trigger on an allowed layer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ExplosionBox : MonoBehaviour
{
    [Header("Component Field")]
    public LayerMask layerInteract;
    public float timeLife = 1;

    private int damage;

    /// <summary>
    /// Write-only; set it after spawning, since a pooled box keeps its last value.
    /// </summary>
    public int Damage
    {
        set
        {
            damage = value;
        }
    }

    private void OnEnable()
    {
        StartCoroutine(ReturnPool(timeLife));
    }

    IEnumerator ReturnPool(float wait)
    {
        yield return new WaitForSeconds(wait);
        SmartPool.Despawn(this.gameObject);
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        // Layer bit test: an object on layer 8 gives 1 << 8 = 256, which passes only if bit 8 is
        // set in layerInteract.
        if ((1 << coll.gameObject.layer & layerInteract.value) > 0 && coll.gameObject.GetComponent<ITakeDamageMonster>() != null)
        {
            coll.gameObject.GetComponent<ITakeDamageMonster>().GetHurt(damage, this.transform.position, TypeDamagePlayer.Normal);
        }
    }
}
