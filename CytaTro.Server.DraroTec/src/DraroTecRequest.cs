using System.Collections.Generic;

namespace CytaTro.Server.DraroTec
{
    public class DraroTecRequest
    {
        public Dictionary<string, string> Parameters { get; set; } = new Dictionary<string, string>();

        public string Computer { get; set; }

        /// <summary>
        /// Username and Credentials start empty; an empty one means an anonymous request.
        /// </summary>
        public string Username { get; set; } = string.Empty;

        public string Credentials { get; set; } = string.Empty;

        /// <summary>
        /// The context of the caller's request, if the host gives one.
        /// </summary>
        public object Context { get; set; }
    }
}
