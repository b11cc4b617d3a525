/// <summary>
/// Marks a fielder; nothing calls through it.
/// </summary>
public interface IFielder
{
}
