/// <summary>
/// Defines a gun's weight class and its type. Members without a written value take the previous
/// value plus one, so heavy is 10 and Rifle is 1.
/// </summary>
public enum GunWeightType
{
    light = 9,
    heavy
}

public enum GunType
{
    InfectionSkill = -1,
    None = 0,
    Rifle,
    NewShotgun,
    NewSniperRifle,
    FlameThrower,
    EnergyGun,
    GrenadeLauncher,
    NewMachineGun,
    Longbow,
    EnergyCannon,
    Railgun,
    Condensate,
    DualGun,
    Katana,
    CrossBow,
    Scythe,
    TurretMachineGun,
    Claymore,
    PowerGlove,
    NewRocketLauncher,
}
