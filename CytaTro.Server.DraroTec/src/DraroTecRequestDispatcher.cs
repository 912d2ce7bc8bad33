/*
 * Defines the transport channels a dispatch can use, and asynchronous versus synchronous
 * execution.
 */
namespace CytaTro.Server.DraroTec
{
    public enum RoyalMGDispatcherTransportChannel
    {
        HttpClient = 0,
        DraroTecClient = 1,
        DataLoader = 2,
    }

    public enum ExecutionMode
    {
        Async = 0,
        Sync = 1
    }
}
