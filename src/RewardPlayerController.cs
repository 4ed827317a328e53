using UnityEngine;

/// <summary>
/// Grants a tapped pumpkin's reward: the reward's particles drop its coins where the pumpkin was.
/// </summary>
public class RewardPlayerController : MonoBehaviour
{
    [Header("One for each TypeReward, in its order")]
    public GameObject[] rewardPrefabs;
    public int[] rewardAmounts;

    public void ActiveRewardKillPumpkin(TypeReward typeReward, Vector3 position)
    {
        GameObject reward = SmartPool.Spawn(rewardPrefabs[(int)typeReward], position, Quaternion.identity);
        reward.GetComponent<CoinBehaviours>().InitialCoin(rewardAmounts[(int)typeReward]);
    }
}
