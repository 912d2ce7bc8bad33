/*
 * Tests that the WMI helpers refuse callers without the Maintainer role. They also check how a
 * request's computer and credentials shape the scope: path, user, authority, timeout and security
 * levels. Further tests cover how searchers are cached, how devices listed for Windows
 * authentication are handled, how CIM dates apply their offset, and how user names are split.
 * Every test runs under the principal set in the constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Security.Principal;
using System.Threading;
using System.Xml.Serialization;
using CytaTro.Server.DraroTec;
using DraroTec.ManagementEndpoint.Module.Helper;
using Xunit;

namespace Tests
{
    public class ManagementTests
    {
        private const string Path = "\\\\{0}\\root\\cimv2";

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts as a Maintainer, even
        /// after EntriesNeedTheMaintainerRole swaps the principal.
        /// </summary>
        public ManagementTests()
        {
            Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity("maintainer"), new[] { "Maintainer" });
        }

        /// <summary>
        /// Username and password default to empty, and an empty username leaves the scope's
        /// Username null.
        /// </summary>
        private static DraroTecRequest Request(string computer, string username = "", string password = "")
        {
            return new DraroTecRequest { Computer = computer, Username = username, Credentials = password };
        }

        [Fact]
        public void EntriesNeedTheMaintainerRole()
        {
            // First proves the call works under the constructor's principal, so the throws below
            // come from the role change alone.
            Assert.NotNull(ManagementObjectFactory.CreateScope(Request("PC1"), Path));
            Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity("guest"), new[] { "Viewer" });
            // xUnit's Assert.Throws matches the exact exception type, so a derived exception would
            // fail these checks.
            Assert.Throws<UnauthorizedAccessException>(() => ManagementObjectFactory.CreateScope(Request("PC1"), Path));
            Assert.Throws<UnauthorizedAccessException>(() => ManagementObjectFactory.CreateSearcher(Request("PC1"), "SELECT 1", Path));
            Assert.Throws<UnauthorizedAccessException>(() => ManagementObjectFactory.CreateObject(Request("PC1"), "Win32_OperatingSystem=@", "PC1"));
            // Calling the cache directly shows that it checks the role itself, not only through
            // the factory.
            Assert.Throws<UnauthorizedAccessException>(() => ManagementObjectSearcherCache.GetSearcher(Request("PC1"), Path, null, new ObjectQuery("SELECT 1")));
        }

        [Fact]
        public void ScopeCarriesTheRequestsCredentials()
        {
            var scope = ManagementObjectFactory.CreateScope(Request("PC1", "admin", "secret"), Path);
            Assert.Equal("\\\\PC1\\root\\cimv2", scope.Path.Path);
            Assert.Equal("admin", scope.Options.Username);
            Assert.Equal("secret", scope.Options.Password);
            // The 20 seconds are set by the factory, because the stub's ConnectionOptions defaults
            // to TimeSpan.MaxValue.
            Assert.Equal(TimeSpan.FromSeconds(20), scope.Options.Timeout);
            Assert.True(scope.Options.EnablePrivileges);
            Assert.Equal(AuthenticationLevel.PacketPrivacy, scope.Options.Authentication);
            Assert.Equal(ImpersonationLevel.Impersonate, scope.Options.Impersonation);
            // A user with no domain part leaves Authority unset.
            Assert.Null(scope.Options.Authority);
        }

        [Fact]
        public void ScopeAuthorityFollowsTheUsersDomain()
        {
            var anonymous = ManagementObjectFactory.CreateScope(Request("PC1"), Path);
            Assert.Null(anonymous.Options.Username);
            var domainUser = ManagementObjectFactory.CreateScope(Request("PC1", "CONTOSO\\admin", "secret"), Path);
            Assert.Equal("admin", domainUser.Options.Username);
            // CONTOSO\admin is split: the name goes to Username, and the domain goes into an NTLM
            // authority string.
            Assert.Equal("ntlmdomain:CONTOSO", domainUser.Options.Authority);
            // Off a domain the local domain is null.
            var localSystem = ManagementObjectFactory.CreateScope(Request("PC1", "LocalSystem", "secret"), Path);
            // Unlike plain admin above, whose authority stays null, LocalSystem gets the authority
            // prefix with an empty domain.
            Assert.Equal("ntlmdomain:", localSystem.Options.Authority);
        }

        [Fact]
        public void WindowsAuthenticationDevicesGetNoExplicitCredentials()
        {
            var writer = new StringWriter();
            // The device list is the XML of a List<string>. StringWriter's ToString returns that
            // XML, which is prefixed with "devices:" in the parameter.
            new XmlSerializer(typeof(List<string>)).Serialize(writer, new List<string> { "PC9" });
            DraroTecRequest Device(string user, string password, object context)
            {
                var request = Request("PC9", user, password);
                request.Parameters["UseWindowsAuthenticationDevices"] = "devices:" + writer;
                request.Context = context;
                return request;
            }

            // With a null Context the wrong password makes no difference: the listed device gets a
            // scope with no Username.
            var scope = ManagementObjectFactory.CreateScope(Device("operator", "wrong", null), Path);
            Assert.Equal("\\\\PC9\\root\\cimv2", scope.Path.Path);
            Assert.Null(scope.Options.Username);
            // With a Context set, the credentials count. operator with its own password is refused
            // for group membership, Administrator with a wrong password is refused, and only
            // Administrator with admin-pass succeeds.
            var refused = Assert.Throws<ArgumentException>(() => ManagementObjectFactory.CreateScope(Device("operator", "operator-pass", new object()), Path));
            Assert.Contains("Not a Member of Administrators Group", refused.Message);
            Assert.Throws<ArgumentException>(() => ManagementObjectFactory.CreateScope(Device("Administrator", "wrong", new object()), Path));
            Assert.NotNull(ManagementObjectFactory.CreateScope(Device("Administrator", "admin-pass", new object()), Path));
        }

        [Fact]
        public void SearchersAreCachedByComputerUserAndQuery()
        {
            // The computer names CACHE1 and CACHE2 appear in no other test, so entries left in the
            // static cache by other tests can't answer these lookups.
            var first = ManagementObjectFactory.CreateSearcher(Request("CACHE1", "bob", "pw"), "SELECT * FROM Win32_Service", Path);
            // The same computer, user, password and query return the very same searcher instance.
            Assert.Same(first, ManagementObjectFactory.CreateSearcher(Request("CACHE1", "bob", "pw"), "SELECT * FROM Win32_Service", Path));
            // Changing only the password gives a new searcher, so the password is part of the
            // cache key.
            Assert.NotSame(first, ManagementObjectFactory.CreateSearcher(Request("CACHE1", "bob", "other"), "SELECT * FROM Win32_Service", Path));
            Assert.NotSame(first, ManagementObjectFactory.CreateSearcher(Request("CACHE2", "bob", "pw"), "SELECT * FROM Win32_Service", Path));
            Assert.NotSame(first, ManagementObjectFactory.CreateSearcher(Request("CACHE1", "NT AUTHORITY\\SYSTEM", "pw"), "SELECT * FROM Win32_Service", Path));
            // Both users share the NT AUTHORITY domain yet get different searchers, so the key
            // keeps the user name and not the domain alone.
            Assert.NotSame(ManagementObjectFactory.CreateSearcher(Request("CACHE1", "NT AUTHORITY\\SYSTEM", "pw"), "SELECT * FROM Win32_Service", Path),
                ManagementObjectFactory.CreateSearcher(Request("CACHE1", "NT AUTHORITY\\NETWORK SERVICE", "pw"), "SELECT * FROM Win32_Service", Path));
            Assert.NotSame(first, ManagementObjectFactory.CreateSearcher(Request("CACHE1", "bob", "pw"), "SELECT * FROM Win32_Process", Path));
            // The cached searcher still holds the query text it was built with.
            Assert.Equal("SELECT * FROM Win32_Service", first.Query.QueryString);
        }

        [Fact]
        public void ObjectIsMadeForThePath()
        {
            var managementObject = ManagementObjectFactory.CreateObject(Request("PC1"), "Win32_OperatingSystem=@", Path);
            // The object's path is the path argument exactly as passed.
            Assert.Equal("Win32_OperatingSystem=@", managementObject.Path.Path);
        }

        [Fact]
        public void CimDatesApplyTheirOffset()
        {
            // 12:00 at +060, that is 60 minutes ahead of UTC, becomes 12:00 minus 60 minutes,
            // which is 11:00 UTC.
            var expected = new DateTime(2023, 10, 1, 11, 0, 0, DateTimeKind.Utc);
            var parsed = WmiHelper.ParseCIM_DATETIME("20231001120000.000000+060");
            Assert.Equal(expected, parsed);
            // DateTime equality compares ticks only, so the Kind has to be checked on its own.
            Assert.Equal(DateTimeKind.Utc, parsed.Kind);
            // The value is compared after ToUniversalTime, so the check asserts the same instant
            // whatever Kind ParseCIM_DateTime2 returns.
            Assert.Equal(expected, WmiHelper.ParseCIM_DateTime2("20231001120000.000000+060").ToUniversalTime());
            Assert.Throws<ArgumentException>(() => WmiHelper.ParseCIM_DATETIME(null));
            // A date without the fraction and the offset is rejected.
            Assert.Throws<ArgumentException>(() => WmiHelper.ParseCIM_DATETIME("20231001120000"));
        }

        [Fact]
        public void UserNamesAreSplit()
        {
            // The NT AUTHORITY and NT SERVICE prefixes are stripped, leaving just the account
            // name.
            Assert.Equal("SYSTEM", "NT AUTHORITY\\SYSTEM".GetUserFromString());
            Assert.Equal("NETWORK SERVICE", "NT AUTHORITY\\NETWORK SERVICE".GetUserFromString());
            Assert.Equal("MSSQLSERVER", "NT SERVICE\\MSSQLSERVER".GetUserFromString());
            // Any other domain is kept in the user string.
            Assert.Equal("CONTOSO\\bob", "CONTOSO\\bob".GetUserFromString());
            Assert.Equal("CONTOSO", "CONTOSO\\bob".GetDomainFromString());
            // A name without a backslash has an empty domain.
            Assert.Equal(string.Empty, "bob".GetDomainFromString());
            // A space goes in before each inner capital letter.
            Assert.Equal("Disk Drive", "DiskDrive".SplitCamelCase());
        }
    }
}
