/// <summary>
/// Identifies each resident skill a gun can have by a fixed integer code. None is 0 and is also the
/// default value of the enum. Codes run without gaps from 1 to 74 and then jump to scattered
/// values. Because of those gaps, the enum can't be treated as a dense range, sized by its largest
/// value, or walked by incrementing.
/// </summary>
public enum GunResidentSkill
{
    None = 0,

    Sniperscope = 1,

    InfraredScope = 2,

    XRayScope = 3,

    HeartbeatSensor = 4,

    IronSight = 5,

    Preheat = 6,

    ChangeBallistic = 7,

    TriggerPowderArrow = 8,

    ChainArrow = 9,

    AntiBuff = 10,

    Summon = 11,

    Incineration = 12,

    RotateRetarder = 13,

    Iai = 14,

    FrozenArrow = 15,

    IaiTornado = 16,

    GuitarTuning = 17,

    PenetrateArrow = 18,

    RainArrow = 19,

    ScytheChainAttack = 20,

    ScytheRotate = 21,

    StealthSniperscope = 22,

    ContinuousShot = 23,

    ShiftPeriod = 24,   

    SteamPunk = 25,

    Turret = 26,

    TracingRailgun = 27,

    RadarMarking = 28,

    ElectromagneticStorm = 29,

    ChaosScourge = 30,

    BlackHole = 31,

    TriggerClusterBombsArrow = 32,

    Flashbang = 33, // 閃光StrikeBack

    MainTank = 34,

    ClaymoreBarrier = 35,

    TimeBacktracking = 36,

    ImpluseFire = 37,

    FirePillar = 38, // 火柱StrikeBack

    Collide = 39,

    StealthSmoke = 40, // StrikeBack

    ShineShockwave = 41,

    DMAPW = 42,

    ImprisonedRift = 43,

    ImbalanceSilence = 44,

    StarBuff = 45,

    StickyGrenade = 46,

    Barrage = 47,

    EMP = 48,

    Swarm = 49, // 蜂群攻擊Strikeback

    Concentration = 50,

    ForbiddenHook = 51,

    DeathPull = 52,

    VectorTransform = 53,

    EnergyShield = 54,

    FootFirePillar = 55,

    FlameWinding = 56,

    RangeConfusion = 57,

    RangeFrozen = 58, // 寒凍Strikeback

    WeepingBlood = 59,

    HolyInterference = 60,

    WrittenOrder = 61,

    ContinueRangeSkill = 62,

    StarsShine = 63,

    WindStance = 64,

    Gravitation = 65,

    GravitationalBackfire = 66, // 黑洞回馈

    WarCommand = 67,

    SelfContinueRangeSkill = 68,

    StaticFiled = 69,

    OriginContinueRangeSkill = 70,

    SelfBuff = 71,

    Shifting = 72,

    ElectroCharge = 73,

    TwoStage = 74,

    /// <summary>
    /// The gapless run ends before this member, so 75 to 90 have no name. Casting one of those
    /// integers still gives a GunResidentSkill, but its ToString is just the number.
    /// </summary>
    NightScope = 91,

    HolographicSight = 99,

    SkillShoot = 100,

    SkillScopeShoot = 101,

    /// <summary>
    /// The remaining codes are powers of two: 1024, 2048, 4096 and 8192. The enum has no Flags
    /// attribute, so combining them with | gives a value that ToString prints as a plain number
    /// instead of member names.
    /// </summary>
    Backdodge = 1024,

    SummonerLife = 2048,

    GlacialPunishment = 4096,

    BrilliantRuling = 8192,
}
