/*
 * Lists the MFA providers; zero means no provider is available.
 */
namespace CytaTro.Server.DraroTec
{
    //Define MFA providers
    public enum MfaProvider
    {
        NotAvailable = 0,
        Generic_TOTP = 1,
        Yubikey      = 2,
        Duo          = 3
    }
}
