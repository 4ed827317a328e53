/// <summary>
/// The GUI counters that rewards fly to, one for each TypeReward.
/// </summary>
public enum TypeGUI
{
    Coin,
    Gem,
    FullHealth,
    FullStamina,
    SupportRocket
}
