using System;
using System.Security.Cryptography;
using System.Text;

namespace Symevik.Core
{
    /// <summary>Small generators: activation tokens and the site's registration code.</summary>
    public class SymevikToolKit
    {
        private const string TokenChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";

        /// <summary>A random token of letters and digits (for activation and mail links), from a cryptographic source.</summary>
        public static string CreateAuthStr(int length)
        {
            StringBuilder sb = new StringBuilder(length);
            byte[] buffer = new byte[4];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                for (int i = 0; i < length; i++)
                {
                    rng.GetBytes(buffer);
                    sb.Append(TokenChars[(int)(BitConverter.ToUInt32(buffer, 0) % (uint)TokenChars.Length)]);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// The registration code of a site: a digest of the owner's name and the host, in four groups of eight hex digits.
        /// It only names the installation; the serial number is still checked by the licence service.
        /// </summary>
        public static string CreateCode(string owner, string host)
        {
            string source = (owner ?? string.Empty).Trim() + "|" + (host ?? string.Empty).Trim().ToLowerInvariant();
            byte[] hash;
            using (MD5 md5 = MD5.Create())
            {
                hash = md5.ComputeHash(Encoding.UTF8.GetBytes(source));
            }
            string hex = BitConverter.ToString(hash).Replace("-", string.Empty);
            return hex.Substring(0, 8) + "-" + hex.Substring(8, 8) + "-" + hex.Substring(16, 8) + "-" + hex.Substring(24, 8);
        }
    }
}
