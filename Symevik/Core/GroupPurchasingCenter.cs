using System;
using System.Collections.Generic;
using Symevik.Common;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>
    /// Group purchases (table GroupPurchasing; GroupType 0 goods group purchases, 1 site/voucher group purchases),
    /// the goods a group purchase is limited to (table GroupGoods) and the group purchase categories (table GroupCategory).
    /// </summary>
    public class GroupPurchasingCenter
    {
        #region group purchases

        /// <summary>
        /// One page of group purchases of every type: pageIndex is 0-based, where and order are the caller's SQL fragments.
        /// The last argument is accepted for the callers' signature; rows always come from the database.
        /// </summary>
        public static IList<ShortGroupPurchasingInfo> GetGroup(int pageIndex, int pageSize, string where, string order, bool fromDb)
        {
            return DbHelper.Page<ShortGroupPurchasingInfo>("GroupPurchasing", pageIndex, pageSize, where, Order(order));
        }

        public static int GetGroupCount(string where)
        {
            return DbHelper.Count("GroupPurchasing", where);
        }

        public static ShortGroupPurchasingInfo GetGroupPurchasingById(int groupId)
        {
            return DbHelper.Single<ShortGroupPurchasingInfo>("SELECT * FROM " + DbHelper.Table("GroupPurchasing") + " WHERE [GroupId]=@p0", groupId);
        }

        /// <summary>One page of group purchases with all their columns (the caller's where picks the type); page is the 1-based page number (0 too for the first).</summary>
        public static IList<SitePurchasingInfo> GetSitePurchasing(int page, int pageSize, string where, string order, bool fromDb)
        {
            return DbHelper.Page<SitePurchasingInfo>("GroupPurchasing", Math.Max(page - 1, 0), pageSize, where, Order(order));
        }

        public static int GetSitePurchasingCount(string where)
        {
            return DbHelper.Count("GroupPurchasing", where);
        }

        public static SitePurchasingInfo GetSitePurchasingByGroupId(int groupId)
        {
            return DbHelper.Single<SitePurchasingInfo>("SELECT * FROM " + DbHelper.Table("GroupPurchasing") + " WHERE [GroupId]=@p0", groupId);
        }

        /// <summary>One page of goods group purchases (GroupType 0) within the caller's where; page is the 1-based page number (0 too for the first).</summary>
        public static IList<FullSiteGoodsGroupInfo> GetSiteGoodsGroup(int page, int pageSize, string where, string order, bool fromDb)
        {
            return DbHelper.Page<FullSiteGoodsGroupInfo>("GroupPurchasing", Math.Max(page - 1, 0), pageSize, GoodsGroupWhere(where), Order(order));
        }

        public static int GetSiteGoodsGroupCount(string where)
        {
            return DbHelper.Count("GroupPurchasing", GoodsGroupWhere(where));
        }

        public static FullSiteGoodsGroupInfo GetSiteGoodsGroupById(int groupId)
        {
            return DbHelper.Single<FullSiteGoodsGroupInfo>("SELECT * FROM " + DbHelper.Table("GroupPurchasing") + " WHERE [GroupId]=@p0 AND [GroupType]=0", groupId);
        }

        private static string GoodsGroupWhere(string where)
        {
            string w = DbHelper.Where(where);
            return w == string.Empty ? "[GroupType] = 0" : "[GroupType] = 0 AND (" + w.Trim().Substring(6) + ")";
        }

        private static string Order(string order)
        {
            return string.IsNullOrEmpty(order) || order.Trim() == string.Empty ? "ORDER BY [SortId],[GroupId] DESC" : order;
        }

        /// <summary>Saves a new group purchase limited to the goods of a comma-separated id list ("0": none); returns the new id.</summary>
        public int CreateSitePurchasingInfo(SitePurchasingInfo info, string goodsIds)
        {
            int id = DbHelper.Insert("GroupPurchasing", info, "GroupId");
            if (id > 0)
                SaveGoods(id, goodsIds);
            return id;
        }

        public void UpdateSitePurchasingInfo(SitePurchasingInfo info, string goodsIds)
        {
            DbHelper.Update("GroupPurchasing", info, "GroupId");
            SaveGoods(info.GroupId, goodsIds);
        }

        /// <summary>Saves a new goods group purchase limited to the goods of a comma-separated id list ("0": none); returns the new id.</summary>
        public int CreateSiteGoodsGroup(FullSiteGoodsGroupInfo info, string goodsIds)
        {
            return CreateSitePurchasingInfo(info, goodsIds);
        }

        public void UpdateGoodsGroup(FullSiteGoodsGroupInfo info, string goodsIds)
        {
            UpdateSitePurchasingInfo(info, goodsIds);
        }

        private static void SaveGoods(int groupId, string goodsIds)
        {
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("GroupGoods") + " WHERE [GroupId]=@p0", groupId);
            string ids = Utils.GetIdList(goodsIds);
            if (ids == string.Empty)
                return;
            foreach (string id in ids.Split(','))
                DbHelper.Execute("INSERT INTO " + DbHelper.Table("GroupGoods") + " ([GroupId],[GoodsId]) VALUES (@p0,@p1)", groupId, int.Parse(id));
        }

        public void DeleteGroupPurchasing(int groupId)
        {
            DeleteGroupPurchasing(groupId.ToString());
        }

        /// <summary>Deletes the group purchases of a comma-separated id list with their goods links.</summary>
        public void DeleteGroupPurchasing(string groupIds)
        {
            string ids = Utils.GetIdList(groupIds);
            if (ids == string.Empty)
                return;
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("GroupGoods") + " WHERE [GroupId] IN (" + ids + ")");
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("GroupPurchasing") + " WHERE [GroupId] IN (" + ids + ")");
        }

        /// <summary>Takes a cancelled purchase off a group purchase: the buyer count drops by persons (never below 0), the total by amount.</summary>
        public void RemoverGroups(int groupId, int persons, decimal amount)
        {
            DbHelper.Execute("UPDATE " + DbHelper.Table("GroupPurchasing") + " SET [Groups]=CASE WHEN [Groups]>@p1 THEN [Groups]-@p1 ELSE 0 END,[Totals]=[Totals]-@p2 WHERE [GroupId]=@p0", groupId, persons, amount);
        }

        #endregion

        #region categories

        public static IList<GroupCategoryInfo> GetGroupCategoryInfo()
        {
            return DbHelper.List<GroupCategoryInfo>("SELECT * FROM " + DbHelper.Table("GroupCategory") + " ORDER BY [SortId],[CategoryId]");
        }

        public static GroupCategoryInfo GetGroupCategoryInfoById(int categoryId)
        {
            return DbHelper.Single<GroupCategoryInfo>("SELECT * FROM " + DbHelper.Table("GroupCategory") + " WHERE [CategoryId]=@p0", categoryId);
        }

        public int CreateCategory(string categoryName, short sortId)
        {
            return DbHelper.Insert("GroupCategory", new GroupCategoryInfo { CategoryName = categoryName, SortId = sortId }, "CategoryId");
        }

        public void UpdateCategory(GroupCategoryInfo info)
        {
            DbHelper.Update("GroupCategory", info, "CategoryId");
        }

        public void DeleteCategory(int categoryId)
        {
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("GroupCategory") + " WHERE [CategoryId]=@p0", categoryId);
        }

        #endregion
    }
}
