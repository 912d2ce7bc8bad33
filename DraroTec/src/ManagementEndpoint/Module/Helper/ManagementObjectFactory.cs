using CytaTro.Server.DraroTec;
using System;
using System.Configuration;
using System.DirectoryServices.ActiveDirectory;
using System.Management;

namespace DraroTec.ManagementEndpoint.Module.Helper
{
    /// <summary>
    /// Provides a factory for <see cref="ManagementObjectSearcher"/> and <see cref="ManagementObject"/>
    /// </summary>
    public class ManagementObjectFactory
    {
        #region Fields

        /// <summary>
        /// Setting keys read by GetBoolAppSetting; a missing or non-boolean value counts as true,
        /// so each option is on unless configured "false".
        /// </summary>
        private static string packetPrivacySettingKey = "PacketPrivacy";
        private static string impersonateSettingKey = "Impersonate";
        private static string enablePrivilegesSettingKey = "Delegate";

        // Get the local domain once per app session since it rarely changes.
        // Lazy<T> with ExecutionAndPublication ensures thread safety
        private static readonly Lazy<string> localDomain = new Lazy<string>(GetLocalDomain, System.Threading.LazyThreadSafetyMode.ExecutionAndPublication);

        #endregion Fields

        #region Methods

        /// <summary>
        /// Creates <see cref="ManagementObjectSearcher"/> on the given <paramref name="wmiPath"/> and <paramref name="wmiQuery"/> with the connection Properties through <paramref name="request"/>
        /// </summary>
        /// <param name="request">The <see cref="DraroTecRequest"/></param>
        /// <param name="wmiQuery">the wmi query, with that the <see cref="ManagementObject"/> should be searched</param>
        /// <param name="wmiPath">the wmi path, with that the <see cref="ManagementObject"/> should be searched</param>
        /// <returns>the <see cref="ManagementObject"/> searched</returns>
        public static ManagementObjectSearcher CreateSearcher(DraroTecRequest request, string wmiQuery, string wmiPath)
        {
            // Every public entry repeats the Maintainer check, so none of them can be reached
            // around it.
            if (!AccessCheck.HasAccess(SecurityLevel.Maintainer))
            {
                throw AccessCheck.ExceptionInstance();
            }
            ManagementScope scope = CreateScope(request, wmiPath);
            ObjectQuery query = new ObjectQuery(wmiQuery);
            // The searcher comes from a shared cache keyed on computer, user, password and query, so
            // the scope built here is used only when no entry exists yet.
            return ManagementObjectSearcherCache.GetSearcher(request, wmiPath, scope, query);
        }

        /// <summary>
        /// Creates <see cref="ManagementObject"/> on the given <paramref name="objectWmiPath"/> with the connection Properties through <paramref name="request"/>
        /// </summary>
        /// <param name="request">The <see cref="DraroTecRequest"/></param>
        /// <param name="objectWmiPath">the wmi path, with that the <see cref="ManagementObject"/> should be searched</param>
        /// <param name="computerName">Name of the computer (caller takes care for setting localhost if none is given!</param>
        /// <returns>the <see cref="ManagementObject"/> made by <paramref name="objectWmiPath"/></returns>
        public static ManagementObject CreateObject(DraroTecRequest request, string objectWmiPath, string computerName)
        {
            if (!AccessCheck.HasAccess(SecurityLevel.Maintainer))
            {
                throw AccessCheck.ExceptionInstance();
            }
            ManagementScope scopeObject = CreateScope(request, computerName);
            // Reading Path has no effect on the value; the result is discarded.
            _ = scopeObject.Path;
            ManagementPath path = new ManagementPath(objectWmiPath);
            return new ManagementObject(scopeObject, path, new ObjectGetOptions());
        }

        /// <summary>
        /// Creates an <see cref="ManagementScope"/> on the given <paramref name="wmiPath"/> with the connection Properties through <paramref name="request"/>
        /// </summary>
        /// <param name="request">The <see cref="DraroTecRequest"/></param>
        /// <param name="wmiPath">the wmi path, with that the <see cref="ManagementObject"/> should be searched</param>
        /// <returns>the <see cref="ManagementScope"/> made by <paramref name="wmiPath"/></returns>
        public static ManagementScope CreateScope(DraroTecRequest request, string wmiPath)
        {
            if (!AccessCheck.HasAccess(SecurityLevel.Maintainer))
            {
                throw AccessCheck.ExceptionInstance();
            }

            // Use Windows Authentication for computers configured in UseWindowsAuthenticationDevices
            // Use stored credentials for all others
            bool useWindowsAuth = false;
            string windowsAuthDevices = "";
            System.Collections.Generic.List<string> windowsAuthDevicesList = new System.Collections.Generic.List<string>();
            // The device list arrives as a serialized List<string>, possibly with text before the
            // first '<'.
            if (request.Parameters.ContainsKey("UseWindowsAuthenticationDevices"))
            {
                windowsAuthDevices = request.Parameters["UseWindowsAuthenticationDevices"] ?? "";
            }

            if (!string.IsNullOrEmpty(windowsAuthDevices))
            {
                int arraySerialStart = windowsAuthDevices.IndexOf('<');
                // Anything before the first '<' is cut off so only the serialized list is passed
                // to Deserialize; a list starting at index 0 is left as is.
                if (arraySerialStart > 0) windowsAuthDevices = windowsAuthDevices.Substring(arraySerialStart, windowsAuthDevices.Length - arraySerialStart);
                windowsAuthDevicesList = SharedUtils.Deserialize<System.Collections.Generic.List<string>>(windowsAuthDevices);
            }
            // Matching is exact and case-sensitive against request.Computer, per
            // List<string>.Contains.
            useWindowsAuth = windowsAuthDevicesList.Contains(request.Computer);

            // Initialize the scope
            string scopePath = string.Format(wmiPath, request.Computer);

            var (username, computername, thisComputer) = Utils.ParseDomainUsername(request.Username);
            // Credentials are checked against the Administrators group only on the
            // Windows-authentication path, and only when a context is present.
            if (request.Context != null && useWindowsAuth)
            {
                WindowsCredentialValidator validator = new WindowsCredentialValidator();
                bool isValid = validator.ValidateCredentials(username, computername, request.Credentials);
                if (!isValid)
                {
                    throw new ArgumentException("Not a Member of Administrators Group: " + request.Username);
                }
            }
            ManagementScope scopeObject = new ManagementScope(scopePath);

            // Explicit credentials are set only when both username and password are non-empty and
            // the device is not on the Windows-authentication list; otherwise the scope connects
            // as the current process identity.
            if (request.Username != string.Empty && request.Credentials != string.Empty && !useWindowsAuth)
            {
                // the connection options (Impersonation-, EnablePrivileges-, Authentification - and the Timeout)
                scopeObject.Options.Username = username;
                scopeObject.Options.Password = request.Credentials;
                // Twenty-second connection timeout.
                scopeObject.Options.Timeout = new TimeSpan(0, 0, 20);
                scopeObject.Options.EnablePrivileges = GetBoolAppSetting(enablePrivilegesSettingKey);

                if (GetBoolAppSetting(packetPrivacySettingKey))
                {
                    scopeObject.Options.Authentication = AuthenticationLevel.PacketPrivacy;
                }

                if (GetBoolAppSetting(impersonateSettingKey))
                {
                    scopeObject.Options.Impersonation = ImpersonationLevel.Impersonate;
                }

                // domain if not same
                if (thisComputer)
                {
                    scopeObject.Options.Authority = string.Concat("ntlmdomain:", localDomain.Value);
                }
                else if (!string.IsNullOrEmpty(computername))
                {
                    scopeObject.Options.Authority = string.Concat("ntlmdomain:", computername);
                }
            }

            return scopeObject;
        }

        /// <summary>
        /// Gets the local domain of the current admin user, or null if it's not available
        /// </summary>
        /// <returns>Local domain or null</returns>
        private static string GetLocalDomain()
        {
            // Because this runs inside the Lazy factory, an access failure on first use is cached
            // and rethrown on every later read of localDomain.
            if (!AccessCheck.HasAccess(SecurityLevel.Maintainer))
            {
                throw AccessCheck.ExceptionInstance();
            }
            try
            {
                return Domain.GetCurrentDomain().Name;
            }
            catch
            {
                // Any failure, such as a machine not joined to a domain, yields null instead of an
                // exception.
                return null;
            }
        }

        /// <summary>
        /// Reads a boolean app setting.
        /// </summary>
        /// <param name="configurationKey">the app setting key</param>
        /// <returns>the setting's value, or <c>true</c> if it is missing or not a boolean</returns>
        private static bool GetBoolAppSetting(string configurationKey)
        {
            // Unset or unparsable settings default to true.
            return bool.TryParse(ConfigurationManager.AppSettings[configurationKey], out var result) ? result : true;
        }

        #endregion Methods
    }
}
