using UnityEngine;

public interface ITakeDamageMonster
{
    void GetHurt(int damage, Vector3 position, TypeDamagePlayer typeDamage);
}
