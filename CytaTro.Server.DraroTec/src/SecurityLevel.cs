namespace CytaTro.Server.DraroTec
{
    /// <summary>
    /// The access levels of a caller; each is a role of the calling principal.
    /// </summary>
    public enum SecurityLevel
    {
        Maintainer
    }
}
