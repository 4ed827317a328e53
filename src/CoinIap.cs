/// <summary>
/// A coin product of the store: how many coins it gives and its price.
/// </summary>
public class CoinIap
{
    public int coin;
    public string price;

    public CoinIap(int coin, string price)
    {
        this.coin = coin;
        this.price = price;
    }
}
