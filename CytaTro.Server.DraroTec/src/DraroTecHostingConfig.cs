/*
 * Defines hosting mode and protocol choices with explicit values, plus a hosting configuration
 * type.
 */
namespace CytaTro.Server.DraroTec
{
    public enum RoyalMGServiceHostingMode
    {
        SelfHosted = 0,
        Local = 1
    }

    public enum RoyalMGServiceHostingProtocol
    {
        Http = 0,
        Https = 1
    }

    public class DraroTecHostingConfig
    {
    }
}
