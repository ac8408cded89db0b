/// <summary>
/// Lists the bindable input actions, numbered 1 to 48 without gaps, with None at 0. Every value is
/// written out, so a new member needs its own unused number. A member added without a value would
/// take the previous number plus one and clash with the member after it.
/// </summary>
public enum Hotkeys
{
    None = 0,
    MoveForward = 1,
    MoveBackward = 2,
    MoveRight = 3,
    MoveLeft = 4,
    Jump = 5,
    Crouch = 6,
    UseItem01 = 7,
    UseItem02 = 8,
    UseItem03 = 9,
    UseItem04 = 10,
    ToggleFullScreen = 11,
    Tab = 12,
    Fire = 13,
    Special = 14,
    SwitchWeapon = 15,
    Reload = 16,
    Dodge = 17,
    LeftDodge = 18,
    RightDodge = 19,
    Chat_SwitchGroup = 20,
    Chat_Esc = 21,
    Chat_PageUp = 22,
    Chat_PageDown = 23,
    Chat_GetFocus = 24,
    Radio = 25,
    Emoticon_1 = 26,
    Emoticon_2 = 27,
    Emoticon_3 = 28,
    Emoticon_4 = 29,
    Emoticon_5 = 30,
    Emoticon_6 = 31,
    Emoticon_7 = 32,
    Emoticon_8 = 33,
    SwitchCursor = 34,
    SItemTip = 35,
    TeachTip = 36,
    QuickEmoticon = 37,
    PveCallReviveUI = 38,
    SwapGroup01 = 39,
    SwapGroup02 = 40,
    SwapGroup03 = 41,
    PveCallBag = 42,
    Collect = 43,
    Provoke1 = 44,
    Provoke2 = 45,
    Provoke3 = 46,
    UsePaint = 47,
    PetSkill = 48,
}
