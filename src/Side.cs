/// <summary>
/// Sides numbered 1 and 2, with None as 0 and the default.
/// </summary>
public enum Side
{
    None = 0,

    Offensive = 1,

    Defensive = 2,
}
