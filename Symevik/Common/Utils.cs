using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace Symevik.Common
{
    /// <summary>
    /// General helpers used by the pages: conversions, hashing, string cutting, file checks, cookies.
    /// </summary>
    public class Utils
    {
        #region Conversions

        /// <summary>Converts an object (a string, a number, a DataItem field) to int; defValue when it is null or not a whole number.</summary>
        public static int StrToInt(object expression, int defValue)
        {
            if (expression == null || expression == DBNull.Value)
            {
                return defValue;
            }
            if (expression is int)
            {
                return (int)expression;
            }
            if (expression is byte || expression is short || expression is long || expression is sbyte || expression is ushort || expression is uint)
            {
                long l = Convert.ToInt64(expression);
                return (l > int.MaxValue || l < int.MinValue) ? defValue : (int)l;
            }
            if (expression is bool)
            {
                return (bool)expression ? 1 : 0;
            }
            if (expression is System.Enum)
            {
                return Convert.ToInt32(expression);
            }
            return StrToInt(expression.ToString(), defValue);
        }

        /// <summary>Converts a string to int; defValue when it is empty or not a whole number in range.</summary>
        public static int StrToInt(string str, int defValue)
        {
            if (string.IsNullOrEmpty(str))
            {
                return defValue;
            }
            str = str.Trim();
            int result;
            if (int.TryParse(str, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out result))
            {
                return result;
            }
            return defValue;
        }

        /// <summary>Converts an object to double (invariant culture); defValue when it is not a number.</summary>
        public static double StrToFloat(object strValue, int defValue)
        {
            if (strValue == null || strValue == DBNull.Value)
            {
                return defValue;
            }
            double result;
            if (double.TryParse(strValue.ToString().Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out result))
            {
                return result;
            }
            return defValue;
        }

        #endregion

        #region Hashing

        /// <summary>MD5 of the UTF-8 bytes, as 32 lowercase hex digits.</summary>
        public static string MD5(string str)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                return ToHex(md5.ComputeHash(Encoding.UTF8.GetBytes(str ?? string.Empty)));
            }
        }

        /// <summary>SHA-256 of the UTF-8 bytes, as 64 lowercase hex digits.</summary>
        public static string SHA256(string str)
        {
            using (System.Security.Cryptography.SHA256 sha = System.Security.Cryptography.SHA256.Create())
            {
                return ToHex(sha.ComputeHash(Encoding.UTF8.GetBytes(str ?? string.Empty)));
            }
        }

        private static string ToHex(byte[] bytes)
        {
            StringBuilder sb = new StringBuilder(bytes.Length * 2);
            foreach (byte b in bytes)
            {
                sb.Append(b.ToString("x2"));
            }
            return sb.ToString();
        }

        #endregion

        #region Strings

        /// <summary>
        /// Cuts a string to a display length counted in bytes (a CJK or other wide character counts 2, an ASCII one 1)
        /// and appends tailString when something was cut.
        /// </summary>
        public static string GetSubString(string srcString, int length, string tailString)
        {
            if (string.IsNullOrEmpty(srcString) || length <= 0)
            {
                return string.Empty;
            }
            if (trueLength(srcString) <= length)
            {
                return srcString;
            }
            int tailLength = trueLength(tailString ?? string.Empty);
            int limit = Math.Max(length - tailLength, 0);
            StringBuilder sb = new StringBuilder();
            int count = 0;
            foreach (char c in srcString)
            {
                int w = c > 0xff ? 2 : 1;
                if (count + w > limit)
                {
                    break;
                }
                sb.Append(c);
                count += w;
            }
            return sb.ToString() + (tailString ?? string.Empty);
        }

        /// <summary>Cuts a string from startIndex to at most length characters; out-of-range values give what is there.</summary>
        public static string CutString(string str, int startIndex, int length)
        {
            if (string.IsNullOrEmpty(str) || startIndex >= str.Length || length <= 0)
            {
                return string.Empty;
            }
            if (startIndex < 0)
            {
                startIndex = 0;
            }
            if (startIndex + length > str.Length)
            {
                length = str.Length - startIndex;
            }
            return str.Substring(startIndex, length);
        }

        /// <summary>Display length: characters above 0xFF (Chinese and other wide characters) count 2.</summary>
        public static int trueLength(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return 0;
            }
            int len = 0;
            foreach (char c in str)
            {
                len += c > 0xff ? 2 : 1;
            }
            return len;
        }

        /// <summary>Splits on a separator string; an empty source gives an empty array.</summary>
        public static string[] SplitString(string strContent, string strSplit)
        {
            if (string.IsNullOrEmpty(strContent))
            {
                return new string[0];
            }
            if (string.IsNullOrEmpty(strSplit))
            {
                return new string[] { strContent };
            }
            return strContent.Split(new string[] { strSplit }, StringSplitOptions.None);
        }

        /// <summary>
        /// Replaces every match of a regular expression (case-insensitive) with the given text, taken literally.
        /// </summary>
        public static string Replace(string sourceString, string searchString, string replaceString)
        {
            if (string.IsNullOrEmpty(sourceString))
            {
                return sourceString ?? string.Empty;
            }
            string replacement = replaceString ?? string.Empty;
            return Regex.Replace(sourceString, searchString, delegate (Match m) { return replacement; }, RegexOptions.IgnoreCase);
        }

        /// <summary>Keeps letters, digits, '.', '@', '-', '_' and spaces; everything else (quotes, brackets, ...) is dropped.</summary>
        public static string CleanInput(string strIn)
        {
            if (string.IsNullOrEmpty(strIn))
            {
                return string.Empty;
            }
            return Regex.Replace(strIn.Trim(), @"[^\w\.@\- ]", string.Empty);
        }

        /// <summary>Removes HTML tags and decodes the common entities, leaving plain text.</summary>
        public static string ClearHtml(string strHtml)
        {
            if (string.IsNullOrEmpty(strHtml))
            {
                return string.Empty;
            }
            string text = Regex.Replace(strHtml, @"<script[^>]*?>.*?</script>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            text = Regex.Replace(text, @"<style[^>]*?>.*?</style>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            text = Regex.Replace(text, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<[^>]*>", string.Empty);
            return HttpUtility.HtmlDecode(text);
        }

        public static string HtmlEncode(string str)
        {
            return HttpUtility.HtmlEncode(str ?? string.Empty);
        }

        public static string HtmlDecode(string str)
        {
            return HttpUtility.HtmlDecode(str ?? string.Empty);
        }

        /// <summary>
        /// Turns a comma separated list from a form ("3, 5,x,7") into a safe SQL id list ("3,5,7");
        /// "0" when no valid id is left, so "IN (...)" stays valid and matches nothing.
        /// </summary>
        public static string GetIdList(string ids)
        {
            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrEmpty(ids))
            {
                foreach (string s in ids.Split(','))
                {
                    int id;
                    if (int.TryParse(s.Trim(), out id))
                    {
                        if (sb.Length > 0)
                        {
                            sb.Append(',');
                        }
                        sb.Append(id);
                    }
                }
            }
            return sb.Length == 0 ? "0" : sb.ToString();
        }

        /// <summary>Random string of letters and digits (mixed case).</summary>
        public static string GetRandomString(int length)
        {
            return RandomFrom("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789", length);
        }

        /// <summary>Random string of upper-case letters and digits (used for storage numbers).</summary>
        public static string GenerateRandom(int length)
        {
            return RandomFrom("ABCDEFGHJKLMNPQRSTUVWXYZ23456789", length);
        }

        private static string RandomFrom(string chars, int length)
        {
            byte[] data = new byte[Math.Max(length, 0)];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(data);
            }
            StringBuilder sb = new StringBuilder(length);
            foreach (byte b in data)
            {
                sb.Append(chars[b % chars.Length]);
            }
            return sb.ToString();
        }

        #endregion

        #region Validation

        /// <summary>True for a date "yyyy-M-d", optionally followed by a time "H:m" or "H:m:s", that is a real date.</summary>
        public static bool IsDateString(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return false;
            }
            str = str.Trim();
            if (!Regex.IsMatch(str, @"^\d{4}-\d{1,2}-\d{1,2}( \d{1,2}:\d{1,2}(:\d{1,2})?)?$"))
            {
                return false;
            }
            DateTime dt;
            return DateTime.TryParse(str, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dt);
        }

        public static bool IsDouble(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return false;
            }
            return Regex.IsMatch(str.Trim(), @"^[-+]?\d+(\.\d+)?$");
        }

        public static bool IsEmail(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return false;
            }
            return Regex.IsMatch(str.Trim(), @"^[\w\.\-+]+@[\w\-]+(\.[\w\-]+)+$");
        }

        /// <summary>True when the file name ends in an image extension (jpg, jpeg, gif, png, bmp).</summary>
        public static bool IsImgFilename(string filename)
        {
            if (string.IsNullOrEmpty(filename))
            {
                return false;
            }
            string ext = Path.GetExtension(filename.Trim()).ToLowerInvariant();
            return ext == ".jpg" || ext == ".jpeg" || ext == ".gif" || ext == ".png" || ext == ".bmp";
        }

        /// <summary>
        /// True when ip matches one entry of the list; an entry may end in "*" parts ("192.168.1.*") to match a range.
        /// Entries are trimmed (the list comes from a newline separated setting).
        /// </summary>
        public static bool InIPArray(string ip, string[] iparray)
        {
            if (string.IsNullOrEmpty(ip) || iparray == null)
            {
                return false;
            }
            string[] userip = ip.Split('.');
            foreach (string entry in iparray)
            {
                string e = entry.Trim();
                if (e.Length == 0)
                {
                    continue;
                }
                if (e == ip)
                {
                    return true;
                }
                string[] tmpip = e.Split('.');
                if (tmpip.Length != userip.Length)
                {
                    continue;
                }
                bool match = true;
                for (int j = 0; j < tmpip.Length; j++)
                {
                    if (tmpip[j] != "*" && tmpip[j] != userip[j])
                    {
                        match = false;
                        break;
                    }
                }
                if (match)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region Files

        /// <summary>Whether the file exists; pages join paths with "\\", which on Unix become "/".</summary>
        public static bool FileExists(string filename)
        {
            return !string.IsNullOrEmpty(filename) && File.Exists(Path.DirectorySeparatorChar == '/' ? filename.Replace('\\', '/') : filename);
        }

        public static bool ExistDir(string path)
        {
            return !string.IsNullOrEmpty(path) && Directory.Exists(path);
        }

        /// <summary>Creates the directory (and its parents); true when it exists afterwards.</summary>
        public static bool CreateDir(string path)
        {
            try
            {
                Directory.CreateDirectory(path);
                return Directory.Exists(path);
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        #endregion

        #region Web

        /// <summary>Writes a session cookie (path "/"); the value is URI-escaped so JSON and other text survive.</summary>
        public static void WriteCookie(string strName, string strValue)
        {
            HttpContext context = HttpContext.Current;
            if (context == null)
            {
                return;
            }
            HttpCookie cookie = context.Request.Cookies[strName] ?? new HttpCookie(strName);
            cookie.Value = Uri.EscapeDataString(strValue ?? string.Empty);
            cookie.Path = "/";
            context.Response.AppendCookie(cookie);
        }

        /// <summary>The client address: the first valid address in X-Forwarded-For (set by the proxy), else the connection address.</summary>
        public static string GetRealIP()
        {
            return SYMEVIKRequest.GetIP();
        }

        #endregion
    }
}
