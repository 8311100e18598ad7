/*
 * Stores visitor questions in one table and reads them back, either as a page or as a full list,
 * using the caller's where and order fragments. CreateYpComment stamps AddTime when it is blank.
 * ReplyComment sets Reply to 1 and stores the reply text and time. Deletion works by a single id
 * or by a comma-separated list. Times are written from the local clock as invariant-culture
 * "yyyy-MM-dd HH:mm:ss" text.
 */
using System;
using System.Collections.Generic;
using Symevik.Common;
using System.Globalization;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>Visitors' questions and the administrators' replies ([Symevik_Consultation]).</summary>
    public class Consultations
    {
        private static string Table
        {
            get { return DbHelper.Table("Consultation"); }
        }

        /// <summary>One page (0-based) of questions; paged false returns every matching one. Newest first unless ordered.</summary>
        public static IList<ConsultationInfo> GetConsultationInfo(int pageIndex, int pageSize, string where, string order, bool paged)
        {
            // A blank or whitespace-only order falls back to newest first by CommentId; pageIndex
            // and pageSize matter only when paged is true.
            if (string.IsNullOrEmpty(order) || order.Trim().Length == 0)
            {
                order = "ORDER BY [CommentId] DESC";
            }
            if (paged)
            {
                // Page takes the short table key, not the full name held in Table.
                return DbHelper.Page<ConsultationInfo>("Consultation", pageIndex, pageSize, where, order);
            }
            return DbHelper.List<ConsultationInfo>("SELECT * FROM " + Table + DbHelper.Where(where) + DbHelper.OrderBy(order));
        }

        public static int GetCommentCount(string where)
        {
            return DbHelper.Count("Consultation", where);
        }

        public static ConsultationInfo GetConsultationInfoById(int commentId)
        {
            return DbHelper.Single<ConsultationInfo>("SELECT * FROM " + Table + " WHERE [CommentId]=@p0", commentId);
        }

        /// <summary>Stores a new question; returns its id.</summary>
        public int CreateYpComment(ConsultationInfo info)
        {
            // A caller-supplied AddTime is stored unchanged; only an empty one gets the current
            // time.
            if (string.IsNullOrEmpty(info.AddTime))
            {
                info.AddTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            return DbHelper.Insert("Consultation", info, "CommentId");
        }

        /// <summary>Records the administrator's reply (and its time) to the question.</summary>
        public void ReplyComment(int commentId, string replyMessage)
        {
            // Replying again overwrites the earlier reply and its time; a null reply is stored as
            // empty.
            DbHelper.Execute("UPDATE " + Table + " SET [Reply]=1,[ReplyMessage]=@p0,[ReplyTime]=@p1 WHERE [CommentId]=@p2",
                replyMessage ?? string.Empty, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), commentId);
        }

        public void DeleteComment(int commentId)
        {
            DbHelper.Execute("DELETE FROM " + Table + " WHERE [CommentId]=@p0", commentId);
        }

        /// <summary>Deletes the questions of a comma-separated id list.</summary>
        public void DeleteComment(string ids)
        {
            string list = Utils.GetIdList(ids);
            // An empty id list runs no statement, since "IN ()" would be invalid SQL.
            if (list.Length > 0)
            {
                DbHelper.Execute("DELETE FROM " + Table + " WHERE [CommentId] IN (" + list + ")");
            }
        }
    }
}
