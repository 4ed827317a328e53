/// <summary>
/// What a reward posts on reaching its counter, one for each TypeReward.
/// </summary>
public enum EventID
{
    COIN_ADD,
    GEM_ADD,
    FULL_HEALTH,
    FULL_STAMINA,
    SUPPORT_ROCKET
}
