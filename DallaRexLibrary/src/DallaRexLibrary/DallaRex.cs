namespace DallaRexLibrary
{
    /// <summary>
    /// The document: the hash of its password and the password itself, encrypted.
    /// </summary>
    public class DallaRex
    {
        public string PasswordHash { get; set; }

        /// <summary>
        /// The UTF-8 bytes of the encrypted password, the base64 text that Encrypt gives.
        /// </summary>
        public byte[] CryptedPassword { get; set; }
    }
}
