using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Braroren.Security.TwinLoad.Helpers.Encryption
{
    /// <summary>
    /// Encrypts and decrypts the texts the program stores (installer password). AES with a key
    /// and vector fixed by the program: the same text always gives the same encrypted text, so
    /// callers may compare encrypted values, and what Encrypt gives Decrypt turns back.
    /// </summary>
    public class EncryptionHelper
    {
        /// <summary>
        /// Secret and salt from which the key and the vector are derived.
        /// </summary>
        private const string SECRET = "TwinLoad.Helpers.Encryption";
        private static readonly byte[] m_Salt = Encoding.UTF8.GetBytes("TwinLoad.Salt");

        private readonly byte[] m_Key;
        private readonly byte[] m_IV;

        /// <summary>
        /// Initializes a new instance of the <see cref="EncryptionHelper"/> class.
        /// </summary>
        public EncryptionHelper()
        {
            using (var derivation = new Rfc2898DeriveBytes(SECRET, m_Salt, 1000))
            {
                m_Key = derivation.GetBytes(32);
                m_IV = derivation.GetBytes(16);
            }
        }

        /// <summary>
        /// Encrypts a text. Null or empty gives an empty text.
        /// </summary>
        /// <param name="text">The plain text.</param>
        /// <returns>The encrypted text, in base 64.</returns>
        public string Encrypt(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }

            using (Aes aes = CreateAes())
            using (ICryptoTransform encryptor = aes.CreateEncryptor())
            {
                byte[] plain = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(Transform(encryptor, plain));
            }
        }

        /// <summary>
        /// Decrypts a text given by <see cref="Encrypt"/>. Null or empty gives an empty text.
        /// </summary>
        /// <param name="text">The encrypted text, in base 64.</param>
        /// <returns>The plain text.</returns>
        public string Decrypt(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }

            using (Aes aes = CreateAes())
            using (ICryptoTransform decryptor = aes.CreateDecryptor())
            {
                byte[] encrypted = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(Transform(decryptor, encrypted));
            }
        }

        private Aes CreateAes()
        {
            Aes aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            aes.Key = m_Key;
            aes.IV = m_IV;
            return aes;
        }

        private static byte[] Transform(ICryptoTransform transform, byte[] data)
        {
            using (var output = new MemoryStream())
            {
                using (var cryptoStream = new CryptoStream(output, transform, CryptoStreamMode.Write))
                {
                    cryptoStream.Write(data, 0, data.Length);
                }

                return output.ToArray();
            }
        }
    }
}
