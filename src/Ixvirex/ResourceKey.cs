/*
 * Keys resources by a ulong value, in bands. Small keys run from 1 to 6, tip items from 9000, and
 * battle units from 10001 to 10019. Debug and shared assets sit at 99998 and above.
 */
namespace Ixvirex
{
    public enum ResourceKey : ulong
    {
        /// <summary>
        /// An unset key is 0 and so equals None.
        /// </summary>
        None = 0,

        ChatCellView = 1,

        AnnouncementCellView = 2,

        ChatMenuItem = 3,

        BattlePrepareUI = 4,

        RowCellPrefab = 5,

        /// <summary>
        /// The low band ends at 6, and 7 to 8999 are unused before the tip items begin at 9000.
        /// </summary>
        TankSkinItem = 6,
        //===================================================
        SimpleTipItem = 9000,
        TankDataTipItem = 9001,
        CommanderSkillDataTipItem = 9002,
        //===================================================
        WeaponUnit = 10001,
        HpUI = 10002,
        DefaultBullet = 10003,
        MyTankUnit = 10004,
        OtherTankUnitIcon = 10005,
        OccupiedUnitIcon = 10006,
        DamageLabel = 10007,
        OccupiedSpot = 10008,
        HitAlertUnit = 10009,
        BattleChatUnit = 10010,
        PinCursor = 10011,
        PinCursorGrid = 10012,
        PinSignalNotice = 10013,
        BattleMessageUnit = 10014,
        FireAreaTip = 10015,
        LifeCountUnit = 10016,
        MyDamage = 10017,
        TeammateUnit = 10018,
        MapMessageIcon = 10019,

        /// <summary>
        /// The two debug keys sit just below 100000. The keys after them jump to 101000 and 102000,
        /// so each of those starts a band of its own.
        /// </summary>
        DebugMesh = 99998,
        DebugLine = 99999,
        Translucent = 101000,
        AudioMixerFile = 102000,
    }
 }
