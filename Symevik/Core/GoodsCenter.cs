using System;
using Symevik.Common;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>
    /// Goods items (table Goods) with their attribute values (GoodsAttribute), specification rows (SKU),
    /// links to content items (AboutGoods) and own shipping prices (ShippingPrice).
    /// </summary>
    public class GoodsCenter
    {
        /// <summary>
        /// One page of goods: pageIndex is 0-based, where and order are the caller's SQL fragments.
        /// The last argument is accepted for the callers' signature; rows always come from the database.
        /// </summary>
        public static IList<GoodsInfo> GetGoods(int pageIndex, int pageSize, string where, string order, bool fromDb)
        {
            return DbHelper.Page<GoodsInfo>("Goods", pageIndex, pageSize, where, string.IsNullOrEmpty(order) ? "ORDER BY [GoodsId] DESC" : order);
        }

        public static int GetGoodsCount(string where)
        {
            return DbHelper.Count("Goods", where);
        }

        public static GoodsInfo GetGoodsById(int goodsId)
        {
            return DbHelper.Single<GoodsInfo>("SELECT * FROM " + DbHelper.Table("Goods") + " WHERE [GoodsId]=@p0", goodsId);
        }

        /// <summary>Saves a new goods item with its attribute values and specifications; returns the new id, or 0 when another item has the same SKU.</summary>
        public int CreateGoods(GoodsInfo info, string attrIds, string attrValues, string idsList, string uniqueList, string idsValues, string priceList, string stockList, string skuList)
        {
            if (SkuTaken(info.SKU, 0))
                return 0;
            int id = DbHelper.Insert("Goods", info, "GoodsId");
            if (id > 0)
            {
                info.GoodsId = id;
                SaveAttributes(id, attrIds, attrValues);
                SaveSKU(id, idsList, uniqueList, idsValues, priceList, stockList, skuList);
            }
            return id;
        }

        /// <summary>Updates a goods item and replaces its attribute values and specifications; returns -1 when another item has the same SKU.</summary>
        public int UpdateGoods(GoodsInfo info, string attrIds, string attrValues, string idsList, string uniqueList, string idsValues, string priceList, string stockList, string skuList)
        {
            if (SkuTaken(info.SKU, info.GoodsId))
                return -1;
            int rows = DbHelper.Update("Goods", info, "GoodsId");
            SaveAttributes(info.GoodsId, attrIds, attrValues);
            SaveSKU(info.GoodsId, idsList, uniqueList, idsValues, priceList, stockList, skuList);
            return rows;
        }

        private static bool SkuTaken(string sku, int goodsId)
        {
            if (string.IsNullOrEmpty(sku) || sku.Trim() == string.Empty)
                return false;
            return DbHelper.ScalarInt("SELECT COUNT(*) FROM " + DbHelper.Table("Goods") + " WHERE [SKU]=@p0 AND [GoodsId]<>@p1", sku.Trim(), goodsId) > 0;
        }

        /// <summary>attrIds "5|6" (bar separated, ids may carry a control prefix) pairs by position with attrValues "red|S,M".</summary>
        private static void SaveAttributes(int goodsId, string attrIds, string attrValues)
        {
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("GoodsAttribute") + " WHERE [GoodsId]=@p0", goodsId);
            if (string.IsNullOrEmpty(attrIds))
                return;
            string[] ids = attrIds.Split('|');
            string[] values = (attrValues ?? string.Empty).Split('|');
            for (int i = 0; i < ids.Length; i++)
            {
                Match m = Regex.Match(ids[i], @"\d+$");
                int attrId = m.Success ? int.Parse(m.Value) : 0;
                if (attrId <= 0)
                    continue;
                string value = i < values.Length ? values[i].TrimEnd(',') : string.Empty;
                DbHelper.Execute("INSERT INTO " + DbHelper.Table("GoodsAttribute") + " ([GoodsId],[AttrId],[AttrValue]) VALUES (@p0,@p1,@p2)", goodsId, attrId, value);
            }
        }

        /// <summary>Each position of the bar-separated lists (led by uniqueList) is one specification row.</summary>
        private static void SaveSKU(int goodsId, string idsList, string uniqueList, string idsValues, string priceList, string stockList, string skuList)
        {
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("SKU") + " WHERE [GoodsId]=@p0", goodsId);
            if (string.IsNullOrEmpty(uniqueList))
                return;
            string[] signs = uniqueList.Split('|');
            string[] ids = (idsList ?? string.Empty).Split('|');
            string[] values = (idsValues ?? string.Empty).Split('|');
            string[] prices = (priceList ?? string.Empty).Split('|');
            string[] stocks = (stockList ?? string.Empty).Split('|');
            string[] skus = (skuList ?? string.Empty).Split('|');
            for (int i = 0; i < signs.Length; i++)
            {
                if (signs[i].Trim() == string.Empty)
                    continue;
                decimal price;
                int stock;
                decimal.TryParse(At(prices, i), NumberStyles.Number, CultureInfo.InvariantCulture, out price);
                int.TryParse(At(stocks, i), out stock);
                DbHelper.Execute("INSERT INTO " + DbHelper.Table("SKU") + " ([GoodsId],[UniqueSign],[AttrIds],[AttrValues],[Price],[Stock],[SKU]) VALUES (@p0,@p1,@p2,@p3,@p4,@p5,@p6)",
                    goodsId, signs[i].Trim(), At(ids, i), At(values, i), price, stock, At(skus, i));
            }
        }

        private static string At(string[] list, int i)
        {
            return i < list.Length ? list[i].Trim() : string.Empty;
        }

        public void DeleteGoods(int goodsId)
        {
            DeleteGoods(goodsId.ToString());
        }

        /// <summary>Deletes the goods items of a comma-separated id list with their attribute values, specifications, links and shipping prices.</summary>
        public void DeleteGoods(string goodsIds)
        {
            string ids = Utils.GetIdList(goodsIds);
            if (ids == string.Empty)
                return;
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("GoodsAttribute") + " WHERE [GoodsId] IN (" + ids + ")");
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("SKU") + " WHERE [GoodsId] IN (" + ids + ")");
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("AboutGoods") + " WHERE [GoodsId] IN (" + ids + ")");
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("ShippingPrice") + " WHERE [GoodsId] IN (" + ids + ")");
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("Goods") + " WHERE [GoodsId] IN (" + ids + ")");
        }

        public void UpdateGoodsStatus(int goodsId, byte statusId)
        {
            UpdateGoodsStatus(goodsId.ToString(), (int)statusId);
        }

        /// <summary>Sets the review status (0 pending, 99 approved) of the goods items in a comma-separated id list.</summary>
        public void UpdateGoodsStatus(string goodsIds, int statusId)
        {
            string ids = Utils.GetIdList(goodsIds);
            if (ids == string.Empty)
                return;
            DbHelper.Execute("UPDATE " + DbHelper.Table("Goods") + " SET [StatusId]=@p0 WHERE [GoodsId] IN (" + ids + ")", statusId);
        }

        public static IList<GoodsAttributeInfo> GetGoodsAttributeInfo(int goodsId)
        {
            return DbHelper.List<GoodsAttributeInfo>("SELECT * FROM " + DbHelper.Table("GoodsAttribute") + " WHERE [GoodsId]=@p0 ORDER BY [Id]", goodsId);
        }

        public static IList<SKUInfo> GetSKU(int goodsId)
        {
            return DbHelper.List<SKUInfo>("SELECT * FROM " + DbHelper.Table("SKU") + " WHERE [GoodsId]=@p0 ORDER BY [SKUId]", goodsId);
        }

        /// <summary>The content items of one model linked to a goods item.</summary>
        public static IList<AboutGoodsInfo> GetAboutGoodsInfoByGoodsId(int goodsId, int modelId)
        {
            return DbHelper.List<AboutGoodsInfo>("SELECT * FROM " + DbHelper.Table("AboutGoods") + " WHERE [GoodsId]=@p0 AND [ModelId]=@p1 ORDER BY [Id]", goodsId, modelId);
        }

        /// <summary>Replaces the goods item's links to content items of one model by the comma-separated content ids given (empty: no link).</summary>
        public void SetAboutGoods(int goodsId, int goodsType, string cntIds, int modelId)
        {
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("AboutGoods") + " WHERE [GoodsId]=@p0 AND [ModelId]=@p1", goodsId, modelId);
            string ids = Utils.GetIdList(cntIds);
            if (ids == string.Empty)
                return;
            foreach (string id in ids.Split(','))
            {
                DbHelper.Execute("INSERT INTO " + DbHelper.Table("AboutGoods") + " ([GoodsId],[GoodsType],[CntId],[ModelId]) VALUES (@p0,@p1,@p2,@p3)", goodsId, goodsType, int.Parse(id), modelId);
            }
        }

        public static ShippingPriceInfo GetShippingPriceByGoodsId(int goodsId)
        {
            return DbHelper.Single<ShippingPriceInfo>("SELECT [GoodsId],[Mail],[Express],[EMS] FROM " + DbHelper.Table("ShippingPrice") + " WHERE [GoodsId]=@p0", goodsId);
        }

        /// <summary>Stores the goods item's own mail, express and EMS prices (one row per goods item).</summary>
        public void SetShippingPrice(ShippingPriceInfo info)
        {
            DeleteShippingPrice(info.GoodsId);
            DbHelper.Execute("INSERT INTO " + DbHelper.Table("ShippingPrice") + " ([GoodsId],[Mail],[Express],[EMS]) VALUES (@p0,@p1,@p2,@p3)", info.GoodsId, info.Mail, info.Express, info.EMS);
        }

        public void DeleteShippingPrice(int goodsId)
        {
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("ShippingPrice") + " WHERE [GoodsId]=@p0", goodsId);
        }

    }
}
