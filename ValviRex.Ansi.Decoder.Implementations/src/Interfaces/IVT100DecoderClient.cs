/*
 * Callbacks that a VT100 decoder uses to ask its host for device attributes and status, and to
 * report terminal size and position.
 */
using System.Drawing;

namespace ValviRex.Ansi.Decoder.Interfaces
{
    public interface IVT100DecoderClient : IAnsiDecoderClient
    {
        string GetDeviceAttributes(IVT100Decoder decoder);

        DeviceStatus GetDeviceStatus(IVT100Decoder decoder);

        void OnTerminalSize(IVT100Decoder decoder, Size size);

        void OnTerminalSetPosition(IVT100Decoder decoder, Point position);
    }
}
