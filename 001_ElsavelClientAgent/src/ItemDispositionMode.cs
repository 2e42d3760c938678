namespace Elsavel.Client.Agent
{
    /// <summary>
    /// The disposition modes as AgentWebServiceStub.GetCurrentItemDispositionMode returns them
    /// (ints: 0 never, 1 none, 2 new call, 3 active, 4 any).
    /// </summary>
    public static class ItemDispositionMode
    {
        /// <summary>The classification is never asked for (mode 0, "never").</summary>
        public const int Hidden = 0;
    }
}
