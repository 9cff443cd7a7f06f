/// <summary>
/// Limits for measuring a game server's reachability before connecting.
/// </summary>
public static class ScoketPing
{
    // Milliseconds a server may take to answer before it counts as unreachable. NetMgr also seeds
    // its fastest-delay record with this value.
    public const long Connect_TimeOut = 3000;
}
