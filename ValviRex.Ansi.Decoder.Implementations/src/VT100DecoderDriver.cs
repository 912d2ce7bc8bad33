/*
 * Extends a base ANSI decoder with VT100 handling by dispatching each escape sequence on its
 * terminating character. Resets and size or position reports go to subscribed clients, a device
 * status request is answered through OnSend, and some sequences are swallowed while anything
 * unhandled falls back to the base class. Subscribers are kept in a local list, queried or
 * notified in subscription order, and also registered with the inherited Client collection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ValviRex.Ansi.Decoder.Interfaces;

namespace ValviRex.Ansi.Decoder.Implementations
{
    internal class VT100DecoderDriver : AnsiDecoderDriver, IVT100Decoder
    {
        #region Instance Members

        #region Fluent Definition

        private readonly List<IVT100DecoderClient> Clients = new List<IVT100DecoderClient>();

        #endregion

        #region AnsiDecoderDriver overrides

        /// <summary>
        /// Space and '=' also end a sequence here, on top of whatever the base class accepts.
        /// </summary>
        protected override bool End(char terminating)
        {
            return terminating == ' ' || terminating == '=' || base.End(terminating);
        }

        protected override void OnEscape(byte terminator, string parameters)
        {
            var terminatingByte = (char) terminator;

            switch (terminatingByte)
            {
                case 'c':
                {
                    TerminalReset();
                }
                    break;
                case 'n':
                {
                    // Only parameter "5" is answered; any other 'n' request goes to the base
                    // handler.
                    if (parameters == "5")
                    {
                        var statusCode = (int) GetDeviceStatus();
                        var statusText = $"{statusCode}";

                        // The reply holds two prefix bytes, one byte per status digit and a
                        // closing 'n'; a status whose integer value is 3 gives four bytes: ESC,
                        // '[', '3', 'n'.
                        var reply = new byte[2 + statusText.Length + 1];
                        var index = 0;

                        reply[index++] = 0x1B;
                        reply[index++] = 0x5B;

                        foreach (var t in statusText) reply[index++] = (byte) t;

                        reply[index] = 0x6e;
                        OnSend(reply);
                    }
                    else
                    {
                        base.OnEscape(terminator, parameters);
                    }
                }
                    break;
                case ')':
                case 'r':
                {
                    // ignore, set scrolling region
                }
                    break;
                case 't':
                {
                    var tokens = parameters.Split(';');
                    var commandType = tokens[0];

                    switch (commandType)
                    {
                        // Width comes from the third token and height from the second, so
                        // "3;24;80" yields Size(80, 24); a short or non-numeric list is silently
                        // ignored.
                        case "3":
                            if (tokens.Length >= 3 && int.TryParse(tokens[1], out var x) &&
                                int.TryParse(tokens[2], out var y))
                                TerminalSize(new Size(y, x));
                            break;
                        // Unlike the size case, the tokens are not swapped, so "1;10;20" gives
                        // Point(10, 20).
                        case "1":
                            if (tokens.Length >= 3 && int.TryParse(tokens[1], out var x1) &&
                                int.TryParse(tokens[2], out var y1))
                                TerminalSetPosition(new Point(x1, y1));
                            break;
                    }
                }
                    break;
                // These terminators are swallowed without reaching the base handler.
                case '!':
                case '(':
                    break;
                default:
                {
                    base.OnEscape(terminator, parameters);
                }
                    break;
            }
        }

        #endregion

        #region IVT100Decoder implementation

        /// <summary>
        /// The client goes into both collections so base-class events and the VT100 queries below
        /// reach it.
        /// </summary>
        void IVT100Decoder.Subscribe(IVT100DecoderClient client)
        {
            Client.Add(client);
            Clients.Add(client);
        }

        /// <summary>
        /// Remove results are discarded, so unsubscribing an unknown client is not an error.
        /// </summary>
        void IVT100Decoder.UnSubscribe(IVT100DecoderClient client)
        {
            _ = Clients.Remove(client);
            _ = Client.Remove(client);
        }

        #region Helpers

        #region Get Control Terminal ID

        /// <summary>
        /// Whatever the first subscriber returns is used, even if empty; with no subscribers the
        /// result is an empty string.
        /// </summary>
        protected virtual string GetDeviceAttributes()
        {
            foreach (var t in Clients)
            {
                return t.GetDeviceAttributes(this);
            }

            return "";
        }

        #endregion

        #region Get Control Terminal Status

        /// <summary>
        /// Clients are asked in order until one gives a status other than Unknown; no subscribers,
        /// or only Unknown answers, yield Failure.
        /// </summary>
        protected virtual DeviceStatus GetDeviceStatus()
        {
            foreach (var t in Clients)
            {
                var status = t.GetDeviceStatus(this);

                if (status != DeviceStatus.Unknown)
                    return status;
            }

            return DeviceStatus.Failure;
        }

        #endregion

        #region Set Control Terminal Size

        /// <summary>
        /// Every subscriber is notified, in subscription order.
        /// </summary>
        protected virtual void TerminalSize(Size wSize)
        {
            foreach (var t in Clients)
            {
                t.OnTerminalSize(this, wSize);
            }
        }

        #endregion

        #region Set Control Terminal Position

        protected virtual void TerminalSetPosition(Point wPos)
        {
            foreach (var t in Clients)
            {
                t.OnTerminalSetPosition(this, wPos);
            }
        }

        #endregion

        #endregion

        #endregion

        #endregion
    }
}
