using System;
using System.Collections.Generic;
using Symevik.Common;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>
    /// Shipping methods ([Symevik_Shipping]) with their route configs ([Symevik_ShippingConfig]) and the freight
    /// calculation the estimate, order and packing pages use.
    /// </summary>
    public class ShippingCenter
    {
        private static string ShippingTable { get { return DbHelper.Table("Shipping"); } }
        private static string ConfigTable { get { return DbHelper.Table("ShippingConfig"); } }

        /// <summary>
        /// Every shipping method with the fields of its first route config (a method without one has Origin and
        /// Destination 0), as one derived table so the pages' filters ([Origin], [Destination], [ShippingId],
        /// [SortId], ...) apply unchanged.
        /// </summary>
        private static string ConfigView
        {
            get
            {
                return "(SELECT s.*,IFNULL(c.[Origin],0) AS [Origin],IFNULL(c.[Destination],0) AS [Destination],"
                    + "IFNULL(c.[Agreement],'') AS [Agreement],IFNULL(c.[MustAgree],0) AS [MustAgree],"
                    + "IFNULL(c.[UseRegPoints],0) AS [UseRegPoints],IFNULL(c.[PrintTemplate],'') AS [PrintTemplate]"
                    + " FROM " + ShippingTable + " s"
                    + " LEFT JOIN (SELECT [ShippingId] AS [Sid],MIN([ConfigId]) AS [FirstId] FROM " + ConfigTable + " GROUP BY [ShippingId]) f ON f.[Sid]=s.[ShippingId]"
                    + " LEFT JOIN " + ConfigTable + " c ON c.[ConfigId]=f.[FirstId]) sc";
            }
        }

        #region 配送方式

        /// <summary>All shipping methods in display order (the list object can be kept in view state).</summary>
        public static IList<ShippingInfo> GetShipping()
        {
            return DbHelper.List<ShippingInfo>("SELECT * FROM " + ShippingTable + " ORDER BY [SortId] ASC,[ShippingId] ASC");
        }

        public static ShippingInfo GetShippingInfoById(int shippingId)
        {
            return DbHelper.Single<ShippingInfo>("SELECT * FROM " + ShippingTable + " WHERE [ShippingId]=@p0", shippingId);
        }

        public static string GetShippingNameById(int shippingId)
        {
            object name = DbHelper.Scalar("SELECT [ShippingName] FROM " + ShippingTable + " WHERE [ShippingId]=@p0", shippingId);
            return name == null ? string.Empty : name.ToString();
        }

        /// <summary>The volume divisor of a shipping method (0 when unknown: no volume weight).</summary>
        public static int GetHeavyVolume(int shippingId)
        {
            return DbHelper.ScalarInt("SELECT [HeavyVolume] FROM " + ShippingTable + " WHERE [ShippingId]=@p0", shippingId);
        }

        /// <summary>Adds a shipping method and returns its id.</summary>
        public int CreateShipping(ShippingInfo info)
        {
            return DbHelper.Insert("Shipping", info, "ShippingId");
        }

        public void UpdateShipping(ShippingInfo info)
        {
            DbHelper.Update("Shipping", info, "ShippingId");
        }

        /// <summary>Deletes the shipping methods of a comma-separated id list with their route configs.</summary>
        public void DeleteShipping(string ids)
        {
            string list = Utils.GetIdList(ids);
            if (list == string.Empty)
                return;
            DbHelper.Execute("DELETE FROM " + ShippingTable + " WHERE [ShippingId] IN (" + list + ")");
            DbHelper.Execute("DELETE FROM " + ConfigTable + " WHERE [ShippingId] IN (" + list + ")");
        }

        #endregion

        #region 线路设置

        /// <summary>The first top methods (0: all) with their route config that match the page's condition.</summary>
        public static IList<ShippingConfigInfo> GetShippingConfig(int top, string where, string order)
        {
            return DbHelper.List<ShippingConfigInfo>("SELECT * FROM " + ConfigView + DbHelper.Where(where) + DbHelper.OrderBy(order) + DbHelper.Limit(top));
        }

        /// <summary>One page (0-based index) of methods with their route config.</summary>
        public static IList<ShippingConfigInfo> GetShippingConfig(int pageIndex, int pageSize, string where, string order)
        {
            if (pageIndex < 0) pageIndex = 0;
            if (pageSize <= 0) pageSize = 20;
            return DbHelper.List<ShippingConfigInfo>("SELECT * FROM " + ConfigView + DbHelper.Where(where) + DbHelper.OrderBy(order)
                + " LIMIT " + (pageIndex * pageSize) + "," + pageSize);
        }

        public static int GetShippingConfigCount(string where)
        {
            return DbHelper.ScalarInt("SELECT COUNT(*) FROM " + ConfigView + DbHelper.Where(where));
        }

        /// <summary>
        /// The methods (with route config and print template) used by the orders of a comma-separated order id
        /// list; all methods when the list is empty.
        /// </summary>
        public static IList<ShippingConfigInfo> GetShippingConfig(string orderIds)
        {
            string list = Utils.GetIdList(orderIds);
            string where = list == string.Empty ? string.Empty
                : " WHERE [ShippingId] IN (SELECT [ShippingId] FROM " + DbHelper.Table("Order") + " WHERE [OrderId] IN (" + list + "))";
            return DbHelper.List<ShippingConfigInfo>("SELECT * FROM " + ConfigView + where + " ORDER BY [ShippingId] ASC");
        }

        /// <summary>A method with its route config, null when the method does not exist.</summary>
        public static ShippingConfigInfo GetTopShippingConfig(int shippingId)
        {
            return DbHelper.Single<ShippingConfigInfo>("SELECT * FROM " + ConfigView + " WHERE [ShippingId]=@p0", shippingId);
        }

        /// <summary>The route config rows matching the page's condition (top 0: all).</summary>
        public static IList<ShortShippingConfigInfo> GetShortShippingConfig(int top, string where, string order)
        {
            return DbHelper.List<ShortShippingConfigInfo>("SELECT * FROM " + ConfigTable + DbHelper.Where(where)
                + (string.IsNullOrEmpty(order) || order.Trim() == string.Empty ? " ORDER BY [ConfigId] ASC" : DbHelper.OrderBy(order)) + DbHelper.Limit(top));
        }

        /// <summary>
        /// The route config of a shipping method. A method without one gets a config with no agreement, no
        /// registration points and no template.
        /// </summary>
        public static ShortShippingConfigInfo GetShortShippingConfigById(int shippingId)
        {
            ShortShippingConfigInfo info = DbHelper.Single<ShortShippingConfigInfo>("SELECT * FROM " + ConfigTable + " WHERE [ShippingId]=@p0 ORDER BY [ConfigId] ASC LIMIT 1", shippingId);
            return info ?? new ShortShippingConfigInfo { ShippingId = (short)shippingId };
        }

        /// <summary>
        /// The print template file of a shipping method on a route; origin or destination 0 means any.
        /// Empty when none is set.
        /// </summary>
        public static string GetPrintTemplate(int shippingId, int origin, int destination)
        {
            object file = DbHelper.Scalar("SELECT [PrintTemplate] FROM " + ConfigTable + " WHERE [ShippingId]=@p0 AND [PrintTemplate]<>''"
                + " AND (@p1=0 OR [Origin]=@p1) AND (@p2=0 OR [Destination]=@p2) ORDER BY [ConfigId] ASC LIMIT 1", shippingId, origin, destination);
            return file == null ? string.Empty : file.ToString();
        }

        /// <summary>Adds a route config row.</summary>
        public void SetShippingConfig(ShortShippingConfigInfo info)
        {
            DbHelper.Insert("ShippingConfig", info, "ConfigId");
        }

        /// <summary>Removes every route config row of a shipping method.</summary>
        public void ClearShippingConfig(int shippingId)
        {
            DbHelper.Execute("DELETE FROM " + ConfigTable + " WHERE [ShippingId]=@p0", shippingId);
        }

        #endregion

        #region 运费计算

        /// <summary>
        /// Freight of one parcel. The first <paramref name="firstWeight"/> costs <paramref name="price"/>; every
        /// started <paramref name="addWeight"/> above it costs <paramref name="addPrice"/>. When the volume weight
        /// exceeds the actual weight by more than <paramref name="freeWeight"/>, that excess costs
        /// <paramref name="volumePrice"/> per weight unit. The sum is multiplied by <paramref name="discount"/>
        /// (0 or less counts as no discount). A parcel without weight and volume costs nothing.
        /// </summary>
        public static double CalShippingPrice(double weight, float firstWeight, float addWeight, double price, double addPrice,
            double discount, float freeWeight, double volumeWeight, double volumePrice)
        {
            if (weight <= 0 && volumeWeight <= 0)
                return 0;
            double fee = price;
            if (weight > firstWeight && addWeight > 0)
            {
                // Rounded to 6 places first so that 1.2 - 1 = 0.19999... does not count as an extra step.
                double steps = Math.Ceiling(Math.Round((weight - firstWeight) / addWeight, 6));
                fee += steps * addPrice;
            }
            double excess = volumeWeight - weight - (freeWeight > 0 ? freeWeight : 0);
            if (excess > 0 && volumePrice > 0)
                fee += excess * volumePrice;
            if (discount > 0)
                fee *= discount;
            return fee;
        }

        /// <summary>
        /// Freight of one parcel from its volume (length x width x height): the volume weight is
        /// volume / <paramref name="heavyVolume"/> (no volume weight when the divisor is 0).
        /// </summary>
        public static double CalShippingPrice(double weight, float firstWeight, float addWeight, double price, double addPrice,
            double discount, float freeWeight, double volume, double heavyVolume, double volumePrice)
        {
            double volumeWeight = heavyVolume > 0 ? volume / heavyVolume : 0;
            return CalShippingPrice(weight, firstWeight, addWeight, price, addPrice, discount, freeWeight, volumeWeight, volumePrice);
        }

        /// <summary>The volume surcharge of a parcel: volumePrice per unit the volume weight exceeds the weight.</summary>
        public static decimal CalHeavyPrice(decimal weight, decimal heavyWeight, decimal volumePrice)
        {
            return heavyWeight > weight ? Math.Round((heavyWeight - weight) * volumePrice, 2) : 0;
        }

        #endregion
    }
}
