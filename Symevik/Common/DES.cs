using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Symevik.Common
{
    /// <summary>
    /// DES encryption of text with a text key: the key (UTF-8, cut or padded with '0' to 8 bytes) is both key and IV,
    /// CBC with PKCS7 padding, result in Base64.
    /// </summary>
    public class DES
    {
        private static byte[] KeyBytes(string key)
        {
            string k = (key ?? string.Empty);
            byte[] raw = Encoding.UTF8.GetBytes(k);
            byte[] result = new byte[8];
            for (int i = 0; i < 8; i++)
            {
                result[i] = i < raw.Length ? raw[i] : (byte)'0';
            }
            return result;
        }

        /// <summary>Encrypts text with the key; Base64 result.</summary>
        public static string Encode(string encryptString, string encryptKey)
        {
            byte[] key = KeyBytes(encryptKey);
            byte[] input = Encoding.UTF8.GetBytes(encryptString ?? string.Empty);
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(key, key), CryptoStreamMode.Write))
                {
                    cs.Write(input, 0, input.Length);
                    cs.FlushFinalBlock();
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }
    }
}
