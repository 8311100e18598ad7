using System.Collections.Generic;
using Symevik.Common;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>
    /// Currencies and their exchange rates in [Symevik_Currency]. A rate is the amount of the currency worth one
    /// yuan, so yuan = amount / rate.
    /// </summary>
    public class Currency
    {
        private static string CurrencyTable { get { return DbHelper.Table("Currency"); } }

        /// <summary>The first top currencies (0: all) matching the page's condition.</summary>
        public static IList<CurrencyInfo> GetCurrency(int top, string where, string order)
        {
            return DbHelper.List<CurrencyInfo>("SELECT * FROM " + CurrencyTable + DbHelper.Where(where) + DbHelper.OrderBy(order) + (top > 0 ? " LIMIT " + top : string.Empty));
        }

        /// <summary>One page (0-based index) of currencies.</summary>
        public static IList<CurrencyInfo> GetCurrency(int pageIndex, int pageSize, string where, string order)
        {
            return DbHelper.Page<CurrencyInfo>("Currency", pageIndex, pageSize, where, order);
        }

        public static int GetCurrencyCount(string where)
        {
            return DbHelper.Count("Currency", where);
        }

        public static CurrencyInfo GetCurrencyById(int id)
        {
            return DbHelper.Single<CurrencyInfo>("SELECT * FROM " + CurrencyTable + " WHERE [CId]=@p0", id);
        }

        public static CurrencyInfo GetCurrencyByCode(string code)
        {
            return DbHelper.Single<CurrencyInfo>("SELECT * FROM " + CurrencyTable + " WHERE [Code]=@p0 ORDER BY [CId] ASC LIMIT 1", code ?? string.Empty);
        }

        /// <summary>The symbol of a currency, empty for an unknown id.</summary>
        public static string GetSymbolById(int id)
        {
            object symbol = DbHelper.Scalar("SELECT [Symbol] FROM " + CurrencyTable + " WHERE [CId]=@p0", id);
            return symbol == null ? string.Empty : symbol.ToString();
        }

        /// <summary>The symbol of the currency of this name, empty when unknown.</summary>
        public static string GetSymbolByName(string name)
        {
            object symbol = DbHelper.Scalar("SELECT [Symbol] FROM " + CurrencyTable + " WHERE [Name]=@p0 ORDER BY [CId] ASC LIMIT 1", name ?? string.Empty);
            return symbol == null ? string.Empty : symbol.ToString();
        }

        public static double GetExchangeByCurrencyId(int id)
        {
            return Rate(DbHelper.Scalar("SELECT [ExchangeRate] FROM " + CurrencyTable + " WHERE [CId]=@p0", id));
        }

        public static double GetExchangeByCurrencyCode(string code)
        {
            return Rate(DbHelper.Scalar("SELECT [ExchangeRate] FROM " + CurrencyTable + " WHERE [Code]=@p0 ORDER BY [CId] ASC LIMIT 1", code ?? string.Empty));
        }

        public static double GetExchangeByCurrencyName(string name)
        {
            return Rate(DbHelper.Scalar("SELECT [ExchangeRate] FROM " + CurrencyTable + " WHERE [Name]=@p0 ORDER BY [CId] ASC LIMIT 1", name ?? string.Empty));
        }

        /// <summary>A stored rate; an unknown currency or a rate of 0 counts as yuan (1), so amounts are never divided by 0.</summary>
        private static double Rate(object value)
        {
            double rate = value == null ? 0 : System.Convert.ToDouble(value);
            return rate > 0 ? rate : 1;
        }

        /// <summary>Adds a currency (one marked default takes the mark from the others) and returns its id.</summary>
        public int CreateCurrency(CurrencyInfo info)
        {
            int id = DbHelper.Insert("Currency", info, "CId");
            if (id > 0 && info.IsDefault == 1)
                DbHelper.Execute("UPDATE " + CurrencyTable + " SET [IsDefault]=0 WHERE [CId]<>@p0", id);
            return id;
        }

        public void UpdateCurrency(CurrencyInfo info)
        {
            DbHelper.Update("Currency", info, "CId");
            if (info.IsDefault == 1)
                DbHelper.Execute("UPDATE " + CurrencyTable + " SET [IsDefault]=0 WHERE [CId]<>@p0", info.CId);
        }

        /// <summary>Deletes the currencies of a comma-separated id list.</summary>
        public void DeleteCurrency(string ids)
        {
            string list = Utils.GetIdList(ids);
            if (list != string.Empty)
                DbHelper.Execute("DELETE FROM " + CurrencyTable + " WHERE [CId] IN (" + list + ")");
        }
    }
}
