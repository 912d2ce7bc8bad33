using System.Collections.Generic;
using System.Text;
using ValviRex.Ansi.Decoder.Interfaces;

namespace ValviRex.Ansi.Decoder.Implementations
{
    /// <summary>
    /// Splits a received byte stream into plain characters and escape sequences. The state is kept
    /// between calls of Input, so a sequence split across two calls still decodes.
    /// </summary>
    public abstract class AnsiDecoderDriver
    {
        private const char Escape = (char) 0x1B;

        protected readonly List<IAnsiDecoderClient> Client = new List<IAnsiDecoderClient>();

        private readonly System.Text.Decoder decoder = Encoding.UTF8.GetDecoder();
        private readonly StringBuilder parameters = new StringBuilder();
        private bool inEscape;
        private bool inSequence;

        public void Input(byte[] data)
        {
            var characters = new char[decoder.GetCharCount(data, 0, data.Length)];
            decoder.GetChars(data, 0, data.Length, characters, 0);
            var text = new StringBuilder();

            foreach (var character in characters)
            {
                if (inSequence)
                {
                    if (End(character))
                    {
                        inSequence = false;
                        OnEscape((byte) character, parameters.ToString());
                    }
                    else
                    {
                        parameters.Append(character);
                    }
                }
                else if (inEscape)
                {
                    inEscape = false;
                    if (character == '[')
                    {
                        inSequence = true;
                        parameters.Clear();
                    }
                    else
                    {
                        OnEscape((byte) character, string.Empty);
                    }
                }
                else if (character == Escape)
                {
                    // Plain text before the sequence reaches the clients before its effect.
                    OnCharacters(text);
                    inEscape = true;
                }
                else
                {
                    text.Append(character);
                }
            }

            OnCharacters(text);
        }

        /// <summary>
        /// Whether a character closes an escape sequence: a letter, as a CSI final byte.
        /// </summary>
        protected virtual bool End(char terminating)
        {
            return (terminating >= 'A' && terminating <= 'Z') || (terminating >= 'a' && terminating <= 'z');
        }

        /// <summary>
        /// Called once for each complete sequence; the base decoder knows no command of its own.
        /// </summary>
        protected virtual void OnEscape(byte terminator, string parameters)
        {
        }

        protected virtual void OnSend(byte[] data)
        {
            foreach (var client in Client)
            {
                client.SendData(data);
            }
        }

        protected virtual void TerminalReset()
        {
            foreach (var client in Client)
            {
                client.TerminalReset();
            }
        }

        private void OnCharacters(StringBuilder text)
        {
            if (text.Length == 0)
            {
                return;
            }

            var characters = text.ToString().ToCharArray();
            text.Clear();
            foreach (var client in Client)
            {
                client.Characters(characters);
            }
        }
    }
}
