/// <summary>
/// Payload of GameManager's UnityEvent.
/// </summary>
public class EventData
{
}
