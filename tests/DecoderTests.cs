/*
 * Drives the VT100 decoder through its public interface with UTF-8 text. Each test checks the
 * ordered events that one freshly subscribed client records: plain text, replies, resets, sizes
 * and positions.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using ValviRex.Ansi.Decoder.Implementations;
using ValviRex.Ansi.Decoder.Interfaces;
using Xunit;

namespace Tests
{
    public class DecoderTests
    {
        /// <summary>
        /// Records each callback as one string, so one Assert.Equal compares the whole sequence of
        /// events in order.
        /// </summary>
        private class Client : IVT100DecoderClient
        {
            public readonly List<string> Events = new List<string>();
            public DeviceStatus Status = DeviceStatus.Unknown;

            public void Characters(char[] characters) => Events.Add("text " + new string(characters));
            public void SendData(byte[] data) => Events.Add("send " + Encoding.ASCII.GetString(data));
            public void TerminalReset() => Events.Add("reset");
            public string GetDeviceAttributes(IVT100Decoder decoder) => "";
            public DeviceStatus GetDeviceStatus(IVT100Decoder decoder) => Status;
            public void OnTerminalSize(IVT100Decoder decoder, Size size) => Events.Add($"size {size.Width}x{size.Height}");
            public void OnTerminalSetPosition(IVT100Decoder decoder, Point position) => Events.Add($"position {position.X},{position.Y}");
        }

        private static (IVT100Decoder, Client) Subscribed()
        {
            var decoder = VT100Decoder.Create();
            var client = new Client();
            decoder.Subscribe(client);
            return (decoder, client);
        }

        /// <summary>
        /// UTF-8 matches the driver's decoder, so the two bytes of "é" in
        /// PlainTextReachesTheClients decode back to one character.
        /// </summary>
        private static void Feed(IVT100Decoder decoder, string text) => decoder.Input(Encoding.UTF8.GetBytes(text));

        [Fact]
        public void PlainTextReachesTheClients()
        {
            var (decoder, client) = Subscribed();
            Feed(decoder, "héllo");
            Assert.Equal(new[] { "text héllo" }, client.Events);
        }

        [Fact]
        public void StatusRequestIsAnswered()
        {
            var (decoder, client) = Subscribed();
            // While Status is still Unknown, the expected reply is ESC [3n, the Failure number.
            // After Ok, the same request gets ESC [0n, and the 6n request is expected to send
            // nothing.
            Feed(decoder, "\u001b[5n");
            client.Status = DeviceStatus.Ok;
            Feed(decoder, "\u001b[5n\u001b[6n");
            Assert.Equal(new[] { "send \u001b[3n", "send \u001b[0n" }, client.Events);
        }

        [Fact]
        public void SizeAndPositionReachTheClients()
        {
            var (decoder, client) = Subscribed();
            // Only the first two sequences are expected to count: 3;24;80 gives height 24 and
            // width 80, and 1;10;20 gives position 10,20. A missing third number or a non-integer
            // drops the sequence.
            Feed(decoder, "\u001b[3;24;80t\u001b[1;10;20t\u001b[3;24t\u001b[3;2.5;80t\u001b[1;10t");
            Assert.Equal(new[] { "size 80x24", "position 10,20" }, client.Events);
        }

        [Fact]
        public void ResetReachesTheClientsOncePerSubscription()
        {
            var (decoder, client) = Subscribed();
            decoder.Subscribe(client);
            // Two subscriptions of one client give two resets for ESC c, while ESC ( and ESC !
            // give none. One UnSubscribe leaves a single subscription for the last reset, making
            // three in all.
            Feed(decoder, "\u001bc\u001b(\u001b!");
            decoder.UnSubscribe(client);
            Feed(decoder, "\u001bc");
            Assert.Equal(new[] { "reset", "reset", "reset" }, client.Events);
        }

        [Fact]
        public void SequenceSplitAcrossInputsStillDecodes()
        {
            var (decoder, client) = Subscribed();
            Feed(decoder, "a\u001b");
            Feed(decoder, "[3;2");
            Feed(decoder, "4;80tb");
            Assert.Equal(new[] { "text a", "size 80x24", "text b" }, client.Events);
        }

        [Fact]
        public void SpaceAndEqualsCloseASequence()
        {
            var (decoder, client) = Subscribed();
            Feed(decoder, "\u001b[ hi\u001b[1=xy");
            Assert.Equal(new[] { "text hi", "text xy" }, client.Events);
        }
    }
}
