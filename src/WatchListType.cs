/// <summary>
/// Watch list kinds numbered from 1, so no member equals the default value 0.
/// </summary>
public enum WatchListType
{
    ClientLog = 1,

    Screenshot = 2,

    AimLog = 3,
}
