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
        /// the timestamp whwr deer <see cref="ManagementObjectSearcher"/> old it is.
        /// </summary>
        public DateTime LastUsed { get; set; }
    }
}
