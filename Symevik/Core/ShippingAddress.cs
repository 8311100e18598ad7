using System;
using System.Collections.Generic;
using Symevik.Common;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>
    /// Members' delivery addresses ([Symevik_ShippingAddress]).
    /// </summary>
    public class ShippingAddress
    {
        /// <summary>Adds an address and returns its id.</summary>
        public int AddUserShippingAddress(ShippingAddressInfo address)
        {
            address.ShippingId = DbHelper.Insert("ShippingAddress", address, "ShippingId");
            return address.ShippingId;
        }

        /// <summary>Saves an address; only the row that belongs to address.UserId is written (an address keeps its owner).</summary>
        public void UpdateShippingAddress(ShippingAddressInfo address)
        {
            if (DbHelper.Count("ShippingAddress", "[ShippingId]=@p0 AND [UserId]=@p1", address.ShippingId, address.UserId) > 0)
            {
                DbHelper.Update("ShippingAddress", address, "ShippingId");
            }
        }

        /// <summary>
        /// Deletes the addresses of a comma separated id list; in a request of a signed-in member only the member's own
        /// addresses among them.
        /// </summary>
        public void DeleteShippingAddress(string ids)
        {
            UserInfo user = PageBase.GetOnlineUser();
            if (user != null)
            {
                DbHelper.Execute("DELETE FROM " + DbHelper.Table("ShippingAddress") + " WHERE [ShippingId] IN (" + Utils.GetIdList(ids) + ") AND [UserId]=@p0", user.UserId);
                return;
            }
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("ShippingAddress") + " WHERE [ShippingId] IN (" + Utils.GetIdList(ids) + ")");
        }

        public static ShippingAddressInfo GetShippingAddressById(int shippingId)
        {
            return DbHelper.Single<ShippingAddressInfo>("SELECT * FROM " + DbHelper.Table("ShippingAddress") + " WHERE [ShippingId]=@p0", shippingId);
        }

        /// <summary>The addresses matching the condition (by id when no order is given); top 0 means all.</summary>
        public static IList<ShippingAddressInfo> GetShippingAddress(int top, string where, string order)
        {
            string orderBy = DbHelper.OrderBy(order);
            return DbHelper.List<ShippingAddressInfo>("SELECT * FROM " + DbHelper.Table("ShippingAddress") + DbHelper.Where(where)
                + (orderBy == string.Empty ? " ORDER BY [ShippingId]" : orderBy) + (top > 0 ? " LIMIT " + top : string.Empty));
        }

        public static int GetShippingAddressCount(string where)
        {
            return DbHelper.Count("ShippingAddress", where);
        }
    }
}
