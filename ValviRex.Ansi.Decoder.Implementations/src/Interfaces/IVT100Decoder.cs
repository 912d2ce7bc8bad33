namespace ValviRex.Ansi.Decoder.Interfaces
{
    public interface IVT100Decoder
    {
        /// <summary>
        /// Decodes received bytes; a sequence may be split across calls.
        /// </summary>
        void Input(byte[] data);

        void Subscribe(IVT100DecoderClient client);

        void UnSubscribe(IVT100DecoderClient client);
    }
}
