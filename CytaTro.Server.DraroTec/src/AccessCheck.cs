using System;
using System.Threading;

namespace CytaTro.Server.DraroTec
{
    public static class AccessCheck
    {
        /// <summary>
        /// True when the current principal, set by the host that authenticated the caller, holds
        /// the role that the level names.
        /// </summary>
        public static bool HasAccess(SecurityLevel level)
        {
            return Thread.CurrentPrincipal?.IsInRole(level.ToString()) == true;
        }

        public static UnauthorizedAccessException ExceptionInstance()
        {
            return new UnauthorizedAccessException($"Access denied: the {SecurityLevel.Maintainer} level is required.");
        }
    }
}
