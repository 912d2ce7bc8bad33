using System;

namespace DraroTec.ManagementEndpoint.Module.Helper
{
    internal static class Utils
    {
        /// <summary>
        /// Splits an <paramref name="input"/> in Username and Domain.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns>Username <see cref="string"/> and Domain <see cref="string"/> and a <see cref="bool"/> indicating the local system account</returns>
        /// <exception cref="ArgumentNullException">
        /// thrown if <paramref name="input" />is null
        /// </exception>
        public static (string, string, bool) ParseDomainUsername(string input)
        {
            if (input == null)
            {
                throw new ArgumentNullException(nameof(input));
            }
            // The check is a substring match, so any name containing "LocalSystem" is treated as
            // the local system account with no domain.
            if (input.Contains("LocalSystem"))
            {
                return (input, null, true);
            }
            else if (input.Contains("\\"))
            {
                //Get one entry for user and one for domain
                string[] userAndDomain = input.Split(new[] { '\\' });
                string domain = userAndDomain[0];
                string username = userAndDomain[1];
                return (username, domain, false);
            }
            else
            {
                //No domain in the input
                return (input, null, false);
            }
        }
    }
}
