using System;
using Symevik.Common;
using System.Collections.Generic;
using Symevik.Config;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>
    /// Parcels (waybills) of orders in [Symevik_Delivery] and their tracking events in [Symevik_Delivery_Track].
    /// </summary>
    public class DeliveryCenter
    {
        private static string DeliveryTable { get { return DbHelper.Table("Delivery"); } }
        private static string TrackTable { get { return DbHelper.Table("Delivery_Track"); } }

        /// <summary>
        /// Parcels joined with the sender data and state of their order. The parcel's own columns keep their names
        /// ([StatusId] is the parcel status); the order adds [OrderTime], [PaymentStatus], [ShippingStatus],
        /// [RefundStatus], [PrintStatus], [LastModifier], [AreaId], [ShippingOrder], the buyer fields, [GoodsPrice],
        /// [HouseId] (its warehouse), [Note] and [OrderRemark].
        /// </summary>
        private static string ListView
        {
            get
            {
                return "(SELECT d.*,IFNULL(o.[BuyerName],'') AS [BuyerName],IFNULL(o.[BuyerAddress],'') AS [BuyerAddress],"
                    + "IFNULL(o.[BuyerPhone],'') AS [BuyerPhone],IFNULL(o.[BuyerCellPhone],'') AS [BuyerCellPhone],"
                    + "IFNULL(o.[BuyerPostalcode],'') AS [BuyerPostalcode],IFNULL(o.[GoodsPrice],0) AS [GoodsPrice],"
                    + "IFNULL(o.[EnumId],0) AS [HouseId],IFNULL(o.[Note],'') AS [Note],IFNULL(o.[Remark],'') AS [OrderRemark],"
                    + "o.[OrderTime],IFNULL(o.[PaymentStatus],0) AS [PaymentStatus],IFNULL(o.[ShippingStatus],0) AS [ShippingStatus],"
                    + "IFNULL(o.[RefundStatus],0) AS [RefundStatus],IFNULL(o.[PrintStatus],0) AS [PrintStatus],"
                    + "IFNULL(o.[LastModifier],0) AS [LastModifier],IFNULL(o.[AreaId],0) AS [AreaId],IFNULL(o.[ShippingOrder],'') AS [ShippingOrder]"
                    + " FROM " + DeliveryTable + " d LEFT JOIN " + DbHelper.Table("Order") + " o ON o.[OrderId]=d.[OrderId]) dl";
            }
        }

        #region 运单

        /// <summary>The first top parcels (0: all) matching the page's condition.</summary>
        public static IList<DeliveryInfo> GetDelivery(int top, string where, string order)
        {
            return DbHelper.List<DeliveryInfo>("SELECT * FROM " + DeliveryTable + DbHelper.Where(where) + DbHelper.OrderBy(order) + DbHelper.Limit(top));
        }

        /// <summary>One page (0-based index) of parcels.</summary>
        public static IList<DeliveryInfo> GetDelivery(int pageIndex, int pageSize, string where, string order)
        {
            return DbHelper.Page<DeliveryInfo>("Delivery", pageIndex, pageSize, where, order);
        }

        public static int GetDeliveryCount(string where)
        {
            return DbHelper.Count("Delivery", where);
        }

        public static DeliveryInfo GetDeliveryById(int deliveryId)
        {
            return DbHelper.Single<DeliveryInfo>("SELECT * FROM " + DeliveryTable + " WHERE [DeliveryId]=@p0", deliveryId);
        }

        /// <summary>The parcel with this waybill number (the newest when several share it), null when none.</summary>
        public static DeliveryInfo GetDeliveryByDeliveryNo(string deliveryNo)
        {
            if (string.IsNullOrEmpty(deliveryNo) || deliveryNo.Trim() == string.Empty)
                return null;
            return DbHelper.Single<DeliveryInfo>("SELECT * FROM " + DeliveryTable + " WHERE [DeliveryNo]=@p0 ORDER BY [DeliveryId] DESC LIMIT 1", deliveryNo.Trim());
        }

        /// <summary>The waybill number of a parcel, empty when it has none or does not exist.</summary>
        public static string GetDeliveryNo(int deliveryId)
        {
            object no = DbHelper.Scalar("SELECT [DeliveryNo] FROM " + DeliveryTable + " WHERE [DeliveryId]=@p0", deliveryId);
            return no == null ? string.Empty : no.ToString();
        }

        /// <summary>The first top parcels (0: all) with their order's sender data.</summary>
        public static IList<DeliveryListInfo> GetDeliveryList(int top, string where, string order)
        {
            return DbHelper.List<DeliveryListInfo>("SELECT * FROM " + ListView + DbHelper.Where(where) + DbHelper.OrderBy(order) + DbHelper.Limit(top));
        }

        /// <summary>One page (0-based index) of parcels with their order's sender data.</summary>
        public static IList<DeliveryListInfo> GetDeliveryList(int pageIndex, int pageSize, string where, string order)
        {
            return DbHelper.List<DeliveryListInfo>("SELECT * FROM " + ListView + DbHelper.Where(where) + DbHelper.OrderBy(order) + DbHelper.Paging(pageIndex, pageSize));
        }

        public static int GetDeliveryListCount(string where)
        {
            return DbHelper.ScalarInt("SELECT COUNT(*) FROM " + ListView + DbHelper.Where(where));
        }

        /// <summary>
        /// A new, unused waybill number built from the site's pattern (general.config DeliveryNoRegular, e.g.
        /// "DN{Time}{Number}"): {Time} is the current time in DeliveryDateTimeFormat, {Area} the last digit of the
        /// user id and {Number} a running number of DeliveryFlowNumber digits, counted on from the numbers that
        /// already share the same leading part.
        /// </summary>
        public static string CreateDeliveryNo(int userId)
        {
            GeneralConfigInfo config = GeneralConfigs.GetConfig();
            string pattern = config == null || string.IsNullOrEmpty(config.DeliveryNoRegular) ? "{Time}{Number}" : config.DeliveryNoRegular;
            string format = config == null || string.IsNullOrEmpty(config.DeliveryDateTimeFormat) ? "yyMMdd" : config.DeliveryDateTimeFormat;
            int digits = config == null || config.DeliveryFlowNumber <= 0 ? 4 : config.DeliveryFlowNumber;
            if (!pattern.Contains("{Number}"))
                pattern += "{Number}";
            pattern = pattern.Replace("{Time}", DateTime.Now.ToString(format)).Replace("{Area}", (Math.Abs(userId) % 10).ToString());
            string prefix = pattern.Substring(0, pattern.IndexOf("{Number}"));
            int n = DbHelper.ScalarInt("SELECT COUNT(*) FROM " + DeliveryTable + " WHERE [DeliveryNo] LIKE CONCAT(@p0,'%')", prefix.Replace("%", "\\%").Replace("_", "\\_")) + 1;
            for (int tries = 0; tries < 100000; tries++, n++)
            {
                string no = pattern.Replace("{Number}", n.ToString().PadLeft(digits, '0'));
                if (DbHelper.ScalarInt("SELECT COUNT(*) FROM " + DeliveryTable + " WHERE [DeliveryNo]=@p0", no) == 0)
                    return no;
            }
            return pattern.Replace("{Number}", DateTime.Now.Ticks.ToString());
        }

        /// <summary>Adds a parcel and returns its id.</summary>
        public int CreateDelivery(DeliveryInfo info)
        {
            if (info.AddTime == DateTime.MinValue)
                info.AddTime = DateTime.Now;
            return DbHelper.Insert("Delivery", info, "DeliveryId");
        }

        public void UpdateDelivery(DeliveryInfo info)
        {
            DbHelper.Update("Delivery", info, "DeliveryId");
        }

        /// <summary>Deletes the parcels of a comma-separated id list with their tracking events.</summary>
        public void DeleteDelivery(string ids)
        {
            string list = Utils.GetIdList(ids);
            if (list == string.Empty)
                return;
            DbHelper.Execute("DELETE FROM " + DeliveryTable + " WHERE [DeliveryId] IN (" + list + ")");
            DbHelper.Execute("DELETE FROM " + TrackTable + " WHERE [DeliverId] IN (" + list + ")");
        }

        /// <summary>
        /// Gives a parcel its waybill number. Returns the number of parcels set (1), or 0 when the number is empty,
        /// the parcel does not exist or another parcel already has that number.
        /// </summary>
        public int SetDeliveryNo(int deliveryId, string deliveryNo)
        {
            if (string.IsNullOrEmpty(deliveryNo) || deliveryNo.Trim() == string.Empty)
                return 0;
            deliveryNo = deliveryNo.Trim();
            if (DbHelper.ScalarInt("SELECT COUNT(*) FROM " + DeliveryTable + " WHERE [DeliveryNo]=@p0 AND [DeliveryId]<>@p1", deliveryNo, deliveryId) > 0)
                return 0;
            return DbHelper.Execute("UPDATE " + DeliveryTable + " SET [DeliveryNo]=@p0 WHERE [DeliveryId]=@p1", deliveryNo, deliveryId);
        }

        #endregion

        #region 物流跟踪

        /// <summary>The first top tracking events (0: all) matching the page's condition.</summary>
        public static IList<TrackInfo> GetTrack(int top, string where, string order)
        {
            return DbHelper.List<TrackInfo>("SELECT * FROM " + TrackTable + DbHelper.Where(where) + DbHelper.OrderBy(order) + DbHelper.Limit(top));
        }

        /// <summary>One page (0-based index) of tracking events.</summary>
        public static IList<TrackInfo> GetTrack(int pageIndex, int pageSize, string where, string order)
        {
            return DbHelper.Page<TrackInfo>("Delivery_Track", pageIndex, pageSize, where, order);
        }

        public static int GetTrackCount(string where)
        {
            return DbHelper.Count("Delivery_Track", where);
        }

        public static TrackInfo GetTrackById(int tackId)
        {
            return DbHelper.Single<TrackInfo>("SELECT * FROM " + TrackTable + " WHERE [TackId]=@p0", tackId);
        }

        /// <summary>Adds a tracking event and returns its id.</summary>
        public int CreateTrack(TrackInfo info)
        {
            if (string.IsNullOrEmpty(info.ActionTime))
                info.ActionTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            return DbHelper.Insert("Delivery_Track", info, "TackId");
        }

        public void UpdateTrack(TrackInfo info)
        {
            DbHelper.Update("Delivery_Track", info, "TackId");
        }

        /// <summary>Deletes the tracking events of a comma-separated id list.</summary>
        public void DeleteTrack(string ids)
        {
            string list = Utils.GetIdList(ids);
            if (list == string.Empty)
                return;
            DbHelper.Execute("DELETE FROM " + TrackTable + " WHERE [TackId] IN (" + list + ")");
        }

        #endregion
    }
}
