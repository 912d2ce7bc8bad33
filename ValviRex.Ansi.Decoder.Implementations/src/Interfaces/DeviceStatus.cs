namespace ValviRex.Ansi.Decoder.Interfaces
{
    /// <summary>
    /// The numbers a status reply carries; Unknown is never sent.
    /// </summary>
    public enum DeviceStatus
    {
        Unknown = -1,
        Ok = 0,
        Failure = 3
    }
}
