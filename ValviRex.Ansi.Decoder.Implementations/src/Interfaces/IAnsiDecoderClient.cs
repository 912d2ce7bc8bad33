namespace ValviRex.Ansi.Decoder.Interfaces
{
    /// <summary>
    /// What the base decoder hands to its clients.
    /// </summary>
    public interface IAnsiDecoderClient
    {
        /// <summary>
        /// Plain characters, in the order they arrived.
        /// </summary>
        void Characters(char[] characters);

        /// <summary>
        /// A reply the client writes to the remote end.
        /// </summary>
        void SendData(byte[] data);

        /// <summary>
        /// The remote end asked for a terminal reset.
        /// </summary>
        void TerminalReset();
    }
}
