/// <summary>
/// Marks what the player taps; nothing calls through it.
/// </summary>
public interface iTapable
{
}
