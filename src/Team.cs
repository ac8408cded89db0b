/// <summary>
/// Team1 to Team9 equal their numbers, while Gaia sits apart at 999.
/// </summary>
public enum Team
{
    None = 0,

    Team1 = 1,

    Team2 = 2,

    Team3 = 3,

    Team4 = 4,

    Team5 = 5,

    Team6 = 6,

    Team7 = 7,

    Team8 = 8,

    Team9 = 9,

    Gaia = 999,
}
