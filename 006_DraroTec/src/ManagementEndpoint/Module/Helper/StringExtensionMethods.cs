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
            // Split takes the characters of the prefix as separate delimiters, not the whole
            // string.
            if (input.Contains("NT AUTHORITY\\"))
            {
                return input.Split("NT AUTHORITY\\".ToCharArray())[1];
            }

            if (input.Contains("NT SERVICE\\"))
            {
                return input.Split("NT SERVICE\\".ToCharArray())[0];
            }

            return input;
        }
    }
}
