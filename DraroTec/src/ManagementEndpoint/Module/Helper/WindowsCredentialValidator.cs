using System;
using System.DirectoryServices.AccountManagement;

namespace DraroTec.ManagementEndpoint.Module.Helper
{
    /// <summary>
    /// Checks Windows credentials against a machine or a domain
    /// </summary>
    public class WindowsCredentialValidator
    {
        /// <summary>
        /// Validates the credentials on the given computer or domain (this computer if none is given)
        /// </summary>
        /// <param name="username">the user name without domain</param>
        /// <param name="computername">the computer or domain of the account, or null</param>
        /// <param name="password">the password</param>
        /// <returns><c>true</c> if the credentials are valid and the user is in the Administrators group there</returns>
        public bool ValidateCredentials(string username, string computername, string password)
        {
            bool thisComputer = string.IsNullOrEmpty(computername) || string.Equals(computername, Environment.MachineName, StringComparison.OrdinalIgnoreCase);
            using (PrincipalContext context = thisComputer ? new PrincipalContext(ContextType.Machine) : new PrincipalContext(ContextType.Domain, computername))
            {
                if (!context.ValidateCredentials(username, password))
                {
                    return false;
                }
                using (UserPrincipal user = UserPrincipal.FindByIdentity(context, username))
                using (GroupPrincipal administrators = GroupPrincipal.FindByIdentity(context, "Administrators"))
                {
                    return user != null && administrators != null && user.IsMemberOf(administrators);
                }
            }
        }
    }
}
