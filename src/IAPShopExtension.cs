/*
 * Credits purchased gems by adding them to GameManager's CurrentGem.
 */
using UnityEngine;

public static class IAPShopExtension
{
    public static void PurchaseGem(int gem)
    {
        GameManager.Instance.CurrentGem += gem;
    }
}
