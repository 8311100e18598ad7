using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using Symevik.Common;
using Symevik.Config;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>
    /// Orders and everything hanging off them: the order goods lines (parcels users announce and the warehouse
    /// receives, value-added services, bought-for and group-buy goods), order services, order logs, cancelling,
    /// status changes and the figures the back office shows.
    /// Tables: Order, OrderGoods, OrderService, OrderLog, GroupOrderGoods.
    /// Reading members are static; writing members belong to an instance, as the pages call them.
    /// </summary>
    public class OrderCenter
    {
        /// <summary>ModelId of a parcel line (and of a forwarding order), as the pages' own SQL names it.</summary>
        private const int ParcelModel = 2;
        /// <summary>OrderId of a parcel that is not packed into an order.</summary>
        private const int NoOrder = -1;
        /// <summary>OrderLog.ItemType of an entry about an order, and of one about an order goods line.</summary>
        private const int LogOfOrder = 0;
        private const int LogOfOrderGoods = 1;

        #region helpers

        /// <summary>A WHERE clause of our own condition and the page's fragment (which may be empty or start with WHERE/AND).</summary>
        private static string Where(string condition, string where)
        {
            string w = DbHelper.Where(where);
            if (w == string.Empty)
                return " WHERE " + condition;
            return " WHERE " + condition + " AND (" + w.Substring(" WHERE ".Length) + ")";
        }

        private static string Now()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        private static decimal ToDecimal(object value)
        {
            return value == null || value == DBNull.Value ? 0 : Convert.ToDecimal(value);
        }

        #endregion

        #region orders

        public static IList<OrderInfo> GetOrder(int pageIndex, int pageSize, string where, string order)
        {
            return DbHelper.Page<OrderInfo>("Order", pageIndex, pageSize, where, order);
        }

        /// <summary>The first <paramref name="top"/> orders matching (all of them when top is 0).</summary>
        public static IList<OrderInfo> GetOrder(int top, string where, string order)
        {
            return DbHelper.List<OrderInfo>("SELECT * FROM " + DbHelper.Table("Order") + DbHelper.Where(where) + DbHelper.OrderBy(order) + DbHelper.Limit(top));
        }

        public static int GetOrderCount(string where)
        {
            return DbHelper.Count("Order", where);
        }

        public static OrderInfo GetOrderById(int orderId)
        {
            return DbHelper.Single<OrderInfo>("SELECT * FROM " + DbHelper.Table("Order") + " WHERE [OrderId]=@p0", orderId);
        }

        public static OrderInfo GetOrderByOrderNo(string orderNo)
        {
            if (string.IsNullOrEmpty(orderNo))
                return null;
            return DbHelper.Single<OrderInfo>("SELECT * FROM " + DbHelper.Table("Order") + " WHERE [OrderNo]=@p0 ORDER BY [OrderId] DESC LIMIT 1", orderNo);
        }

        /// <summary>The id of the order with this number, 0 when there is none.</summary>
        public static int GetOrderIdByOrderNo(string orderNo)
        {
            if (string.IsNullOrEmpty(orderNo))
                return 0;
            return DbHelper.ScalarInt("SELECT [OrderId] FROM " + DbHelper.Table("Order") + " WHERE [OrderNo]=@p0 ORDER BY [OrderId] DESC LIMIT 1", orderNo.Trim());
        }

        /// <summary>The number of the order, "" when there is none.</summary>
        public static string GetOrderNo(int orderId)
        {
            object no = DbHelper.Scalar("SELECT [OrderNo] FROM " + DbHelper.Table("Order") + " WHERE [OrderId]=@p0", orderId);
            return no == null ? string.Empty : no.ToString();
        }

        /// <summary>
        /// A new order number from general.config: OrderNoRegular with {Time} or {date} (now in DateTimeFormat),
        /// {UserId}, and {Number} or {flow} (a running number of FlowNumber digits, counting up within the same
        /// prefix), e.g. "SE{date}{flow}" gives SE202403050001, SE202403050002, ...
        /// </summary>
        public static string CreateOrderNo(int userId)
        {
            GeneralConfigInfo config = GeneralConfigs.GetConfig();
            string rule = string.IsNullOrEmpty(config.OrderNoRegular) ? "{date}{flow}" : config.OrderNoRegular;
            string format = string.IsNullOrEmpty(config.DateTimeFormat) ? "yyyyMMdd" : config.DateTimeFormat;
            int digits = Convert.ToInt32(config.FlowNumber);
            if (digits <= 0)
                digits = 4;
            string time = DateTime.Now.ToString(format);
            string no = rule.Replace("{Time}", time).Replace("{date}", time).Replace("{UserId}", userId.ToString()).Replace("{flow}", "{Number}");
            if (!no.Contains("{Number}"))
                no += "{Number}";
            int at = no.IndexOf("{Number}", StringComparison.Ordinal);
            string prefix = no.Substring(0, at);
            string suffix = no.Substring(at + "{Number}".Length).Replace("{Number}", string.Empty);

            long last = 0;
            DataTable used = DbHelper.Query("SELECT [OrderNo] FROM " + DbHelper.Table("Order") + " WHERE LEFT([OrderNo], @p1)=@p0", prefix, prefix.Length);
            foreach (DataRow row in used.Rows)
            {
                string s = row[0].ToString();
                if (s.Length <= prefix.Length + suffix.Length || !s.EndsWith(suffix, StringComparison.Ordinal))
                    continue;
                long n;
                if (long.TryParse(s.Substring(prefix.Length, s.Length - prefix.Length - suffix.Length), out n) && n > last)
                    last = n;
            }
            string result;
            do
            {
                last++;
                result = prefix + last.ToString("D" + digits) + suffix;
            }
            while (GetOrderIdByOrderNo(result) > 0);
            return result;
        }

        public int CreateOrder(OrderInfo order)
        {
            if (order.OrderTime == DateTime.MinValue)
                order.OrderTime = DateTime.Now;
            order.OrderId = DbHelper.Insert("Order", order, "OrderId");
            return order.OrderId;
        }

        public void UpdateOrder(OrderInfo order)
        {
            DbHelper.Update("Order", order, "OrderId");
        }

        /// <summary>Sets the order's StatusId (0 open, 1 closed, 2 finished).</summary>
        public void UpdateOrderStatus(int orderId, int statusId)
        {
            DbHelper.Execute("UPDATE " + DbHelper.Table("Order") + " SET [StatusId]=@p1 WHERE [OrderId]=@p0", orderId, statusId);
        }

        /// <summary>Sets the order's ShippingStatus; shipping it (1, or 3 partly) stamps ShipTime once.</summary>
        public void UpdateOrderShippingStatus(int orderId, int shippingStatus)
        {
            DbHelper.Execute("UPDATE " + DbHelper.Table("Order") + " SET [ShippingStatus]=@p1 WHERE [OrderId]=@p0", orderId, shippingStatus);
            if (shippingStatus == 1 || shippingStatus == 3)
                DbHelper.Execute("UPDATE " + DbHelper.Table("Order") + " SET [ShipTime]=@p1 WHERE [OrderId]=@p0 AND ([ShipTime] IS NULL OR [ShipTime]='')", orderId, Now());
        }

        /// <summary>Marks the listed orders (comma separated ids) printed or not.</summary>
        public void UpdateOrderPrintStatus(string orderIds, int printStatus)
        {
            string ids = Utils.GetIdList(orderIds);
            if (ids != string.Empty)
                DbHelper.Execute("UPDATE " + DbHelper.Table("Order") + " SET [PrintStatus]=@p0 WHERE [OrderId] IN (" + ids + ")", printStatus);
        }

        /// <summary>An order nobody handles yet is taken by this administrator (LastModifier).</summary>
        public void CheckOrderLastModifier(int orderId, int adminId)
        {
            DbHelper.Execute("UPDATE " + DbHelper.Table("Order") + " SET [LastModifier]=@p1 WHERE [OrderId]=@p0 AND [LastModifier]<=0", orderId, adminId);
        }

        /// <summary>
        /// Deletes the listed orders (comma separated ids): their value-added service lines and unsent deliveries
        /// go with them, parcels not yet shipped go back to storage.
        /// </summary>
        public void DeleteOrder(string orderIds)
        {
            string ids = Utils.GetIdList(orderIds);
            if (ids == string.Empty)
                return;
            foreach (string id in ids.Split(','))
                ReleaseOrder(int.Parse(id));
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("Order") + " WHERE [OrderId] IN (" + ids + ")");
        }

        /// <summary>Takes an order's goods and unsent deliveries back: parcels return to storage, services and deliveries go.</summary>
        private void ReleaseOrder(int orderId)
        {
            DbHelper.Execute("UPDATE " + DbHelper.Table("OrderGoods") + " SET [OrderId]=@p1,[OrderNo]='',[IsShipped]=0 WHERE [OrderId]=@p0 AND [ModelId]=@p2 AND ([IsShipped]=0 OR [IsShipped]=2)",
                orderId, NoOrder, ParcelModel);
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("OrderGoods") + " WHERE [OrderId]=@p0 AND [ModelId]=@p1", orderId, (int)ModelType.ValueAdd);
            List<string> unsent = new List<string>();
            foreach (DeliveryInfo delivery in DbHelper.List<DeliveryInfo>("SELECT * FROM " + DbHelper.Table("Delivery") + " WHERE [OrderId]=@p0 AND ([DeliveryNo]='' OR [DeliveryNo] IS NULL)", orderId))
                unsent.Add(delivery.DeliveryId.ToString());
            if (unsent.Count > 0)
                new DeliveryCenter().DeleteDelivery(string.Join(",", unsent));
        }

        /// <summary>
        /// The user cancels an open, unshipped order of his: it is closed, its parcels go back to storage, and what
        /// he paid for it from his balance is booked back.
        /// </summary>
        public void SetOrderCancel(int orderId, int userId, string userName)
        {
            OrderInfo order = GetOrderById(orderId);
            if (order == null || order.UserId != userId || order.StatusId != 0 || order.ShippingStatus == 1 || order.ShippingStatus == 3)
                return;
            UpdateOrderStatus(orderId, 1);
            ReleaseOrder(orderId);

            decimal refund = 0;
            if (order.PaymentStatus == 1)
            {
                // What the payment took from the balance: the PAY entries of the account log for this order.
                refund = -ToDecimal(DbHelper.Scalar("SELECT SUM([UserMoney]) FROM " + DbHelper.Table("AcountLog")
                    + " WHERE [UserId]=@p0 AND [ItemId]=@p1 AND [ItemNo]=@p2 AND [ActionCode]='PAY'", order.UserId, orderId, order.OrderNo));
                if (refund > 0)
                {
                    UserCenter users = new UserCenter();
                    AcountDetail detail = new AcountDetail()
                    {
                        AddIn = refund,
                        AddInPoints = 0,
                        Earn = 0,
                        Promotion = 0,
                        PromotionPoints = 0,
                        UpPoints = 0,
                        UpTime = Now(),
                        UserId = order.UserId
                    };
                    users.UpdateUserAcount(detail);
                    AcountLogInfo log = new AcountLogInfo()
                    {
                        UserId = order.UserId,
                        UserMoney = refund,
                        FrozenMoney = 0,
                        RankPoints = 0,
                        PayPoints = 0,
                        ChangeTime = Now(),
                        ChangeDesc = "取消订单 (" + orderId + ")订单号为：" + order.OrderNo + "，退还已支付的" + refund.ToString("N2") + "元人民币。",
                        ChangeType = 3,
                        ActionCode = "REFUND",
                        ItemId = orderId,
                        ItemNo = order.OrderNo,
                        LogId = 0
                    };
                    users.CreateAcountLog(log);
                    users.AddUserScore(order.UserId, -(int)refund);
                }
            }

            CreateLog(new OrderLogInfo()
            {
                ActionCode = "ORDERCANCEL",
                ActionTime = Now(),
                ItemId = orderId,
                ItemType = LogOfOrder,
                Remark = userName + " 取消了订单 " + order.OrderNo + "，订单已关闭，包裹已退回仓库" + (refund > 0 ? "，已退还" + refund.ToString("N2") + "元人民币到帐户余额" : string.Empty) + "。",
                UserId = userId,
                UserName = userName
            });
        }

        /// <summary>Total weight of the orders matching.</summary>
        public static decimal GetWeight(string where)
        {
            return ToDecimal(DbHelper.Scalar("SELECT SUM([Weight]) FROM " + DbHelper.Table("Order") + DbHelper.Where(where)));
        }

        /// <summary>Sum of TotalPrice of the orders matching.</summary>
        public decimal GetTotals(string where)
        {
            return ToDecimal(DbHelper.Scalar("SELECT SUM([TotalPrice]) FROM " + DbHelper.Table("Order") + DbHelper.Where(where)));
        }

        /// <summary>Orders per day from the start day to the end day: ItemName the day of month, ItemValue the count.</summary>
        public IList<BaseClass> GetOrderCountStatisticByDay(DateTime start, DateTime end)
        {
            return ByDay("COUNT(*)", string.Empty, start, end);
        }

        /// <summary>Sales per day (TotalPrice of paid, unrefunded orders): ItemName the day of month, ItemValue the sum.</summary>
        public IList<BaseClass> GetOrderPriceStatisticByDay(DateTime start, DateTime end)
        {
            return ByDay("SUM([TotalPrice])", " AND [PaymentStatus]=1 AND [RefundStatus]=0", start, end);
        }

        private static IList<BaseClass> ByDay(string figure, string condition, DateTime start, DateTime end)
        {
            IList<BaseClass> list = new List<BaseClass>();
            DataTable dt = DbHelper.Query("SELECT DAY([OrderTime]) AS [D], " + figure + " AS [V] FROM " + DbHelper.Table("Order")
                + " WHERE [OrderTime]>=@p0 AND [OrderTime]<@p1" + condition + " GROUP BY DAY([OrderTime])", start.Date, end.Date.AddDays(1));
            foreach (DataRow row in dt.Rows)
            {
                list.Add(new BaseClass()
                {
                    ItemName = Convert.ToInt32(row["D"]).ToString(),
                    ItemValue = ToDecimal(row["V"]).ToString("0.##", CultureInfo.InvariantCulture)
                });
            }
            return list;
        }

        /// <summary>Orders per shipping method between two dates (yyyy-MM-dd, both days included): ItemName the method, ItemValue the count.</summary>
        public IList<BaseClass> GetOrderGoodsShippingStatistic(string startDate, string endDate)
        {
            IList<BaseClass> list = new List<BaseClass>();
            DateTime start = DateTime.Parse(startDate), end = DateTime.Parse(endDate);
            DataTable dt = DbHelper.Query("SELECT [ShippingName], COUNT(*) AS [V] FROM " + DbHelper.Table("Order")
                + " WHERE [OrderTime]>=@p0 AND [OrderTime]<@p1 GROUP BY [ShippingName] ORDER BY COUNT(*) DESC", start.Date, end.Date.AddDays(1));
            foreach (DataRow row in dt.Rows)
            {
                list.Add(new BaseClass()
                {
                    ItemName = row["ShippingName"] == DBNull.Value ? string.Empty : row["ShippingName"].ToString(),
                    ItemValue = Convert.ToInt32(row["V"]).ToString()
                });
            }
            return list;
        }

        /// <summary>The text of an order's ShippingStatus.</summary>
        public static string GetOrderShippingString(int status)
        {
            switch (status)
            {
                case 0: return "未发货";
                case 1: return "已发货";
                case 2: return "配货中";
                case 3: return "部分发货";
                default: return "未知状态";
            }
        }

        #endregion

        #region order goods

        /// <summary>
        /// One page of order goods lines. With <paramref name="paged"/> false every line matching is returned.
        /// </summary>
        public static IList<OrderGoodsInfo> GetOrderGoods(int pageIndex, int pageSize, string where, string order, bool paged)
        {
            if (!paged)
                return GetOrderGoods(0, where, order);
            return DbHelper.Page<OrderGoodsInfo>("OrderGoods", pageIndex, pageSize, where, order);
        }

        /// <summary>The first <paramref name="top"/> order goods lines matching (all of them when top is 0).</summary>
        public static IList<OrderGoodsInfo> GetOrderGoods(int top, string where, string order)
        {
            return DbHelper.List<OrderGoodsInfo>("SELECT * FROM " + DbHelper.Table("OrderGoods") + DbHelper.Where(where) + DbHelper.OrderBy(order) + DbHelper.Limit(top));
        }

        public static int GetOrderGoodsCount(string where)
        {
            return DbHelper.Count("OrderGoods", where);
        }

        public static OrderGoodsInfo GetOrderGoodsById(int orderGoodsId)
        {
            return DbHelper.Single<OrderGoodsInfo>("SELECT * FROM " + DbHelper.Table("OrderGoods") + " WHERE [OrderGoodsId]=@p0", orderGoodsId);
        }

        /// <summary>Every line of an order: its parcels and its value-added services.</summary>
        public static IList<OrderGoodsInfo> GetOrderGoodsByOrderId(int orderId)
        {
            return DbHelper.List<OrderGoodsInfo>("SELECT * FROM " + DbHelper.Table("OrderGoods") + " WHERE [OrderId]=@p0 ORDER BY [OrderGoodsId] ASC", orderId);
        }

        /// <summary>The id of the parcel announced with this tracking number, 0 when there is none.</summary>
        public static int GetOrderGoodsIdByShippingOrder(string shippingOrder)
        {
            if (string.IsNullOrEmpty(shippingOrder) || shippingOrder.Trim() == string.Empty)
                return 0;
            return DbHelper.ScalarInt("SELECT [OrderGoodsId] FROM " + DbHelper.Table("OrderGoods") + " WHERE [ShippingOrder]=@p0 ORDER BY [OrderGoodsId] DESC LIMIT 1", shippingOrder.Trim());
        }

        public int CreateOrderGoods(OrderGoodsInfo goods)
        {
            if (string.IsNullOrEmpty(goods.AddTime))
                goods.AddTime = Now();
            goods.OrderGoodsId = DbHelper.Insert("OrderGoods", goods, "OrderGoodsId");
            return goods.OrderGoodsId;
        }

        /// <summary>Writes the line back (a ReceiptInfo writes its parcel columns as well).</summary>
        public void UpdateOrderGoods(OrderGoodsInfo goods)
        {
            DbHelper.Update("OrderGoods", goods, "OrderGoodsId");
        }

        public void UpdateOrderGoodsAttribute(int orderGoodsId, string attribute)
        {
            DbHelper.Execute("UPDATE " + DbHelper.Table("OrderGoods") + " SET [Attribute]=@p1 WHERE [OrderGoodsId]=@p0", orderGoodsId, attribute ?? string.Empty);
        }

        public void UpdateOrderGoodsName(int orderGoodsId, string goodsName)
        {
            DbHelper.Execute("UPDATE " + DbHelper.Table("OrderGoods") + " SET [GoodsName]=@p1 WHERE [OrderGoodsId]=@p0", orderGoodsId, goodsName ?? string.Empty);
        }

        public void DeleteOrderGoods(int orderGoodsId)
        {
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("OrderGoods") + " WHERE [OrderGoodsId]=@p0", orderGoodsId);
        }

        /// <summary>Deletes announced parcels (comma separated ids) that have not arrived yet; parcels in storage stay.</summary>
        public void DeletePreOrderGoods(string orderGoodsIds)
        {
            string ids = Utils.GetIdList(orderGoodsIds);
            if (ids != string.Empty)
                DbHelper.Execute("DELETE FROM " + DbHelper.Table("OrderGoods") + " WHERE [OrderGoodsId] IN (" + ids + ") AND [ModelId]=@p0 AND [OrderId]<=0 AND [IsConfirmed]=0", ParcelModel);
        }

        /// <summary>A line nobody handles yet is taken by this administrator (LastModifier).</summary>
        public void CheckOrderGoodsLastModifier(int orderGoodsId, int adminId)
        {
            DbHelper.Execute("UPDATE " + DbHelper.Table("OrderGoods") + " SET [LastModifier]=@p1 WHERE [OrderGoodsId]=@p0 AND [LastModifier]<=0", orderGoodsId, adminId);
        }

        private static void SetGoodsFlag(string column, int orderGoodsId, int value)
        {
            DbHelper.Execute("UPDATE " + DbHelper.Table("OrderGoods") + " SET [" + column + "]=@p1 WHERE [OrderGoodsId]=@p0", orderGoodsId, value);
        }

        public void SetGoodsCancelStatus(int orderGoodsId, int status)
        {
            SetGoodsFlag("IsCenceled", orderGoodsId, status);
        }

        public void SetGoodsIsConfirmedStatus(int orderGoodsId, int status)
        {
            SetGoodsFlag("IsConfirmed", orderGoodsId, status);
        }

        public void SetGoodsIsFinishedStatus(int orderGoodsId, int status)
        {
            SetGoodsFlag("IsFinished", orderGoodsId, status);
        }

        public void SetGoodsIsPayedStatus(int orderGoodsId, int status)
        {
            SetGoodsFlag("IsPayed", orderGoodsId, status);
        }

        public void SetGoodsIsShippedStatus(int orderGoodsId, int status)
        {
            SetGoodsFlag("IsShipped", orderGoodsId, status);
        }

        /// <summary>Books the listed parcels (comma separated ids) into a warehouse.</summary>
        public void SetGoodsWarehouseId(string orderGoodsIds, int warehouseId)
        {
            string ids = Utils.GetIdList(orderGoodsIds);
            if (ids != string.Empty)
                DbHelper.Execute("UPDATE " + DbHelper.Table("OrderGoods") + " SET [EnumId]=@p0 WHERE [OrderGoodsId] IN (" + ids + ")", warehouseId);
        }

        /// <summary>Sets the pay flag of every line of an order.</summary>
        public void SetOrderGoodsIsPayedStatus(int orderId, int status)
        {
            DbHelper.Execute("UPDATE " + DbHelper.Table("OrderGoods") + " SET [IsPayed]=@p1 WHERE [OrderId]=@p0", orderId, status);
        }

        /// <summary>Sets the shipping flag of every line of an order.</summary>
        public void SetOrderGoodsIsShippedStatus(int orderId, int status)
        {
            DbHelper.Execute("UPDATE " + DbHelper.Table("OrderGoods") + " SET [IsShipped]=@p1 WHERE [OrderId]=@p0", orderId, status);
        }

        /// <summary>Packs the user's listed parcels (comma separated ids) still in storage into the order.</summary>
        public void SetOrderGoodsPackage(int userId, int orderId, string orderNo, string orderGoodsIds)
        {
            string ids = Utils.GetIdList(orderGoodsIds);
            if (ids != string.Empty)
                DbHelper.Execute("UPDATE " + DbHelper.Table("OrderGoods") + " SET [OrderId]=@p1,[OrderNo]=@p2 WHERE [UserId]=@p0 AND [OrderId]<=0 AND [OrderGoodsId] IN (" + ids + ")",
                    userId, orderId, orderNo ?? string.Empty);
        }

        public void SetOrderGoodsCustodialFee(int orderGoodsId, decimal custodialFee)
        {
            DbHelper.Execute("UPDATE " + DbHelper.Table("OrderGoods") + " SET [CustodialFee]=@p1 WHERE [OrderGoodsId]=@p0", orderGoodsId, custodialFee);
        }

        /// <summary>
        /// Storage fee of a parcel stored since <paramref name="custodialTime"/> in a warehouse: the days beyond the
        /// warehouse's free days (WarehousingFree) at its daily rate (Storage). 0 for a parcel not in storage.
        /// </summary>
        public static decimal CalCustodialFee(string custodialTime, int warehouseId)
        {
            DateTime since;
            if (string.IsNullOrEmpty(custodialTime) || !DateTime.TryParse(custodialTime, out since))
                return 0;
            WarehouseInfo house = WarehouseCenter.GetWarehouseById(warehouseId);
            if (house == null)
                return 0;
            int days = (DateTime.Now - since).Days;
            if (days <= 0)
                days = 1;
            int charged = days - Convert.ToInt32(house.WarehousingFree);
            if (charged <= 0)
                return 0;
            return Math.Round(charged * Convert.ToDecimal(house.Storage), 2);
        }

        /// <summary>Text of an order goods line's pay flag.</summary>
        public static string GetGoodsPayString(int status)
        {
            switch (status)
            {
                case 0: return "未付款";
                case 1: return "已付款";
                case 2: return "已订购";
                case 99: return "待付款";
                default: return "未知状态";
            }
        }

        /// <summary>Text of an order goods line's confirm flag.</summary>
        public static string GetGoodsConfirmString(int status)
        {
            switch (status)
            {
                case 0: return "未确认";
                case 1: return "已入库";
                case 2: return "已到货";
                case 3: return "等待确认收货";
                case 99: return "处理中";
                default: return "未知状态";
            }
        }

        /// <summary>Text of an order goods line's shipping flag.</summary>
        public static string GetGoodsShippingString(int status)
        {
            switch (status)
            {
                case 0: return "未发货";
                case 1: return "已发货";
                case 2: return "配货中";
                case 3: return "部分发货";
                default: return "未知状态";
            }
        }

        public static GroupOrderGoodsInfo GetGroupOrderGoodsById(int orderGoodsId)
        {
            return DbHelper.Single<GroupOrderGoodsInfo>("SELECT * FROM " + DbHelper.Table("GroupOrderGoods") + " WHERE [OrderGoodsId]=@p0", orderGoodsId);
        }

        public static int GetGroupOrderGoodsCount(string where)
        {
            return DbHelper.Count("GroupOrderGoods", where);
        }

        #endregion

        #region receipts (parcels)

        private static string ParcelWhere(string where)
        {
            return Where("[ModelId] = " + ParcelModel, where);
        }

        public static IList<ReceiptInfo> GetReceipt(int pageIndex, int pageSize, string where, string order)
        {
            if (pageIndex < 0)
                pageIndex = 0;
            return DbHelper.List<ReceiptInfo>("SELECT * FROM " + DbHelper.Table("OrderGoods") + ParcelWhere(where) + DbHelper.OrderBy(order)
                + " LIMIT " + (pageIndex * pageSize) + "," + pageSize);
        }

        /// <summary>The first <paramref name="top"/> parcels matching (all of them when top is 0).</summary>
        public static IList<ReceiptInfo> GetReceipt(int top, string where, string order)
        {
            return DbHelper.List<ReceiptInfo>("SELECT * FROM " + DbHelper.Table("OrderGoods") + ParcelWhere(where) + DbHelper.OrderBy(order) + DbHelper.Limit(top));
        }

        public static int GetReceiptCount(string where)
        {
            return DbHelper.ScalarInt("SELECT COUNT(*) FROM " + DbHelper.Table("OrderGoods") + ParcelWhere(where));
        }

        public static ReceiptInfo GetReceiptById(int orderGoodsId)
        {
            return DbHelper.Single<ReceiptInfo>("SELECT * FROM " + DbHelper.Table("OrderGoods") + " WHERE [OrderGoodsId]=@p0", orderGoodsId);
        }

        /// <summary>The latest parcel announced or booked with this tracking number.</summary>
        public static ReceiptInfo GetReceiptByShippingOrder(string shippingOrder)
        {
            if (string.IsNullOrEmpty(shippingOrder) || shippingOrder.Trim() == string.Empty)
                return null;
            return DbHelper.Single<ReceiptInfo>("SELECT * FROM " + DbHelper.Table("OrderGoods") + " WHERE [ShippingOrder]=@p0 AND [ModelId]=@p1 ORDER BY [OrderGoodsId] DESC LIMIT 1",
                shippingOrder.Trim(), ParcelModel);
        }

        /// <summary>The parcel with this tracking number and its owner, for the storage form.</summary>
        public static ReceiptListInfo GetReceiptListByShippingOrder(string shippingOrder)
        {
            ReceiptInfo r = GetReceiptByShippingOrder(shippingOrder);
            if (r == null)
                return null;
            return new ReceiptListInfo()
            {
                OrderGoodsId = r.OrderGoodsId,
                UserId = r.UserId,
                UserName = r.UserId > 0 ? UserCenter.GetUserName(r.UserId) : string.Empty,
                StorageNo = r.StorageNo,
                CodeNo = r.CodeNo,
                GoodsName = r.GoodsName,
                ShippingName = r.ShippingName,
                ShippingOrder = r.ShippingOrder,
                Quantity = r.Quantity,
                Weight = r.Weight,
                Length = r.Length,
                Width = r.Width,
                Height = r.Height,
                EnumId = r.EnumId,
                Location = r.Location,
                IsConfirmed = r.IsConfirmed,
                IsProblem = r.IsProblem,
                Remark = r.Remark
            };
        }

        /// <summary>Stores a new parcel and returns its id (also set on the entity).</summary>
        public int CreateReceipt(ReceiptInfo receipt)
        {
            if (string.IsNullOrEmpty(receipt.AddTime))
                receipt.AddTime = Now();
            if (string.IsNullOrEmpty(receipt.PreAddTime))
                receipt.PreAddTime = receipt.AddTime;
            receipt.OrderGoodsId = DbHelper.Insert("OrderGoods", receipt, "OrderGoodsId");
            return receipt.OrderGoodsId;
        }

        public void UpdateReceipt(ReceiptInfo receipt)
        {
            DbHelper.Update("OrderGoods", receipt, "OrderGoodsId");
        }

        #endregion

        #region order services

        public static IList<OrderServiceInfo> GetOrderService(int pageIndex, int pageSize, string where, string order)
        {
            return DbHelper.Page<OrderServiceInfo>("OrderService", pageIndex, pageSize, where, order);
        }

        /// <summary>The first <paramref name="top"/> service records matching (all of them when top is 0).</summary>
        public static IList<OrderServiceInfo> GetOrderService(int top, string where, string order)
        {
            return DbHelper.List<OrderServiceInfo>("SELECT * FROM " + DbHelper.Table("OrderService") + DbHelper.Where(where) + DbHelper.OrderBy(order) + DbHelper.Limit(top));
        }

        /// <summary>The value-added services chosen for an order: ItemValue the service id, ItemName its name.</summary>
        public static IList<BaseClass> GetOrderService(int orderId)
        {
            IList<BaseClass> list = new List<BaseClass>();
            DataTable dt = DbHelper.Query("SELECT [GoodsId],[GoodsName] FROM " + DbHelper.Table("OrderGoods")
                + " WHERE [OrderId]=@p0 AND [ModelId]=@p1 AND [IsCenceled]=0 ORDER BY [OrderGoodsId] ASC", orderId, (int)ModelType.ValueAdd);
            foreach (DataRow row in dt.Rows)
            {
                list.Add(new BaseClass()
                {
                    ItemName = row["GoodsName"] == DBNull.Value ? string.Empty : row["GoodsName"].ToString(),
                    ItemValue = Convert.ToInt32(row["GoodsId"]).ToString()
                });
            }
            return list;
        }

        public static int GetOrderServiceCount(string where)
        {
            return DbHelper.Count("OrderService", where);
        }

        public static OrderServiceInfo GetOrderServiceById(int recordId)
        {
            return DbHelper.Single<OrderServiceInfo>("SELECT * FROM " + DbHelper.Table("OrderService") + " WHERE [RecordId]=@p0", recordId);
        }

        public int CreateOrderService(OrderServiceInfo service)
        {
            if (service.AddTime == DateTime.MinValue)
                service.AddTime = DateTime.Now;
            service.RecordId = DbHelper.Insert("OrderService", service, "RecordId");
            return service.RecordId;
        }

        public void UpdateOrderService(OrderServiceInfo service)
        {
            DbHelper.Update("OrderService", service, "RecordId");
        }

        /// <summary>Deletes the listed service records (comma separated ids).</summary>
        public void DeleteOrderService(string recordIds)
        {
            string ids = Utils.GetIdList(recordIds);
            if (ids != string.Empty)
                DbHelper.Execute("DELETE FROM " + DbHelper.Table("OrderService") + " WHERE [RecordId] IN (" + ids + ")");
        }

        #endregion

        #region order logs

        public int CreateLog(OrderLogInfo log)
        {
            if (string.IsNullOrEmpty(log.ActionTime))
                log.ActionTime = Now();
            log.LogId = DbHelper.Insert("OrderLog", log, "LogId");
            return log.LogId;
        }

        /// <summary>One page of log entries; with <paramref name="paged"/> false every entry matching.</summary>
        public static IList<OrderLogInfo> GetLog(int pageIndex, int pageSize, string where, string order, bool paged)
        {
            if (!paged)
                return DbHelper.List<OrderLogInfo>("SELECT * FROM " + DbHelper.Table("OrderLog") + DbHelper.Where(where) + DbHelper.OrderBy(order));
            return DbHelper.Page<OrderLogInfo>("OrderLog", pageIndex, pageSize, where, order);
        }

        public static int GetLogCount(string where)
        {
            return DbHelper.Count("OrderLog", where);
        }

        /// <summary>The history of an order, oldest first.</summary>
        public static IList<OrderLogInfo> GetLogByOrderId(int orderId)
        {
            return DbHelper.List<OrderLogInfo>("SELECT * FROM " + DbHelper.Table("OrderLog") + " WHERE [ItemType]=@p0 AND [ItemId]=@p1 ORDER BY [LogId] ASC", LogOfOrder, orderId);
        }

        /// <summary>The history of an order goods line, oldest first.</summary>
        public static IList<OrderLogInfo> GetLogByOrderGoodsId(int orderGoodsId)
        {
            return DbHelper.List<OrderLogInfo>("SELECT * FROM " + DbHelper.Table("OrderLog") + " WHERE [ItemType]=@p0 AND [ItemId]=@p1 ORDER BY [LogId] ASC", LogOfOrderGoods, orderGoodsId);
        }

        #endregion
    }
}
