/*
 * Handles focus pictures and their code templates in two parallel sets of DbHelper calls, each
 * with the same pattern: a list that is paged or complete, a lookup by id, and insert, update and
 * delete. Pictures also have a display query that filters by category and city and caps the count.
 * A picture whose CategoryId or CityId is 0 counts as matching any category or city. Reads are
 * static and writes need an instance.
 */
using System;
using System.Collections.Generic;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>Focus (slide) pictures ([Symevik_FocusAd]) and the code templates that publish them ([Symevik_FocusCode]).</summary>
    public class FocusAds
    {
        private static string AdTable
        {
            get { return DbHelper.Table("FocusAd"); }
        }

        private static string CodeTable
        {
            get { return DbHelper.Table("FocusCode"); }
        }

        #region pictures

        /// <summary>One page (0-based) of pictures; paged false returns every matching one.</summary>
        public static IList<FocusAd> GetFocusAd(int pageIndex, int pageSize, string where, string order, bool paged)
        {
            // A null, empty or whitespace order falls back to the highest SortId first, with ties
            // broken by the newest FocusId.
            if (string.IsNullOrEmpty(order) || order.Trim().Length == 0)
            {
                order = "ORDER BY [SortId] DESC,[FocusId] DESC";
            }
            // When paged is false, pageIndex and pageSize are ignored and every matching row is
            // returned in the chosen order.
            if (paged)
            {
                return DbHelper.Page<FocusAd>("FocusAd", pageIndex, pageSize, where, order);
            }
            return DbHelper.List<FocusAd>("SELECT * FROM " + AdTable + DbHelper.Where(where) + DbHelper.OrderBy(order));
        }

        /// <summary>
        /// The pictures to show for a category and a city, at most number of them (0: all), by SortId: a picture limited
        /// to another category or city is left out; 0 for categoryId or cityId takes any.
        /// </summary>
        public static IList<FocusAd> GetFocusAd(int categoryId, int cityId, int number)
        {
            // A condition is added only for a positive id, so 0 or a negative id places no limit
            // on that column.
            List<string> cond = new List<string>();
            if (categoryId > 0)
            {
                // For example, categoryId 5 keeps pictures with CategoryId 5 or 0, and leaves out
                // one with CategoryId 7.
                cond.Add("([CategoryId]=0 OR [CategoryId]=@p0)");
            }
            if (cityId > 0)
            {
                cond.Add("([CityId]=0 OR [CityId]=@p1)");
            }
            // Both ids are always passed as @p0 and @p1, even when their condition is absent, so
            // the placeholders keep fixed numbers. With no condition there is no WHERE, and every
            // picture is a candidate.
            return DbHelper.List<FocusAd>("SELECT * FROM " + AdTable + (cond.Count > 0 ? " WHERE " + string.Join(" AND ", cond) : string.Empty)
                + " ORDER BY [SortId] DESC,[FocusId] DESC" + DbHelper.Limit(number), categoryId, cityId);
        }

        public static FocusAd GetFocusAd(int focusId)
        {
            return DbHelper.Single<FocusAd>("SELECT * FROM " + AdTable + " WHERE [FocusId]=@p0", focusId);
        }

        public static int GetFocusCount(string where)
        {
            return DbHelper.Count("FocusAd", where);
        }

        public int CreateFocusAd(FocusAd info)
        {
            return DbHelper.Insert("FocusAd", info, "FocusId");
        }

        public void UpdateFocusAd(FocusAd info)
        {
            DbHelper.Update("FocusAd", info, "FocusId");
        }

        public void DeleteFocusAd(int focusId)
        {
            DbHelper.Execute("DELETE FROM " + AdTable + " WHERE [FocusId]=@p0", focusId);
        }

        #endregion

        #region code templates

        /// <summary>Every code template, by id.</summary>
        public static IList<FocusCodeInfo> GetFocusCode()
        {
            // Returns every template with no paging, in ascending CodeId order.
            return DbHelper.List<FocusCodeInfo>("SELECT * FROM " + CodeTable + " ORDER BY [CodeId]");
        }

        /// <summary>One page (0-based) of code templates; paged false returns every matching one.</summary>
        public static IList<FocusCodeInfo> GetFocusCode(int pageIndex, int pageSize, string where, string order, bool paged)
        {
            // A blank order falls back to ascending CodeId, unlike pictures, which default to the
            // highest SortId first.
            if (string.IsNullOrEmpty(order) || order.Trim().Length == 0)
            {
                order = "ORDER BY [CodeId]";
            }
            // When paged is false, pageIndex and pageSize are ignored and every matching template
            // is returned.
            if (paged)
            {
                return DbHelper.Page<FocusCodeInfo>("FocusCode", pageIndex, pageSize, where, order);
            }
            return DbHelper.List<FocusCodeInfo>("SELECT * FROM " + CodeTable + DbHelper.Where(where) + DbHelper.OrderBy(order));
        }

        public static FocusCodeInfo GetFocusCode(int codeId)
        {
            return DbHelper.Single<FocusCodeInfo>("SELECT * FROM " + CodeTable + " WHERE [CodeId]=@p0", codeId);
        }

        public int CreateFocusCode(FocusCodeInfo info)
        {
            return DbHelper.Insert("FocusCode", info, "CodeId");
        }

        public void UpdateFocusCode(FocusCodeInfo info)
        {
            DbHelper.Update("FocusCode", info, "CodeId");
        }

        public void DeleteFocusCode(int codeId)
        {
            DbHelper.Execute("DELETE FROM " + CodeTable + " WHERE [CodeId]=@p0", codeId);
        }

        #endregion
    }
}
