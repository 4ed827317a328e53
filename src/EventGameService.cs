/// <summary>
/// Game events for the platform service, raised under the member's name.
/// </summary>
public enum EventGameService
{
    EndGame
}
