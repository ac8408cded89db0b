/// <summary>
/// Scene UI trigger kinds; LeaveGame is -1 and so sorts below None.
/// </summary>
public enum SceneUITriggerType
{
    None = 0,

    LeaveGame = -1,

    Supply = 1,

    StrengthUp = 2,

    FirePowerUp = 3,
}
