/// <summary>
/// Exposes a user's identifier and color as read-only strings.
/// </summary>
public interface IUser
{
    string IDENTIFIER { get; }
    string Color { get; }
}
