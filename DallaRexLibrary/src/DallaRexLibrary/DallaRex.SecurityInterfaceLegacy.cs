/*
 * Encrypts and decrypts strings and byte arrays with Rijndael, deriving the key and IV by PBKDF2
 * (Rfc2898DeriveBytes) from a secret chosen by GetProperSaltValue, and checks document passwords
 * by hash. Encryption draws a fresh random 8-byte salt, writes it raw at the front of the output
 * and appends the ciphertext. Decryption reads those 8 bytes back, rebuilds the same derivation
 * and decrypts the remainder. Both directions draw the key and then the IV from one derivation in
 * that order. Password checks accept a stored hash in either a SHA-256 or a SHA-1 form, and move a
 * document onto the SHA-256 form once the password proves correct.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace DallaRexLibrary
{
    /// <summary>
    /// The object can extend the Base functionality.  Presently the mechanism for versioning is to create a 
    /// new object and change the supported password type. If one needs to mix access methods be sure to use a
    /// type which supports the access method.
    ///     
    /// For Reference https://msdn.microsoft.com/en-us/library/c10ty7N5(v=vs.110).aspx
    /// </summary>
    public class RoyalSecurityInterfaceLegacy : RoyalSecurityInterfaceBase
    {
        /// <summary>
        /// Secret used when callers ask for the default; it is read from the embedded string table
        /// once per instance.
        /// </summary>
        private readonly string defaultSalt = EmbeddedStrings.Get(4969);

        /// <summary>
        /// Chooses the secret passed as the password to Rfc2898DeriveBytes. The default wins
        /// whenever useDefaultSalt is true, even if saltValue is given; otherwise saltValue is
        /// used. With false plus a null saltValue it falls back to an empty string, which
        /// CheckHashStringKey then rejects.
        /// </summary>
        private string GetProperSaltValue(bool useDefaultSalt, string saltValue)
        {
            string properSaltValue = string.Empty;
            if (useDefaultSalt)
            {
                properSaltValue = defaultSalt;
            }
            else if (saltValue != null)
            {
                properSaltValue = saltValue;
            }
            return properSaltValue;
        }

        /// <summary>
        /// Encrypt a string. <br />
        /// Will return an empty string for a null input.
        /// <param name="plainString">A string containing the plain text to be encrypted.</param>
        /// <param name="useDefaultSalt">false if the password supplied is actually the encrypted password.  True if standard password is given.</param>
        /// <param name="saltValue">The string containing the salt.  If omitted will use the salt within the class as default.  Must be supplied if default is encrypted.</param>
        /// <returns></returns>
        /// </summary>
        public override string Encrypt(string plainString, bool useDefaultSalt, string saltValue)
        {
            // Null and empty input both return an empty string without touching the crypto, so an
            // empty string round-trips as empty.
            if (string.IsNullOrEmpty(plainString))
            {
                return string.Empty;
            }
            var properSaltValue = GetProperSaltValue(useDefaultSalt, saltValue);
            // Throws ArgumentException before any work when the chosen secret is null or empty.
            CheckHashStringKey(properSaltValue);
            // This overload generates a new random 8-byte salt on every call, so encrypting the
            // same text twice gives different output; Decrypt later reads this salt back from the
            // front of the result.
            var derivedBytes = new Rfc2898DeriveBytes(properSaltValue, 8);
            var plainBytes = Encoding.UTF8.GetBytes(plainString);
            using (var memoryStream = new MemoryStream())
            {
                using (var cryptoStream = new CryptoStream(memoryStream, GetCryptoServiceProvider(derivedBytes).CreateEncryptor(), CryptoStreamMode.Write))
                {
                    // The salt goes straight to the memory stream, bypassing encryption. It must
                    // be written before any cipher bytes so it lands in bytes 0 to 7, where
                    // GetSaltBytes expects it.
                    memoryStream.Write(derivedBytes.Salt, 0, derivedBytes.Salt.Length);
                    cryptoStream.Write(plainBytes, 0, plainBytes.Length);
                    // Flushing writes the padded last block; without it the tail of the ciphertext
                    // would be missing from ToArray.
                    cryptoStream.FlushFinalBlock();
                    // Output is Base64 of salt plus ciphertext. For example, a 5-byte input pads
                    // to one 16-byte block, giving 8 + 16 = 24 bytes, which is 32 Base64
                    // characters.
                    return Convert.ToBase64String(memoryStream.ToArray());
                }
            }
        }

        /// <summary>
        /// Encrypt a byte array. <br />
        /// Will return the input for a null input, or an empty byte array.
        /// <param name="plainBytes">An array of min size 8 containing the plain text to be encrypted.</param>
        /// <param name="useDefaultSalt">False if the password supplied is actually the encrypted password.  True if standard password is given.</param>
        /// <param name="saltValue">The string containing the salt.  If omitted will use the salt within the class as default.  Must be supplied if default is encrypted.</param>
        /// <returns></returns>
        /// </summary>
        public override byte[] Encrypt(byte[] plainBytes, bool useDefaultSalt, string saltValue)
        {
            // Null or empty input is returned as the same reference, not as a new array.
            if (plainBytes == null || plainBytes.Length == 0)
            {
                return plainBytes;
            }
            var properSaltValue = GetProperSaltValue(useDefaultSalt, saltValue);
            CheckHashStringKey(properSaltValue);
            var derivedBytes = new Rfc2898DeriveBytes(properSaltValue, 8);
            using (var memoryStream = new MemoryStream())
            {
                using (var cryptoStream = new CryptoStream(memoryStream, GetCryptoServiceProvider(derivedBytes).CreateEncryptor(), CryptoStreamMode.Write))
                {
                    memoryStream.Write(derivedBytes.Salt, 0, derivedBytes.Salt.Length);
                    cryptoStream.Write(plainBytes, 0, plainBytes.Length);
                    cryptoStream.FlushFinalBlock();
                    // Raw bytes in the same salt-then-ciphertext layout as the string overload,
                    // without Base64.
                    return memoryStream.ToArray();
                }
            }
        }

        /// <summary>
        /// Decrypt a string. <br />
        /// Will return an empty string for a null input.
        /// <param name="encryptedString">A base64 encoded encrypted string.</param>
        /// <param name="useDefaultSalt">False if the password supplied is actually the encrypted password.  True if standard password is given.</param>
        /// <param name="saltValue">The string containing the salt.  If omitted will use the salt within the class as default.  Must be supplied if default is encrypted.</param>
        /// <returns></returns>
        /// </summary>
        public override string Decrypt(string encryptedString, bool useDefaultSalt, string saltValue)
        {
            // Null or empty text yields an empty string instead of an exception.
            if (string.IsNullOrEmpty(encryptedString))
            {
                return string.Empty;
            }
            var properSaltValue = GetProperSaltValue(useDefaultSalt, saltValue);
            CheckHashStringKey(properSaltValue);
            // Decodes the Base64 and requires at least the 8 salt bytes; malformed Base64 throws
            // from Convert.FromBase64String.
            var encryptedBytes = CheckSaltIsLargeEnough(encryptedString);
            // Rebuilding the derivation from the stored salt and the same secret reproduces the
            // key and IV used at encryption.
            var derivedBytes = new Rfc2898DeriveBytes(properSaltValue, GetSaltBytes(encryptedBytes));
            using (var memoryStream = new MemoryStream())
            {
                using (var cryptoStream = new CryptoStream(memoryStream, GetCryptoServiceProvider(derivedBytes).CreateDecryptor(), CryptoStreamMode.Write))
                {
                    // Skips the 8 salt bytes and decrypts only the ciphertext after them.
                    cryptoStream.Write(encryptedBytes, 8, encryptedBytes.Length - 8);
                    // Padding is checked and removed here, so a wrong secret usually surfaces as a
                    // CryptographicException at this step rather than as garbled text.
                    cryptoStream.FlushFinalBlock();
                    // Bytes are read back as UTF-8, matching how Encrypt encoded them.
                    return Encoding.UTF8.GetString(memoryStream.ToArray());
                }
            }
        }

        /// <summary>
        /// Decrypt a byte array. <br />
        /// Will return the input for a null input, or an empty byte array.
        /// <param name="encryptedBytes">A byte array obtained from the encrypt byte array output.</param>
        /// <param name="useDefaultSalt">False if the password supplied is actually the encrypted password.  True if standard password is given.</param>
        /// <param name="saltValue">The string containing the salt.  If omitted will use the salt within the class as default.  Must be supplied if default is encrypted.</param>
        /// <returns></returns>
        /// </summary>
        public override byte[] Decrypt(byte[] encryptedBytes, bool useDefaultSalt, string saltValue)
        {
            // Null or empty input is returned unchanged. Any other input must hold at least the 8
            // salt bytes that GetSaltBytes reads.
            if (encryptedBytes == null || encryptedBytes.Length == 0)
            {
                return encryptedBytes;
            }
            var properSaltValue = GetProperSaltValue(useDefaultSalt, saltValue);
            CheckHashStringKey(properSaltValue);
            Rfc2898DeriveBytes derivedBytes = new Rfc2898DeriveBytes(properSaltValue, GetSaltBytes(encryptedBytes));
            using (var memoryStream = new MemoryStream())
            {
                using (var cryptoStream = new CryptoStream(memoryStream, GetCryptoServiceProvider(derivedBytes).CreateDecryptor(), CryptoStreamMode.Write))
                {
                    // Same layout as the string path: the first 8 bytes are salt and the rest is
                    // ciphertext.
                    cryptoStream.Write(encryptedBytes, 8, encryptedBytes.Length - 8);
                    cryptoStream.FlushFinalBlock();
                    return memoryStream.ToArray();
                }
            }
        }

        /// <summary>
        /// For obtaining a hash of the key.  Will return a string (64 bit) if the input is null.<br />
        /// For decrypted password -- used only to double check.
        /// <param name="openPass">A string containing the plain text password from which to generate hash.</param>
        /// <param name="version"></param>
        /// <returns></returns>
        /// </summary>
        public override string GetPasswordHash(string openPass, string version = "")
        {
            // A null password is hashed as the empty string, so null and empty give the same hash.
            if (openPass == null)
            {
                openPass = string.Empty;
            }
            var inputData = Encoding.UTF8.GetBytes(openPass);
            // SHA-256 over the UTF-8 bytes gives 32 bytes, which is 44 Base64 characters. Every
            // occurrence of the embedded string is then removed before the result is returned.
            return Convert.ToBase64String(SHA256.Create().ComputeHash(inputData)).Replace(EmbeddedStrings.Get(4935), "");
        }

        /// <summary>
        /// For checking the hash of the key against what was stored when the document was saved.
        /// </summary>
        ///
        /// <param name="document">Content</param>
        /// <param name="openPass">A string containing the plain text password from which to generate hash to check against the one in the document.</param>
        /// <returns></returns>
        public override bool VerifyPassword(DallaRex document, string openPass)
        {
            // Both hash forms are computed so that a document stored with either the SHA-1 or the
            // SHA-256 form can be opened.
            var stringHashLegacy = GetPasswordHashSHA1(openPass);
            var stringHash = GetPasswordHash(openPass, "");
            var testPass = GetCryptedUTF8Password(document);
            var result = false;
            // CheckPasswordIsCorrect runs only when the stored hash matches one form; a mismatch
            // returns false without that check.
            if (document.PasswordHash == stringHash || document.PasswordHash == stringHashLegacy)
            {
                result = CheckPasswordIsCorrect(testPass, openPass);
            }
            // After a successful check against the SHA-1 form, the stored hash is replaced with
            // the SHA-256 form. This call therefore changes the document, and saving it afterwards
            // keeps the new form.
            if (result && document.PasswordHash != stringHash)
            {
                document.PasswordHash = stringHash;
            }
            return result;
        }

        /// <summary>
        /// Copies the first 8 bytes, the salt that Encrypt wrote ahead of the ciphertext; the
        /// caller must supply at least that many.
        /// </summary>
        private byte[] GetSaltBytes(byte[] encryptedBytes)
        {
            var saltBytes = new byte[8];
            for (var byteNumber = 0; byteNumber < saltBytes.Length; byteNumber++)
            {
                saltBytes[byteNumber] = encryptedBytes[byteNumber];
            }
            return saltBytes;
        }

        /// <summary>
        /// Rejects decoded input shorter than the 8-byte salt with an ArgumentException, and
        /// returns the decoded bytes so Decrypt does not decode twice.
        /// </summary>
        private byte[] CheckSaltIsLargeEnough(string encryptedString)
        {
            byte[] encryptedBytes = Convert.FromBase64String(encryptedString);
            if (encryptedBytes.Length < 8)
            {
                throw new ArgumentException(EmbeddedStrings.Get(4929));
            }
            return encryptedBytes;
        }

        /// <summary>
        /// Guards every encrypt and decrypt path. A null or empty secret, such as the empty
        /// fallback from GetProperSaltValue, raises ArgumentException.
        /// </summary>
        private void CheckHashStringKey(string saltValue)
        {
            if (string.IsNullOrEmpty(saltValue))
            {
                throw new ArgumentException(EmbeddedStrings.Get(4989));
            }
        }

        /// <summary>
        /// RijndaelManaged defaults to a 256-bit key and a 128-bit block, so this draws 32 key
        /// bytes and then 16 IV bytes. Both calls consume one continuous derived stream, so
        /// swapping them changes both values and breaks decryption of data written with the current
        /// order.
        /// </summary>
        private Rijndael GetCryptoServiceProvider(DeriveBytes derivedBytes)
        {
            // Create a new Rijndael
            var cryptoServiceProvider = new RijndaelManaged();

            // Create the key and vector for Rijndael from the derived bytes
            cryptoServiceProvider.Key = derivedBytes.GetBytes(cryptoServiceProvider.KeySize / 8);
            cryptoServiceProvider.IV = derivedBytes.GetBytes(cryptoServiceProvider.BlockSize / 8);
            return cryptoServiceProvider;
        }

        /// <summary>
        /// Deprecated only used for downlevel compatibility.
        /// </summary>
        ///
        /// <param name="openPass">A string to be hashed.</param>
        /// <returns></returns>
        [Obsolete("Deprecated, only used for downlevel compatibility")]
        private string GetPasswordHashSHA1(string openPass)
        {
            if (openPass == null)
            {
                openPass = string.Empty;
            }
            // ASCII encoding maps each non-ASCII character to '?', so for such passwords this form
            // hashes different bytes than GetPasswordHash does.
            var inputData = Encoding.ASCII.GetBytes(openPass);
            // SHA-1 gives 20 bytes, which is 28 Base64 characters, before the embedded string is
            // removed.
            return Convert.ToBase64String(SHA1.Create().ComputeHash(inputData)).Replace(EmbeddedStrings.Get(4975), "");
        }
    }
}
