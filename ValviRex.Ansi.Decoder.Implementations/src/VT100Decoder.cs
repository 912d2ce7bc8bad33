/*
 * Factory that returns a new VT100DecoderDriver, typed as IVT100Decoder, on every call.
 */
using ValviRex.Ansi.Decoder.Interfaces;

namespace ValviRex.Ansi.Decoder.Implementations
{
    public static class VT100Decoder
    {
        public static IVT100Decoder Create()
        {
            return new VT100DecoderDriver();
        }
    }
}
