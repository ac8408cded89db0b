/// <summary>
/// Numbers the equipment and loadout slots from 1 to 20. None is 99 rather than 0, so
/// default(SeatPosType) is the unnamed value 0, not None.
/// </summary>
public enum SeatPosType
{
    None = 99,

    Hair = 1,

    Face = 2,

    UpperBody = 3,

    LowerBody = 4,

    Hand = 5,

    HairAccessory = 6,

    FaceAccessory = 7,

    Back = 8,

    LightWeapon = 9,

    HeavyWeapon = 10,

    Power1 = 11,

    Power2 = 12,

    Power3 = 13,

    Skin = 14,

    Action1 = 15,

    Action2 = 16,

    Action3 = 17,

    Transformation = 18,

    Spray = 19,

    PetSkill = 20,
}
