using System;
using System.Collections.Generic;
using Symevik.Common;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>
    /// Prepaid cards on sale ([Symevik_Prepaid]) and the cards members bought ([Symevik_UserPrepaid]).
    /// </summary>
    public class PrepaidCenter
    {
        /// <summary>Adds a card kind and returns its id.</summary>
        public int CreatePrepaid(PrepaidInfo prepaid)
        {
            prepaid.PrepaidId = DbHelper.Insert("Prepaid", prepaid, "PrepaidId");
            return prepaid.PrepaidId;
        }

        /// <summary>Saves a card kind; its sales and hits counters stay as they are.</summary>
        public void UpdatePrepaid(PrepaidInfo prepaid)
        {
            PrepaidInfo old = GetPrepaidById(prepaid.PrepaidId);
            if (old != null)
            {
                prepaid.Sales = old.Sales;
                prepaid.Hits = old.Hits;
            }
            DbHelper.Update("Prepaid", prepaid, "PrepaidId");
        }

        /// <summary>Deletes the card kinds of a comma separated id list.</summary>
        public void DeletePrepaid(string ids)
        {
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("Prepaid") + " WHERE [PrepaidId] IN (" + Utils.GetIdList(ids) + ")");
        }

        public static PrepaidInfo GetPrepaidById(int prepaidId)
        {
            return DbHelper.Single<PrepaidInfo>("SELECT * FROM " + DbHelper.Table("Prepaid") + " WHERE [PrepaidId]=@p0", prepaidId);
        }

        /// <summary>One page (0-based) of card kinds.</summary>
        public static IList<PrepaidInfo> GetPrepaid(int pageIndex, int pageSize, string where, string order)
        {
            return DbHelper.Page<PrepaidInfo>("Prepaid", pageIndex, pageSize, where, order);
        }

        /// <summary>The card kinds matching the condition; top 0 means all.</summary>
        public static IList<PrepaidInfo> GetPrepaid(int top, string where, string order)
        {
            return DbHelper.List<PrepaidInfo>("SELECT * FROM " + DbHelper.Table("Prepaid") + DbHelper.Where(where) + DbHelper.OrderBy(order)
                + (top > 0 ? " LIMIT " + top : string.Empty));
        }

        public static int GetPrepaidCount(string where)
        {
            return DbHelper.Count("Prepaid", where);
        }

        /// <summary>Records a card a member bought (one more sale of its kind) and returns its id.</summary>
        public int CreateUserPrepaid(UserPrepaidInfo card)
        {
            card.Id = DbHelper.Insert("UserPrepaid", card, "Id");
            if (card.Id > 0)
            {
                DbHelper.Execute("UPDATE " + DbHelper.Table("Prepaid") + " SET [Sales]=[Sales]+1 WHERE [PrepaidId]=@p0", card.PrepaidId);
            }
            return card.Id;
        }

        public void UpdateUserPrepaid(UserPrepaidInfo card)
        {
            DbHelper.Update("UserPrepaid", card, "Id");
        }

        /// <summary>The members' cards matching the condition; top 0 means all.</summary>
        public static IList<UserPrepaidInfo> GetUserPrepaid(int top, string where, string order)
        {
            return DbHelper.List<UserPrepaidInfo>("SELECT * FROM " + DbHelper.Table("UserPrepaid") + DbHelper.Where(where) + DbHelper.OrderBy(order)
                + (top > 0 ? " LIMIT " + top : string.Empty));
        }
    }
}
