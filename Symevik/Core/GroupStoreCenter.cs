using System;
using System.Collections.Generic;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>Stores and merchants that offer group purchases (table GroupStore).</summary>
    public class GroupStoreCenter
    {
        /// <summary>
        /// One page of stores: page is the 1-based page number (0 too for the first), where and order are the caller's SQL fragments (no order: by SortId, newest first).
        /// The last argument is accepted for the callers' signature; rows always come from the database.
        /// </summary>
        public static IList<StoreGroupInfo> GetStore(int page, int pageSize, string where, string order, bool fromDb)
        {
            return DbHelper.Page<StoreGroupInfo>("GroupStore", Math.Max(page - 1, 0), pageSize, where, string.IsNullOrEmpty(order) ? "ORDER BY [SortId],[StoreId] DESC" : order);
        }

        public static int GetStoreCount(string where)
        {
            return DbHelper.Count("GroupStore", where);
        }

        public static StoreGroupInfo GetStoreById(int storeId)
        {
            return DbHelper.Single<StoreGroupInfo>("SELECT * FROM " + DbHelper.Table("GroupStore") + " WHERE [StoreId]=@p0", storeId);
        }

        /// <summary>The id of the store with this URL, 0 when there is none.</summary>
        public static int GetStoreIdByStoreUrl(string storeUrl)
        {
            return DbHelper.ScalarInt("SELECT [StoreId] FROM " + DbHelper.Table("GroupStore") + " WHERE [StoreUrl]=@p0 ORDER BY [StoreId] LIMIT 1", storeUrl ?? string.Empty);
        }

        public int CreateStore(StoreGroupInfo info)
        {
            return DbHelper.Insert("GroupStore", info, "StoreId");
        }

        public void UpdateStore(StoreGroupInfo info)
        {
            DbHelper.Update("GroupStore", info, "StoreId");
        }

        public void DeleteStore(int storeId)
        {
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("GroupStore") + " WHERE [StoreId]=@p0", storeId);
        }
    }
}
