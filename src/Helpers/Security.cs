using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Quanelio.Helpers
{
    public static class Security
    {
        static readonly byte[] Key = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("Quanelio.Practice.Key"));

        /// <summary>
        /// AES-encrypts the text with a fresh IV before it, as URL-safe Base64 (no '+', '/' or '='),
        /// so it can stand in a query string unescaped.
        /// </summary>
        public static string Encrypt(string text)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = Key;
                aes.GenerateIV();
                using (var output = new MemoryStream())
                {
                    output.Write(aes.IV, 0, aes.IV.Length);
                    using (var crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        var bytes = Encoding.UTF8.GetBytes(text);
                        crypto.Write(bytes, 0, bytes.Length);
                    }
                    return Convert.ToBase64String(output.ToArray()).TrimEnd('=').Replace('+', '-').Replace('/', '_');
                }
            }
        }
    }
}
