/// <summary>
/// Player conditions: Normal is 0 and the others count up as 1, 2 and 3.
/// </summary>
public enum PlayerState
{
    Normal = 0,

    Dizzy,

    DanceDizzy,

    ExplosionDizzy,
}
