/*
 * Empty response type with no members.
 */
namespace CytaTro.Server.DraroTec
{
    public class DraroTecResponse
    {
    }
}
