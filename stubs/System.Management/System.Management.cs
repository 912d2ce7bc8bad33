// Stand-in for the System.Management package (WMI), which works on Windows only. It holds the
// members that DraroTec calls: scopes, options, paths, queries, searchers and objects are
// plain values and connect nowhere; ManagementDateTimeConverter converts for real.
using System.Globalization;

namespace System.Management
{
    /// <summary>
    /// Holds only two members, numbered as in System.Management.
    /// </summary>
    public enum AuthenticationLevel
    {
        Default = 0,
        PacketPrivacy = 6
    }

    public enum ImpersonationLevel
    {
        Default = 0,
        Impersonate = 3
    }

    public class ConnectionOptions
    {
        public string Username { get; set; }

        public string Password { get; set; }

        public TimeSpan Timeout { get; set; } = TimeSpan.MaxValue;

        public bool EnablePrivileges { get; set; }

        public AuthenticationLevel Authentication { get; set; }

        public ImpersonationLevel Impersonation { get; set; }

        public string Authority { get; set; }
    }

    public class ManagementPath
    {
        /// <summary>
        /// Keeps the string as given, unlike System.Management, whose ManagementPath parses it into
        /// server, namespace and class parts.
        /// </summary>
        public ManagementPath(string path)
        {
            Path = path;
        }

        public string Path { get; set; }

        public override string ToString()
        {
            return Path;
        }
    }

    public class ManagementScope
    {
        public ManagementScope(string path)
        {
            Path = new ManagementPath(path);
        }

        public ManagementPath Path { get; set; }

        public ConnectionOptions Options { get; set; } = new ConnectionOptions();
    }

    public class ObjectQuery
    {
        public ObjectQuery(string query)
        {
            QueryString = query;
        }

        public string QueryString { get; set; }
    }

    public class ObjectGetOptions
    {
    }

    public class ManagementObjectSearcher
    {
        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query)
        {
            Scope = scope;
            Query = query;
        }

        public ManagementScope Scope { get; set; }

        public ObjectQuery Query { get; set; }
    }

    public class ManagementObject
    {
        public ManagementObject(ManagementScope scope, ManagementPath path, ObjectGetOptions options)
        {
            Scope = scope;
            Path = path;
            Options = options;
        }

        public ManagementScope Scope { get; set; }

        public ManagementPath Path { get; set; }

        public ObjectGetOptions Options { get; set; }
    }

    public static class ManagementDateTimeConverter
    {
        /// <summary>
        /// Converts a DMTF date, yyyymmddHHMMSS.mmmmmmsUUU with UUU the UTC offset in minutes, to
        /// local time.
        /// </summary>
        public static DateTime ToDateTime(string dmtfDate)
        {
            // Fields written as asterisks fail here, unlike System.Management, which reads such
            // fields as unspecified.
            if (dmtfDate == null || dmtfDate.Length != 25 ||
                !DateTime.TryParseExact(dmtfDate.Substring(0, 21), "yyyyMMddHHmmss.ffffff", CultureInfo.InvariantCulture, DateTimeStyles.None, out var time) ||
                !int.TryParse(dmtfDate.Substring(21), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out var offset))
            {
                throw new ArgumentOutOfRangeException(nameof(dmtfDate));
            }

            return DateTime.SpecifyKind(time.AddMinutes(-offset), DateTimeKind.Utc).ToLocalTime();
        }
    }
}
