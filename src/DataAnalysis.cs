/// <summary>
/// One analytics record: the selected character, the action's key and its total.
/// </summary>
public class DataAnalysis
{
    public string catetory;
    public string action;
    public int value;
}
