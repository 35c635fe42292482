using System;
using System.Security.Cryptography;
using System.Text;

namespace DataLeveringsKlientMinimalCLR
{
    /// <summary>
    /// Encrypts and decrypts short texts, such as the stored service password, with AES. Key and IV
    /// are derived from the database Guid, so only the same Guid decrypts what it encrypted.
    /// </summary>
    public class EncryptionSimpleAes
    {
        private readonly byte[] key;
        private readonly byte[] iv;

        public EncryptionSimpleAes(Guid databaseGuid)
        {
            using (var deriveBytes = new Rfc2898DeriveBytes(databaseGuid.ToString(), databaseGuid.ToByteArray(), 1000))
            {
                key = deriveBytes.GetBytes(32);
                iv = deriveBytes.GetBytes(16);
            }
        }

        public string Encrypt(string text)
        {
            using (var aes = Aes.Create())
            using (var encryptor = aes.CreateEncryptor(key, iv))
            {
                var bytes = Encoding.UTF8.GetBytes(text ?? string.Empty);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }

        public string Decrypt(string encryptedText)
        {
            using (var aes = Aes.Create())
            using (var decryptor = aes.CreateDecryptor(key, iv))
            {
                var bytes = Convert.FromBase64String(encryptedText ?? string.Empty);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }
    }
}
