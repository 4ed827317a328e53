public enum TypeReward
{
    Coin,
    Gem,
    FullHealth,
    FullStamina,
    SupportRocket
}
