using System.Collections.Generic;
using Symevik.Common;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>Payment methods and their gateway credentials in [Symevik_Payment].</summary>
    public class Payments
    {
        private static string PaymentTable { get { return DbHelper.Table("Payment"); } }

        /// <summary>The enabled payment methods in display order (highest SortId first).</summary>
        public IList<PaymentInfo> GetPayment()
        {
            return DbHelper.List<PaymentInfo>("SELECT * FROM " + PaymentTable + " WHERE [StatusId]=1 ORDER BY [SortId] DESC,[PaymentId] ASC");
        }

        /// <summary>
        /// One page (0-based index) of payment methods; <paramref name="showAll"/> true lists the disabled ones too,
        /// false only the enabled ones.
        /// </summary>
        public IList<PaymentInfo> GetPayment(int pageIndex, int pageSize, string where, string order, bool showAll)
        {
            string condition = DbHelper.Where(where);
            if (!showAll)
                condition = condition == string.Empty ? " WHERE [StatusId]=1" : condition + " AND [StatusId]=1";
            return DbHelper.Page<PaymentInfo>("Payment", pageIndex, pageSize, condition, order);
        }

        public int GetPaymentCount(string where)
        {
            return DbHelper.Count("Payment", where);
        }

        public PaymentInfo GetPaymentById(int paymentId)
        {
            return DbHelper.Single<PaymentInfo>("SELECT * FROM " + PaymentTable + " WHERE [PaymentId]=@p0", paymentId);
        }

        /// <summary>The enabled online payment method of a gateway ("alipaydual", "chinabank", ...), null when there is none.</summary>
        public PaymentInfo GetOnlinePaymentByGateway(string gateway)
        {
            return DbHelper.Single<PaymentInfo>("SELECT * FROM " + PaymentTable + " WHERE [Gateway]=@p0 AND [StatusId]=1 AND [IsOnline]=1 ORDER BY [SortId] DESC,[PaymentId] ASC LIMIT 1", gateway);
        }

        /// <summary>The name of the payment method of a gateway; the gateway name itself when there is none.</summary>
        public string GetPaymentNameByGateway(string gateway)
        {
            object name = DbHelper.Scalar("SELECT [PaymentName] FROM " + PaymentTable + " WHERE [Gateway]=@p0 ORDER BY [StatusId] DESC,[PaymentId] ASC LIMIT 1", gateway);
            return name == null ? gateway : name.ToString();
        }

        /// <summary>Adds a payment method and returns its id.</summary>
        public int CreatePayment(PaymentInfo info)
        {
            return DbHelper.Insert("Payment", info, "PaymentId");
        }

        public void UpdatePayment(PaymentInfo info)
        {
            DbHelper.Update("Payment", info, "PaymentId");
        }

        /// <summary>Deletes the payment methods of a comma-separated id list.</summary>
        public void DeletePayment(string ids)
        {
            string list = Utils.GetIdList(ids);
            if (list != string.Empty)
                DbHelper.Execute("DELETE FROM " + PaymentTable + " WHERE [PaymentId] IN (" + list + ")");
        }
    }
}
