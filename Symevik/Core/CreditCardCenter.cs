using System;
using System.Collections.Generic;
using Symevik.Common;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>
    /// Credit cards members keep for offline payment ([Symevik_CreditCard]).
    /// </summary>
    public class CreditCardCenter
    {
        /// <summary>Adds a card and returns its id.</summary>
        public int CreateCreditCard(CreditCardInfo card)
        {
            card.CardId = DbHelper.Insert("CreditCard", card, "CardId");
            return card.CardId;
        }

        public void UpdateCreditCard(CreditCardInfo card)
        {
            DbHelper.Update("CreditCard", card, "CardId");
        }

        /// <summary>Deletes the cards of a comma separated id list.</summary>
        public void DeleteCreditCard(string ids)
        {
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("CreditCard") + " WHERE [CardId] IN (" + Utils.GetIdList(ids) + ")");
        }

        public static CreditCardInfo GetCreditCardById(int cardId)
        {
            return DbHelper.Single<CreditCardInfo>("SELECT * FROM " + DbHelper.Table("CreditCard") + " WHERE [CardId]=@p0", cardId);
        }

        /// <summary>The cards matching the condition; top 0 means all.</summary>
        public static IList<CreditCardInfo> GetCreditCard(int top, string where, string order)
        {
            return DbHelper.List<CreditCardInfo>("SELECT * FROM " + DbHelper.Table("CreditCard") + DbHelper.Where(where) + DbHelper.OrderBy(order)
                + (top > 0 ? " LIMIT " + top : string.Empty));
        }
    }
}
