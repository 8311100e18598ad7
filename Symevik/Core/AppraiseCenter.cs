/*
 * Reads, pages, counts, adds, updates and deletes order reviews through DbHelper, each method
 * working directly on the Appraise table. Times are kept as "yyyy-MM-dd HH:mm:ss" strings, filled
 * in only when the caller left them empty.
 */
using System;
using System.Collections.Generic;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>Reviews of orders (table Appraise).</summary>
    public class AppraiseCenter
    {
        public static IList<AppraiseInfo> GetAppraise(int pageIndex, int pageSize, string where, string order)
        {
            return DbHelper.Page<AppraiseInfo>("Appraise", pageIndex, pageSize, where, order);
        }

        public static int GetAppraiseCount(string where)
        {
            return DbHelper.Count("Appraise", where);
        }

        public static AppraiseInfo GetAppraiseById(int appraiseId)
        {
            return DbHelper.Single<AppraiseInfo>("SELECT * FROM " + DbHelper.Table("Appraise") + " WHERE [AppraiseId]=@p0", appraiseId);
        }

        public int CreateAppraise(AppraiseInfo appraise)
        {
            if (string.IsNullOrEmpty(appraise.AddTime))
                appraise.AddTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // Insert returns the new id, which is stored back on the object so the caller's
            // instance carries it.
            appraise.AppraiseId = DbHelper.Insert("Appraise", appraise, "AppraiseId");
            return appraise.AppraiseId;
        }

        /// <summary>Writes the review back; the first reply of the seller is stamped with its time.</summary>
        public void UpdateAppraise(AppraiseInfo appraise)
        {
            // Stamps only while SalerAddTime is empty, so later edits keep the time of the first
            // reply.
            if (!string.IsNullOrEmpty(appraise.SalerMessage) && string.IsNullOrEmpty(appraise.SalerAddTime))
                appraise.SalerAddTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            DbHelper.Update("Appraise", appraise, "AppraiseId");
        }

        /// <summary>Deletes the listed reviews (comma separated ids).</summary>
        public void DeleteAppraiseInfo(string appraiseIds)
        {
            List<string> ids = new List<string>();
            // A null list is treated as empty, and parts that do not parse as integers are
            // dropped; for example, "3, x,7" gives ids 3 and 7.
            foreach (string part in (appraiseIds ?? string.Empty).Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id))
                    ids.Add(id.ToString());
            }
            // When no part parsed, no statement runs at all.
            if (ids.Count > 0)
                DbHelper.Execute("DELETE FROM " + DbHelper.Table("Appraise") + " WHERE [AppraiseId] IN (" + string.Join(",", ids) + ")");
        }
    }
}
