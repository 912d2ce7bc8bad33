// Stand-in for the System.DirectoryServices.AccountManagement package (Windows accounts), which
// works on Windows only. A sign-in stand-in with the members that WindowsCredentialValidator
// calls: it answers from the account list accounts.tsv beside it, and no other account passes.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.DirectoryServices.AccountManagement
{
    /// <summary>
    /// Unlike the real package, which asks the Windows machine or domain, this stub answers from an
    /// embedded tab-separated list of context name, user, password and groups. A group exists only
    /// if some row in that context names it, and IsMemberOf only matches names on the user's row.
    /// </summary>
    public enum ContextType
    {
        Machine,
        Domain
    }

    public class PrincipalContext : IDisposable
    {
        private static readonly string[][] Accounts = ReadAccounts();

        public PrincipalContext(ContextType contextType) : this(contextType, null)
        {
        }

        public PrincipalContext(ContextType contextType, string name)
        {
            ContextType = contextType;
            Name = name;
        }

        public ContextType ContextType { get; }

        public string Name { get; }

        public bool ValidateCredentials(string userName, string password)
        {
            return FindAccount(userName)?[2] == password;
        }

        public void Dispose()
        {
        }

        internal string[] FindAccount(string userName)
        {
            return InContext().FirstOrDefault(a => string.Equals(a[1], userName, StringComparison.OrdinalIgnoreCase));
        }

        internal IEnumerable<string[]> InContext()
        {
            return Accounts.Where(a => string.Equals(a[0], Name ?? string.Empty, StringComparison.OrdinalIgnoreCase));
        }

        private static string[][] ReadAccounts()
        {
            using (var reader = new StreamReader(typeof(PrincipalContext).Assembly.GetManifestResourceStream("accounts.tsv")))
            {
                return reader.ReadToEnd().Split('\n').Where(l => l.Length > 0 && !l.StartsWith("#")).Select(l => l.TrimEnd('\r').Split('\t')).ToArray();
            }
        }
    }

    public class Principal : IDisposable
    {
        internal Principal(string name, string[] groups)
        {
            Name = name;
            Groups = groups;
        }

        public string Name { get; }

        internal string[] Groups { get; }

        public bool IsMemberOf(GroupPrincipal group)
        {
            return Groups.Contains(group.Name, StringComparer.OrdinalIgnoreCase);
        }

        public void Dispose()
        {
        }
    }

    public class UserPrincipal : Principal
    {
        private UserPrincipal(string[] account) : base(account[1], account[3].Split(','))
        {
        }

        public static UserPrincipal FindByIdentity(PrincipalContext context, string identityValue)
        {
            var account = context.FindAccount(identityValue);
            return account == null ? null : new UserPrincipal(account);
        }
    }

    public class GroupPrincipal : Principal
    {
        private GroupPrincipal(string name) : base(name, Array.Empty<string>())
        {
        }

        public static GroupPrincipal FindByIdentity(PrincipalContext context, string identityValue)
        {
            var known = context.InContext().Any(a => a[3].Split(',').Contains(identityValue, StringComparer.OrdinalIgnoreCase));
            return known ? new GroupPrincipal(identityValue) : null;
        }
    }
}
