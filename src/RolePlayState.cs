/// <summary>
/// Role-play states numbered 0 to 2, with Normal first and as the default.
/// </summary>
public enum RolePlayState
{
    Normal = 0,

    Save,

    Kill,
}
