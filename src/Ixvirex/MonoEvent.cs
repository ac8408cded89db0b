/*
 * Identifies events by fixed numbers grouped into bands: 1 to 3, 1000, 10000 to 10017, 11000 to
 * 11007, 12000 to 12005, 13000 to 13003, 14000 and 14001, 15000, 16000 to 16004, and 100000 to
 * 100002. Every value is written out, so members can appear out of numeric order in the source, as
 * the low values near the end do. A new member needs an unused number, because one added without a
 * value would take the previous number plus one.
 */
namespace Ixvirex {
    public enum MonoEvent
    {
        /// <summary>
        /// 雙筒狀態改變時
        /// </summary>
        OnPeriscopeChange = 10000,
        OnAimDataInitialized = 10001,
        OnPlayerReady = 10002,
        OnBattleInfoReceived = 10003,
        OnBattleInfoParsed = 10004,
        OnSomeoneHit = 10005,
        OnRefreshCD = 10006,
        OnPlayerRespawn = 10007,
        OnPlayerDeath = 10008,
        OnServerGameStart = 10009,
        OnBattleEnd = 10010,
        OnUseFlareGun = 10011,
        OnFollowLockHp = 10012,
        OnResetCharge = 10013,
        OnStartCharge = 10014,
        OnMeFire = 10015,

        /// <summary>
        /// ApplyBuff and RemoveBuff are set apart in the source, but they continue the 10000 band
        /// as 10016 and 10017.
        /// </summary>
        ApplyBuff = 10016,
        RemoveBuff = 10017,

        /// <summary>
        /// A second band begins at 11000 and runs without gaps to 11007 across the documented
        /// members below.
        /// </summary>
        OnTankRadar = 11000,
        OnOccupyState = 11001,
        OnOccupyFirework = 11002,
        OnClientGameStart = 11003,
        /// <summary>
        /// 有UI要求開啟大面積操作 UI，準備打開時會 invoke 該事件，並傳遞一個 action。
        /// </summary>
        OnUIBusyNotify = 11004,

        //=============================================

        /// <summary>
        /// bool(是否可見)；當玩家被發現時會觸發；OnPeriscopeChange 會接著在OnSomeoneFoundMe 之後被觸發
        /// </summary>
        OnSomeoneFoundMe = 11005,
        OnClientReady = 11006,

        /// <summary>
        /// 壓點狀態的改變
        /// </summary>
        OnNewOccupyState = 11007,

        //============================================
        //電文給的事件 12XXX
        OnSocketWarSituation = 12000,
        /// <summary>
        /// The 12000 band counts up by one from 12000 to 12005.
        /// </summary>
        OnSocketLifeStats = 12001,
        OnSocketBattleResult = 12002,
        OnSocketTeamScore = 12003,
        OnSocketCannedMessage = 12004,
        OnSocketLifeCount = 12005,
       

        //============================================
        OnHitMessage = 13000,
        OnKillMessage = 13001,
        OnAssistMessage = 13002,
        OnOccupyMessage = 13003,

        //============================================
        OnKillReport = 14000,
        OnOccupyReport = 14001,

        //============================================
        OnSocketMiniMapPin = 15000,
        //============================================
        OnBonusTime = 16000,
        #region send to BattleUIController
        /// <summary>
        /// 我的表現（表現：負責傳送到瀏覽器）
        /// </summary>
        OnMyPerformance = 16001,
        /// <summary>
        /// bool, isVisible (通知 UI，勝敗條件組件是否可見)</summary>
        OnVictoryConditionsVisible = 16002,
        /// <summary>
        /// 顯示一段文字 ("Name1 占領了阿爾法") => name to RawContext
        /// </summary>
        OnShowCommonMessage = 16003,
        /// <summary>
        /// Icon 名稱 => 右側顯示
        /// </summary>
        OnShowMessageIcon = 16004,
        #endregion

        /// <summary>
        /// 大廳聊天訊息
        /// </summary>
        OnSocketLobbyChatMessage = 1000,

        /// <summary>
        /// Values 1 to 3 are declared last but are the smallest. No member is 0, so
        /// default(MonoEvent) matches no name and prints as 0.
        /// </summary>
        OnAppLaunched = 1,

        OnAppLaunchFailed = 2,

        OnTableProgress = 3,

        /// <summary>
        /// The 100000 band lies far above every other band, ending at OnApplicationQuit = 100002,
        /// the largest value.
        /// </summary>
        OnDependencyDownloaded = 100000,

        OnGameResultDataComplete = 100001,

        OnApplicationQuit = 100002,
    }
}
