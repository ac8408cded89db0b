/// <summary>
/// Tutorial steps with written values from 0 to 22 and no gaps. Numeric order doesn't follow the
/// source's grouping, for example UseWASD (18) comes after Ending (16).
/// </summary>
public enum TutorialStep
{
    None = 0,

    RotateCamera = 1,

    MoveToGate = 2,

    Sprint = 3,

    Jump = 4,

    Crouch = 5,

    Dodge = 6,

    Fire = 7,

    Kill = 8,

    Reload = 9,

    SwitchWeapon = 10,

    Kill2 = 11,

    UseNItem = 12,

    GetSItem = 13,

    UseSItem = 14,

    DoubleJumpToTargetArea = 15,

    Ending = 16,

    FreePlay = 17,

    UseWASD = 18,

    UseMouseLeft = 19,

    WatchOutEnding = 20,

    SprintJump = 21,

    UseMouseRight = 22,
}
