/*
 * Reads and writes word filter rows through DbHelper. The two list overloads order rows in
 * opposite directions by default: the paged one shows the newest filter first, while the
 * count-limited one lists filters in ascending id order and adds a LIMIT only for a positive
 * count. Reads are static and writes need an instance.
 */
using System;
using System.Collections.Generic;
using Symevik.Common;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>Word filters ([Symevik_FilterWords]) applied to the text a module shows (the carriers' tracking answers: "track").</summary>
    public class FilterWordsCenter
    {
        private static string Table
        {
            get { return DbHelper.Table("FilterWords"); }
        }

        /// <summary>One page (0-based) of filters.</summary>
        public static IList<FilterWordsInfo> GetFilterWords(int pageIndex, int pageSize, string where, string order)
        {
            // A null or empty order falls back to the highest FilterId first. A
            // blank-but-not-empty order is passed on as it is.
            return DbHelper.Page<FilterWordsInfo>("FilterWords", pageIndex, pageSize, where, string.IsNullOrEmpty(order) ? "ORDER BY [FilterId] DESC" : order);
        }

        /// <summary>The first number filters (every one when number is 0).</summary>
        public static IList<FilterWordsInfo> GetFilterWords(int number, string where, string order)
        {
            // For example, number 5 appends " LIMIT 5". A number of 0 or below appends nothing, so
            // every matching filter is returned.
            return DbHelper.List<FilterWordsInfo>("SELECT * FROM " + Table + DbHelper.Where(where) + DbHelper.OrderBy(string.IsNullOrEmpty(order) ? "ORDER BY [FilterId]" : order) + (number > 0 ? " LIMIT " + number : string.Empty));
        }

        public static int GetFilterWordsCount(string where)
        {
            return DbHelper.Count("FilterWords", where);
        }

        public static FilterWordsInfo GetFilterWordsById(int filterId)
        {
            return DbHelper.Single<FilterWordsInfo>("SELECT * FROM " + Table + " WHERE [FilterId]=@p0", filterId);
        }

        public int CreateFilterWords(FilterWordsInfo info)
        {
            return DbHelper.Insert("FilterWords", info, "FilterId");
        }

        public void UpdateFilterWords(FilterWordsInfo info)
        {
            DbHelper.Update("FilterWords", info, "FilterId");
        }

        /// <summary>Deletes the filters of a comma-separated id list.</summary>
        public void DeleteFilterWords(string ids)
        {
            string list = Utils.GetIdList(ids);
            // An empty id list skips the delete rather than building "IN ()".
            if (list.Length > 0)
            {
                DbHelper.Execute("DELETE FROM " + Table + " WHERE [FilterId] IN (" + list + ")");
            }
        }
    }
}
