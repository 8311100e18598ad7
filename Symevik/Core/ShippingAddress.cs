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

        public void UpdateShippingAddress(ShippingAddressInfo address)
        {
            DbHelper.Update("ShippingAddress", address, "ShippingId");
        }

        /// <summary>Deletes the addresses of a comma separated id list.</summary>
        public void DeleteShippingAddress(string ids)
        {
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
