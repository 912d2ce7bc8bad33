using System;
using System.Management;

namespace DraroTec.ManagementEndpoint.Module.Helper
{
    /// <summary>
    /// A <see cref="ManagementObjectSearcher"/> with a Timestamp
    /// </summary>
    public class ManagementObjectSearcherCacheItem
    {
        /// <summary>
        /// the <see cref="ManagementObjectSearcher"/>
        /// </summary>
        public ManagementObjectSearcher Searcher { get; set; }

        /// <summary>
        /// when the <see cref="ManagementObjectSearcher"/> was last used.
        /// </summary>
        public DateTime LastUsed { get; set; }
    }
}
