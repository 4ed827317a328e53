using UnityEngine;

/// <summary>
/// A monster that explosions hurt. Its animator's rotate state starts its attack.
/// </summary>
public class RotateMonster : MonoBehaviour, ITakeDamageMonster
{
    public int health = 10;

    public void GetHurt(int damage, Vector3 position, TypeDamagePlayer typeDamage)
    {
        health -= damage;
        if (health <= 0)
        {
            SmartPool.Despawn(gameObject);
        }
    }

    public void CallStartAttack()
    {
        GetComponent<Animator>().SetTrigger("attack");
    }
}
