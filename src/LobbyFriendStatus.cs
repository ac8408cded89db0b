/// <summary>
/// 在線 status 會直接用字串比較, 這部分僅用來顯示
/// </summary>
public enum LobbyFriendStatus
{
    /// <summary>
    /// Offline is 0, so it is the default of an unset status.
    /// </summary>
    Offline,
    Idle,
    Fighting,
}
