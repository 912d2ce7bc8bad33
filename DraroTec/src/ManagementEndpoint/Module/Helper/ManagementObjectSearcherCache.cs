using CytaTro.Server.DraroTec;
using System;
using System.Collections.Generic;
using System.Management;
using System.Threading;

namespace DraroTec.ManagementEndpoint.Module.Helper
{
    /// <summary>
    /// Cache for <see cref="ManagementObjectSearcher"/>. See <seealso cref="Deleter(object)"/>, <seealso cref="ManagementObjectSearcherCacheItem"/>, <seealso cref="ManagementObjectFactory.CreateSearcher(DraroTecRequest, string, string)"/>
    /// </summary>
    public static class ManagementObjectSearcherCache
    {
        #region Fields
        // static Cache
        private static bool cacheEnabled = true;
        /// <summary>
        /// Purge interval; the timer is one-shot and rearmed at the end of each Deleter run, so
        /// runs never overlap.
        /// </summary>
        private static int cachePurgeAfterInMillisec = 60000;
        private static Timer timer;
        private static object syncObjAccess;
        private static Dictionary<string, ManagementObjectSearcherCacheItem> searchers;
        #endregion Fields

        #region Ctor

        /// <summary>
        /// Library <see cref="ManagementObjectSearcherCache"/>-cache static constructor
        /// </summary>
        static ManagementObjectSearcherCache()
        {
            syncObjAccess = new object();
            searchers = new Dictionary<string, ManagementObjectSearcherCacheItem>();

            // Timeout.Infinite as period makes the timer fire once; Deleter rearms it.
            timer = new Timer(Deleter, null, cachePurgeAfterInMillisec, Timeout.Infinite);
        }

        #endregion Ctor

        #region Functions

        /// <summary>
        /// Returns the cached <see cref="ManagementObjectSearcher"/> for the request and query
        /// </summary>
        /// <param name="request">DraroTec-request</param>
        /// <param name="wmiPath">the Wmi path</param>
        /// <param name="scopeObject">the <see cref="ManagementScope"/></param>
        /// <param name="query">the <see cref="ObjectQuery"/></param>
        /// <returns>the cached <see cref="ManagementObjectSearcher"/></returns>
        public static ManagementObjectSearcher GetSearcher(DraroTecRequest request, string wmiPath, ManagementScope scopeObject, ObjectQuery query)
        {
            if (!AccessCheck.HasAccess(SecurityLevel.Maintainer))
            {
                throw AccessCheck.ExceptionInstance();
            }
            string key = GetUniqueKey(request, wmiPath, query);
            // The dictionary is not thread-safe; every read and write, including the purge, holds
            // this lock.
            lock (syncObjAccess)
            {
                if (cacheEnabled && searchers.ContainsKey(key))
                {
                    ManagementObjectSearcherCacheItem searcherCacheitem = searchers[key];
                    searcherCacheitem.LastUsed = DateTime.Now;
                    return searchers[key].Searcher;
                }
                else
                {
                    // When caching is disabled, every call builds a new searcher that is never
                    // stored.
                    ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher(scopeObject, query);
                    ManagementObjectSearcherCacheItem newEntry = new ManagementObjectSearcherCacheItem();
                    newEntry.Searcher = managementObjectSearcher;
                    newEntry.LastUsed = DateTime.Now;
                    if (cacheEnabled)
                    {
                        searchers.Add(key, newEntry);
                    }
                    return managementObjectSearcher;
                }
            }
        }

        /// <summary>
        /// Deletes the <see cref="ManagementObjectSearcher"/>s no longer used, every cachePurgeAfterInMillisec
        /// </summary>
        /// <param name="state">unused timer state</param>
        private static void Deleter(object state)
        {
            // Entries idle longer than one minute are dropped; with a one-minute purge interval,
            // an entry can survive up to about two minutes.
            TimeSpan span = new TimeSpan(0, 1, 0);
            lock (syncObjAccess)
            {
                // Keys are collected first because removing entries while enumerating a Dictionary
                // throws.
                List<string> toDelete = new List<string>();
                foreach (var entry in searchers.Keys)
                {
                    ManagementObjectSearcherCacheItem searcher = searchers[entry];
                    var diff = DateTime.Now - searcher.LastUsed;
                    if (diff > span)
                    {
                        toDelete.Add(entry);
                    }
                }
                foreach (var key in toDelete)
                {
                    // Removed searchers are only dropped from the dictionary, not disposed.
                    searchers.Remove(key);
                }
                // Rearming inside the lock keeps the next run from starting until this one has
                // finished.
                timer.Change(cachePurgeAfterInMillisec, Timeout.Infinite);
            }
        }

        /// <summary>
        /// Gets the key for the <see cref="ManagementObjectSearcher"/> cache
        /// </summary>
        /// <param name="request">DraroTec-request</param>
        /// <param name="wmiPath">the WMI-path</param>
        /// <param name="query"> the <see cref="ObjectQuery"/></param>
        /// <returns>the unique key</returns>
        private static string GetUniqueKey(DraroTecRequest request, string wmiPath, ObjectQuery query)
        {
            if (!AccessCheck.HasAccess(SecurityLevel.Maintainer))
            {
                throw AccessCheck.ExceptionInstance();
            }

            string separator = "@!@";
            string key = "";
            // The key starts with the separator, e.g.
            // "@!@\\\\host\\root\\cimv2@!@user@!@password@!@Domain@!@SELECT ...".
            key = string.Concat(key, separator, string.Format(wmiPath, request.Computer));
            // Anonymous requests leave out the user part, so they share entries per computer and
            // query.
            if (request.Username != string.Empty && request.Credentials != string.Empty)
            {
                string user = request.Username;
                if (string.IsNullOrEmpty(user.GetDomainFromString()))
                {
                    // A name without a domain gets the literal prefix "Domain\\", so plain names
                    // always carry a domain part in the key.
                    user = string.Concat("Domain\\", user);
                }
                string theUser = user.GetUserFromString();
                // The password is part of the key, so only the same credentials get a searcher
                // that was authenticated with them.
                key = string.Concat(key, separator, theUser, separator, request.Credentials);

                if (!string.IsNullOrEmpty(user.GetDomainFromString()))
                {
                    key = string.Concat(key, separator, user.GetDomainFromString());
                }
            }
            key = string.Concat(key, separator, query.QueryString);
            return key;
        }
        #endregion
    }
}
