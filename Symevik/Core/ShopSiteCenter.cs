using System;
using Symevik.Common;
using System.Collections.Generic;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>The overseas shopping sites ([Symevik_ShopSite]), filed under the "shopsite" classes.</summary>
    public class ShopSiteCenter
    {
        private static string Table
        {
            get { return DbHelper.Table("ShopSite"); }
        }

        /// <summary>One page (0-based) of sites.</summary>
        public static IList<ShopSiteInfo> GetShopSite(int pageIndex, int pageSize, string where, string order)
        {
            return DbHelper.Page<ShopSiteInfo>("ShopSite", pageIndex, pageSize, where, string.IsNullOrEmpty(order) ? "ORDER BY [SiteId] DESC" : order);
        }

        /// <summary>The first number sites (every one when number is 0).</summary>
        public static IList<ShopSiteInfo> GetShopSite(int number, string where, string order)
        {
            return DbHelper.List<ShopSiteInfo>("SELECT * FROM " + Table + DbHelper.Where(where) + DbHelper.OrderBy(string.IsNullOrEmpty(order) ? "ORDER BY [SiteId] DESC" : order) + (number > 0 ? " LIMIT " + number : string.Empty));
        }

        public static int GetShopSiteCount(string where)
        {
            return DbHelper.Count("ShopSite", where);
        }

        public static ShopSiteInfo GetShopSiteById(int siteId)
        {
            return DbHelper.Single<ShopSiteInfo>("SELECT * FROM " + Table + " WHERE [SiteId]=@p0", siteId);
        }

        public int CreateShopSite(ShopSiteInfo info)
        {
            return DbHelper.Insert("ShopSite", info, "SiteId");
        }

        public void UpdateShopSite(ShopSiteInfo info)
        {
            DbHelper.Update("ShopSite", info, "SiteId");
        }

        /// <summary>Deletes the sites of a comma-separated id list; parts that are not ids are skipped.</summary>
        public void DeleteShopSite(string ids)
        {
            string list = Utils.GetIdList(ids);
            if (list.Length > 0)
            {
                DbHelper.Execute("DELETE FROM " + Table + " WHERE [SiteId] IN (" + list + ")");
            }
        }
    }
}
