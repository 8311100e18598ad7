/*
 * Reads and writes the site settings rows through DbHelper. The list can be paged or complete, and
 * falls back to SortId then id order. Single rows are fetched by id, and deletes take a
 * comma-separated id list. Reads are static and writes need an instance.
 */
using System;
using Symevik.Common;
using System.Collections.Generic;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>How goods details are read from partner shop sites ([Symevik_GatherConfig]).</summary>
    public class GatherConfig
    {
        private static string Table
        {
            get { return DbHelper.Table("GatherConfig"); }
        }

        /// <summary>One page (0-based) of site settings; paged false returns every matching one.</summary>
        public static IList<GatherConfigInfo> GetGatherConfig(int pageIndex, int pageSize, string where, string order, bool paged)
        {
            // A null, empty or whitespace order falls back to ascending SortId, with GatherId
            // breaking ties.
            if (string.IsNullOrEmpty(order) || order.Trim().Length == 0)
            {
                order = "ORDER BY [SortId],[GatherId]";
            }
            // When paged is false, pageIndex and pageSize are ignored and every matching row is
            // returned.
            if (paged)
            {
                return DbHelper.Page<GatherConfigInfo>("GatherConfig", pageIndex, pageSize, where, order);
            }
            return DbHelper.List<GatherConfigInfo>("SELECT * FROM " + Table + DbHelper.Where(where) + DbHelper.OrderBy(order));
        }

        public static int GetGatherCount(string where)
        {
            return DbHelper.Count("GatherConfig", where);
        }

        public static GatherConfigInfo GetGatherConfigById(int gatherId)
        {
            return DbHelper.Single<GatherConfigInfo>("SELECT * FROM " + Table + " WHERE [GatherId]=@p0", gatherId);
        }

        public int CreateGagherConfig(GatherConfigInfo info)
        {
            return DbHelper.Insert("GatherConfig", info, "GatherId");
        }

        public void UpdateGatherConfig(GatherConfigInfo info)
        {
            DbHelper.Update("GatherConfig", info, "GatherId");
        }

        /// <summary>Deletes the site settings of a comma-separated id list.</summary>
        public void DeleteGatherConfig(string ids)
        {
            string list = Utils.GetIdList(ids);
            // An empty id list skips the delete rather than sending "IN ()".
            if (list.Length > 0)
            {
                DbHelper.Execute("DELETE FROM " + Table + " WHERE [GatherId] IN (" + list + ")");
            }
        }
    }
}
