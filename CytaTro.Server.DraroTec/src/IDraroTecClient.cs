/*
 * Declares the client contract: send a request under a hosting configuration and await its
 * response.
 */
using System.Threading;
using System.Threading.Tasks;

namespace CytaTro.Server.DraroTec
{
    public interface IDraroTecClient
    {
        Task<DraroTecResponse> SendAsync(DraroTecRequest requestObject, DraroTecHostingConfig hostingconfig, CancellationToken cancelToken = default(CancellationToken));
    }
}
