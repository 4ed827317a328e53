/// <summary>
/// A run's scores for the leaderboards.
/// </summary>
public class RecordingData
{
    public int exp;
    public int numberKill;
}
