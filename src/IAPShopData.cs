/*
 * A ScriptableObject type with no fields; its Start and Update are empty.
 */
using UnityEngine;

public class IAPShopData : ScriptableObject
{
    void Start()
    {
    }

    void Update()
    {

    }
}
