using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using Newtonsoft.Json;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>
    /// The shopping cart: a member's lines live in table UserCart (a line leaves the cart when it is disabled),
    /// a visitor's in the cookie "SymevikCart" (URL-encoded JSON list of UserCartInfo), addressed by position.
    /// </summary>
    public class UserCart
    {
        private const string CookieName = "SymevikCart";

        #region members

        /// <summary>Sets the quantity of a member's cart line; 0 or less takes the line out of the cart.</summary>
        public void SetQuantity(int userId, Guid cartId, int quantity)
        {
            if (quantity <= 0)
            {
                SetDeleteStatus(userId, cartId, false);
                return;
            }
            DbHelper.Execute("UPDATE " + DbHelper.Table("UserCart") + " SET [Quantity]=@p2 WHERE [CartId]=@p0 AND [UserId]=@p1", cartId.ToString(), userId, quantity);
        }

        /// <summary>Keeps (true) or takes out (false) a member's cart line.</summary>
        public void SetDeleteStatus(int userId, Guid cartId, bool enabled)
        {
            DbHelper.Execute("UPDATE " + DbHelper.Table("UserCart") + " SET [Enabled]=@p2 WHERE [CartId]=@p0 AND [UserId]=@p1", cartId.ToString(), userId, enabled ? 1 : 0);
        }

        #endregion

        #region visitors

        private static List<UserCartInfo> ReadCookie()
        {
            HttpContext context = HttpContext.Current;
            if (context != null && context.Items[CookieName] is List<UserCartInfo>)
                return (List<UserCartInfo>)context.Items[CookieName];
            HttpCookie cookie = context == null ? null : context.Request.Cookies[CookieName];
            if (cookie == null || string.IsNullOrEmpty(cookie.Value))
                return new List<UserCartInfo>();
            try
            {
                return JsonConvert.DeserializeObject<List<UserCartInfo>>(HttpUtility.UrlDecode(cookie.Value)) ?? new List<UserCartInfo>();
            }
            catch (JsonException)
            {
                return new List<UserCartInfo>();
            }
        }

        private static void WriteCookie(List<UserCartInfo> lines)
        {
            HttpContext context = HttpContext.Current;
            if (context == null)
                return;
            HttpCookie cookie = new HttpCookie(CookieName, HttpUtility.UrlEncode(JsonConvert.SerializeObject(lines)));
            cookie.Expires = DateTime.Now.AddDays(7);
            cookie.Path = "/";
            context.Response.Cookies.Set(cookie);
            // Later reads in this request see the change.
            context.Items[CookieName] = lines;
        }

        /// <summary>Sets the quantity of the visitor's cart line at this position; 0 or less removes it.</summary>
        public void SetGoodsNumber(int index, int quantity)
        {
            List<UserCartInfo> lines = ReadCookie();
            if (index < 0 || index >= lines.Count)
                return;
            if (quantity <= 0)
                lines.RemoveAt(index);
            else
                lines[index].Quantity = quantity;
            WriteCookie(lines);
        }

        /// <summary>Removes the visitor's cart line at this position.</summary>
        public void DeleteGoodsFromCookie(int index)
        {
            List<UserCartInfo> lines = ReadCookie();
            if (index < 0 || index >= lines.Count)
                return;
            lines.RemoveAt(index);
            WriteCookie(lines);
        }

        #endregion

        /// <summary>The cart of a member (userId &gt; 0) or of the visitor of this request.</summary>
        public static IList<UserCartInfo> GetUserCartInfo(int userId)
        {
            if (userId <= 0)
                return ReadCookie();
            List<UserCartInfo> lines = new List<UserCartInfo>();
            DataTable dt = DbHelper.Query("SELECT [CartId],[UserId],[GoodsId],[GoodsName],[Price],[Quantity] FROM " + DbHelper.Table("UserCart")
                + " WHERE [UserId]=@p0 AND [Enabled]=1 ORDER BY [AddTime] ASC", userId);
            foreach (DataRow row in dt.Rows)
            {
                lines.Add(new UserCartInfo()
                {
                    CartId = new Guid(row["CartId"].ToString()),
                    UserId = Convert.ToInt32(row["UserId"]),
                    GoodsId = Convert.ToInt32(row["GoodsId"]),
                    GoodsName = row["GoodsName"] == DBNull.Value ? string.Empty : row["GoodsName"].ToString(),
                    Price = Convert.ToDecimal(row["Price"]),
                    Quantity = Convert.ToInt32(row["Quantity"])
                });
            }
            return lines;
        }

        /// <summary>Price times quantity over the cart of a member (userId &gt; 0) or of the visitor.</summary>
        public static void GetTotal(int userId, ref decimal total)
        {
            total = 0;
            foreach (UserCartInfo line in GetUserCartInfo(userId))
                total += line.Price * line.Quantity;
        }
    }
}
