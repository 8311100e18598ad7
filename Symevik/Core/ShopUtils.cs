using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>
    /// Helpers of the shop pages: the user cookie, the cookie password cipher, thumbnails and
    /// small file operations.
    /// </summary>
    public static class ShopUtils
    {
        /// <summary>Name of the user cookie (values "userid" and "password").</summary>
        public const string UserCookieName = "symevikuser";

        #region user cookie

        /// <summary>
        /// Writes the user cookie: the uid and the user's stored password encrypted with
        /// passwordKey. expires is in minutes; 0 or less makes a session cookie.
        /// </summary>
        public static void WriteUserCookie(int uid, int expires, string passwordKey)
        {
            WriteUserCookie(uid, expires, passwordKey, string.Empty);
        }

        public static void WriteUserCookie(int uid, int expires, string passwordKey, string cookieDomain)
        {
            HttpContext context = HttpContext.Current;
            if (context == null || uid <= 0)
            {
                return;
            }
            UserInfo user = UserCenter.GetFullUserInfo(uid);
            if (user == null)
            {
                return;
            }
            HttpCookie cookie = new HttpCookie(UserCookieName);
            cookie.Values["userid"] = uid.ToString();
            cookie.Values["password"] = SetCookiePassword(user.Password ?? string.Empty, passwordKey);
            cookie.HttpOnly = true;
            if (expires > 0)
            {
                cookie.Expires = DateTime.Now.AddMinutes(expires);
            }
            if (!string.IsNullOrEmpty(cookieDomain))
            {
                cookie.Domain = cookieDomain;
            }
            context.Response.AppendCookie(cookie);
        }

        /// <summary>Expires the user cookie in the browser.</summary>
        public static void ClearUserCookie()
        {
            HttpContext context = HttpContext.Current;
            if (context == null)
            {
                return;
            }
            HttpCookie cookie = new HttpCookie(UserCookieName);
            cookie.Values.Clear();
            cookie.HttpOnly = true;
            cookie.Expires = DateTime.Now.AddYears(-1);
            context.Response.AppendCookie(cookie);
        }

        #endregion

        #region cookie password

        /// <summary>Encrypts text with DES under a key derived from key; the result is hex, safe in a cookie.</summary>
        public static string SetCookiePassword(string text, string key)
        {
            using (DESCryptoServiceProvider des = CreateDes(key))
            using (ICryptoTransform encryptor = des.CreateEncryptor())
            {
                byte[] plain = Encoding.UTF8.GetBytes(text ?? string.Empty);
                byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                StringBuilder hex = new StringBuilder(cipher.Length * 2);
                foreach (byte b in cipher)
                {
                    hex.Append(b.ToString("x2"));
                }
                return hex.ToString();
            }
        }

        /// <summary>Decrypts what SetCookiePassword made with the same key; "" when it does not decrypt.</summary>
        public static string GetCookiePassword(string cipherText, string key)
        {
            if (string.IsNullOrEmpty(cipherText) || cipherText.Length % 16 != 0)
            {
                return string.Empty;
            }
            try
            {
                byte[] cipher = new byte[cipherText.Length / 2];
                for (int i = 0; i < cipher.Length; i++)
                {
                    cipher[i] = Convert.ToByte(cipherText.Substring(i * 2, 2), 16);
                }
                using (DESCryptoServiceProvider des = CreateDes(key))
                using (ICryptoTransform decryptor = des.CreateDecryptor())
                {
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
                }
            }
            catch (FormatException)
            {
                return string.Empty;
            }
            catch (CryptographicException)
            {
                return string.Empty;
            }
        }

        /// <summary>DES with key and IV taken from the MD5 of the key text.</summary>
        private static DESCryptoServiceProvider CreateDes(string key)
        {
            byte[] hash;
            using (MD5 md5 = MD5.Create())
            {
                hash = md5.ComputeHash(Encoding.UTF8.GetBytes(key ?? string.Empty));
            }
            byte[] desKey = new byte[8];
            byte[] iv = new byte[8];
            Array.Copy(hash, 0, desKey, 0, 8);
            Array.Copy(hash, 8, iv, 0, 8);
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            des.Mode = CipherMode.CBC;
            des.Padding = PaddingMode.PKCS7;
            des.Key = desKey;
            des.IV = iv;
            return des;
        }

        #endregion

        #region images

        /// <summary>
        /// Writes a JPEG thumbnail of the image at originalImagePath (physical path) to thumbnailPath.
        /// mode: "HW" stretches to width x height, "W" keeps the width and scales the height, "H" keeps
        /// the height and scales the width, "Cut" crops the centre to the width:height ratio and scales it.
        /// </summary>
        public static void MakeThumbPhoto(string originalImagePath, string thumbnailPath, int width, int height, string mode)
        {
            using (Image original = Image.FromFile(originalImagePath))
            {
                int towidth = width;
                int toheight = height;
                int x = 0;
                int y = 0;
                int ow = original.Width;
                int oh = original.Height;

                switch (mode)
                {
                    case "HW":
                        break;
                    case "W":
                        toheight = original.Height * width / original.Width;
                        break;
                    case "H":
                        towidth = original.Width * height / original.Height;
                        break;
                    case "Cut":
                        if ((double)original.Width / original.Height > (double)towidth / toheight)
                        {
                            oh = original.Height;
                            ow = original.Height * towidth / toheight;
                            x = (original.Width - ow) / 2;
                        }
                        else
                        {
                            ow = original.Width;
                            oh = original.Width * toheight / towidth;
                            y = (original.Height - oh) / 2;
                        }
                        break;
                }
                if (towidth < 1) towidth = 1;
                if (toheight < 1) toheight = 1;

                string folder = Path.GetDirectoryName(thumbnailPath);
                if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                using (Bitmap bitmap = new Bitmap(towidth, toheight))
                {
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        g.SmoothingMode = SmoothingMode.HighQuality;
                        g.Clear(Color.White);
                        g.DrawImage(original, new Rectangle(0, 0, towidth, toheight), new Rectangle(x, y, ow, oh), GraphicsUnit.Pixel);
                    }
                    bitmap.Save(thumbnailPath, ImageFormat.Jpeg);
                }
            }
        }

        /// <summary>
        /// The URL a browser can load for a stored image path: absolute URLs and site paths stay,
        /// "~/..." is resolved against the application, a bare relative path gets a leading "/".
        /// </summary>
        public static string GetRealImageUrl(string imageUrl)
        {
            if (string.IsNullOrEmpty(imageUrl))
            {
                return string.Empty;
            }
            string url = imageUrl.Trim();
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("/"))
            {
                return url;
            }
            if (url.StartsWith("~/"))
            {
                return VirtualPathUtility.ToAbsolute(url);
            }
            return "/" + url;
        }

        #endregion

        #region files

        /// <summary>Deletes the file of a site URL such as "/upfiles/images/a.jpg"; missing files are ignored.</summary>
        public static void Delete_File(string fileUrl)
        {
            if (string.IsNullOrEmpty(fileUrl) || HttpContext.Current == null)
            {
                return;
            }
            string url = fileUrl.Trim();
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            if (!url.StartsWith("/") && !url.StartsWith("~/"))
            {
                url = "/" + url;
            }
            try
            {
                string path = HttpContext.Current.Server.MapPath(url);
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
            }
            catch (HttpException)
            {
                // a path outside the application is not deleted
            }
        }

        /// <summary>The text of a file (physical path) in the given encoding; "" when it does not exist.</summary>
        public static string Read_File(string path, Encoding encoding)
        {
            path = LocalPath(path);
            if (!File.Exists(path))
            {
                return string.Empty;
            }
            return File.ReadAllText(path, encoding);
        }

        /// <summary>Writes the text to a file (physical path), creating its folder; false when it cannot be written.</summary>
        public static bool Save_File(string path, string content, Encoding encoding)
        {
            try
            {
                path = LocalPath(path);
                string folder = Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                File.WriteAllText(path, content ?? string.Empty, encoding);
                return true;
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

        /// <summary>Callers join paths with "\\"; on Unix those become "/".</summary>
        private static string LocalPath(string path)
        {
            return path != null && Path.DirectorySeparatorChar == '/' ? path.Replace('\\', '/') : path;
        }

        #endregion
    }
}
