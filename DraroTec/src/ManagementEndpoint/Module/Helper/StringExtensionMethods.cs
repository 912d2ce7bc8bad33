using System.Text.RegularExpressions;

namespace DraroTec.ManagementEndpoint.Module.Helper
{
    public static class StringExtensionMethods
    {
        public static string SplitCamelCase(this string input)
        {
            // Inserts a space before each capital and trims the leading one, e.g. "DiskDrive"
            // becomes "Disk Drive".
            return Regex.Replace(input, @"([A-Z])", " $1", RegexOptions.Compiled).Trim();
        }

        public static string GetUserFromString(this string input)
        {
            // The name after the prefix, e.g. "NT AUTHORITY\\SYSTEM" gives "SYSTEM".
            if (input.Contains("NT AUTHORITY\\"))
            {
                return input.Split("NT AUTHORITY\\")[1];
            }

            if (input.Contains("NT SERVICE\\"))
            {
                return input.Split("NT SERVICE\\")[1];
            }

            return input;
        }

        public static string GetDomainFromString(this string input)
        {
            // The part before the first backslash, e.g. "DOMAIN\\user" gives "DOMAIN"; empty when
            // there is none.
            int index = input.IndexOf('\\');
            return index < 0 ? string.Empty : input.Substring(0, index);
        }
    }
}
