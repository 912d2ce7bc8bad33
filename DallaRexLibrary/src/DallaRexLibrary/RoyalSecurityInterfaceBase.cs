/*
 * Base contract for string and byte encryption with an optional salt, and for password hashing and
 * checking. Derived classes supply the cipher, and the two protected helpers build on it.
 * CheckPasswordIsCorrect relies on the derived Decrypt.
 */
using System.Security.Cryptography;
using System.Text;

namespace DallaRexLibrary
{
    public abstract class RoyalSecurityInterfaceBase
    {
        public abstract string Encrypt(string plainString, bool useDefaultSalt, string saltValue);

        public abstract byte[] Encrypt(byte[] plainBytes, bool useDefaultSalt, string saltValue);

        public abstract string Decrypt(string encryptedString, bool useDefaultSalt, string saltValue);

        public abstract byte[] Decrypt(byte[] encryptedBytes, bool useDefaultSalt, string saltValue);

        public abstract string GetPasswordHash(string openPass, string version = "");

        public abstract bool VerifyPassword(DallaRex document, string openPass);

        protected string GetCryptedUTF8Password(DallaRex document)
        {
            // A null CryptedPassword gives an empty string. Otherwise the bytes are read as UTF-8.
            return document.CryptedPassword == null ? string.Empty : Encoding.UTF8.GetString(document.CryptedPassword);
        }

        /// <summary>
        /// Decrypts testPass with openPass as the key; true when that gives openPass back.
        /// </summary>
        protected bool CheckPasswordIsCorrect(string testPass, string openPass)
        {
            try
            {
                return Decrypt(testPass, false, openPass) == openPass;
            }
            catch (CryptographicException)
            {
                return false;
            }
        }
    }
}
