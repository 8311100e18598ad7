/*
 * Prepares the outgoing payment request for a logged-in user's account top-up. It reads the amount
 * and creates an unpaid top-up record whose id becomes the order number the gateway later returns
 * to Receive.aspx. It signs amount, currency, order id, merchant code, return URL and secret key
 * with MD5. The protected fields are then rendered by the markup, and both the buyer and the
 * receiver fields come from the logged-in user's profile.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.chinabank
{
    public partial class sendto : UserPage
    {
        private Payments payment = new Payments();
        private UserCenter uc = new UserCenter();


        protected PaymentInfo pi; // 支付插件信息
        protected string v_amount; // 订单金额
        protected string v_moneytype; // 交易币种
        protected string v_md5info; // 交易验证码，双方约定采用md5加密方式
        protected string v_mid; // 商户号
        protected string v_url; // 返回地址
        protected string v_oid; // 订单编号

        // 可选数据项
        protected string v_rcvname; // 收货人
        protected string v_rcvaddr; // 收货地址
        protected string v_rcvtel; // 收货人电话
        protected string v_rcvpost; // 收货人邮编
        protected string v_rcvemail; // 收货人email
        protected string v_rcvmobile; // 收获人手机号码
        protected string v_ordername; // 订货人
        protected string v_orderaddr; // 订货人地址
        protected string v_ordertel; // 订货人电话
        protected string v_orderpost; // 订货人邮编
        protected string v_orderemail; // 订货人email
        protected string v_ordermobile; // 订货人手机号码
        protected string pmode_id; // 选择银行代码
        protected string remark1; // 备注 1
        protected string remark2; // 备注 2

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a gateway record every field stays empty.
            pi = payment.GetOnlinePaymentByGateway("chinabank");
            if (pi != null)
            {
                pmode_id = SYMEVIKRequest.GetString("pmode_id");
                v_mid = pi.MerchantCode; // 商户号
                // Trimming the trailing slash from the configured site URL leaves exactly one
                // slash before the path.
                v_url = config.WebUrl.TrimEnd('/') + "/chinabank/Receive.aspx"; // 返回URL
                string key = pi.SecretKey; // 支付密钥
                v_amount = SYMEVIKRequest.GetString("v_amount"); // 订单支付金额
                v_moneytype = "CNY"; // RMB
                decimal amount;
                // A non-numeric amount stops here before any record is created, leaving v_oid and
                // the signature empty; "100.00" parses, "abc" does not.
                if (!decimal.TryParse(v_amount, out amount))
                {
                    return;
                }
                remark1 = SYMEVIKRequest.GetString("remark1");

                // New top-up with IsPaid = 0; Receive.aspx sets it to 1 once the gateway confirms
                // payment.
                AcountInfo ac = new AcountInfo();

                ac.AddTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                ac.AdminNote = string.Empty;
                ac.AdminUser = 0;
                ac.Amount = amount;
                ac.Id = 0;
                ac.IsPaid = 0;
                ac.PaidTime = string.Empty;
                ac.Payment = pi.PaymentName;
                ac.ProcessType = (short)AcountCheckType.IN;
                ac.UserId = userid;
                ac.UserNote = remark1;

                // The new record id is the order number; Receive.aspx parses it back with StrToInt
                // to find this record.
                int Acid = uc.CreateAcount(ac);

                v_oid = Acid.ToString();

                // hash_plain
                string signature = v_amount + v_moneytype + v_oid + v_mid + v_url + key;

                v_md5info = FormsAuthentication.HashPasswordForStoringInConfigFile(signature, "md5").ToUpper();

                remark2 = "充值订单号：" + Acid;

                #region 收货人信息

                v_rcvname = oluserinfo.RealName;
                // The two address lines are joined with no separator.
                v_rcvaddr = oluserinfo.Address1 + oluserinfo.Address2;
                v_rcvtel = oluserinfo.Phone;
                v_rcvpost = oluserinfo.Zipcode;
                v_rcvemail = oluserinfo.Email;
                v_rcvmobile = oluserinfo.Mobile;

                #endregion

                #region 订购人信息
                v_ordername = oluserinfo.RealName;
                v_orderaddr = oluserinfo.Address1 + oluserinfo.Address2;
                v_ordertel = oluserinfo.Phone;
                v_orderpost = oluserinfo.Zipcode;
                v_orderemail = oluserinfo.Email;
                v_ordermobile = oluserinfo.Mobile;
                #endregion
            }
        }
    }
}
