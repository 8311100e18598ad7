using System;
using System.Collections.Generic;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>Questions (ModelId 0) and complaints (ModelId 1) of users and their replies (tables Ask, AskAnswer).</summary>
    public class AskCenter
    {
        public static IList<AskInfo> GetAsk(int pageIndex, int pageSize, string where, string order)
        {
            return DbHelper.Page<AskInfo>("Ask", pageIndex, pageSize, where, order);
        }

        public static int GetAskCount(string where)
        {
            return DbHelper.Count("Ask", where);
        }

        public static AskInfo GetAskById(int askId)
        {
            return DbHelper.Single<AskInfo>("SELECT * FROM " + DbHelper.Table("Ask") + " WHERE [AskId]=@p0", askId);
        }

        /// <summary>The first <paramref name="top"/> replies matching (all of them when top is 0).</summary>
        public static IList<AskAnswerInfo> GetAskAnswer(int top, string where, string order)
        {
            return DbHelper.List<AskAnswerInfo>("SELECT * FROM " + DbHelper.Table("AskAnswer") + DbHelper.Where(where) + DbHelper.OrderBy(order)
                + (top > 0 ? " LIMIT " + top : string.Empty));
        }

        public int CreateAsk(AskInfo ask)
        {
            if (ask.AddTime == DateTime.MinValue)
                ask.AddTime = DateTime.Now;
            if (ask.UpdateTime == DateTime.MinValue)
                ask.UpdateTime = ask.AddTime;
            ask.AskId = DbHelper.Insert("Ask", ask, "AskId");
            return ask.AskId;
        }

        /// <summary>
        /// Adds a reply and updates its question: one more reply, the time, and ReplyStatus 1 when the staff
        /// answered (the answering administrator is recorded), 0 when the user wrote again.
        /// </summary>
        public int CreateAskAnswer(AskAnswerInfo answer)
        {
            if (answer.AddTime == DateTime.MinValue)
                answer.AddTime = DateTime.Now;
            answer.AnswerId = DbHelper.Insert("AskAnswer", answer, "AnswerId");
            if (answer.AnswerId > 0)
            {
                if (answer.IsAdmin)
                    DbHelper.Execute("UPDATE " + DbHelper.Table("Ask") + " SET [Replies]=[Replies]+1,[UpdateTime]=@p1,[ReplyStatus]=1,[AdminId]=@p2,[AdminName]=@p3 WHERE [AskId]=@p0",
                        answer.AskId, answer.AddTime, answer.AddUser, answer.AddUserName ?? string.Empty);
                else
                    DbHelper.Execute("UPDATE " + DbHelper.Table("Ask") + " SET [Replies]=[Replies]+1,[UpdateTime]=@p1,[ReplyStatus]=0 WHERE [AskId]=@p0",
                        answer.AskId, answer.AddTime);
            }
            return answer.AnswerId;
        }

        /// <summary>Deletes the listed questions (comma separated ids) with their replies.</summary>
        public void DeleteAsk(string askIds)
        {
            List<string> ids = new List<string>();
            foreach (string part in (askIds ?? string.Empty).Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id))
                    ids.Add(id.ToString());
            }
            if (ids.Count == 0)
                return;
            string list = string.Join(",", ids);
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("AskAnswer") + " WHERE [AskId] IN (" + list + ")");
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("Ask") + " WHERE [AskId] IN (" + list + ")");
        }
    }
}
