/*
 * Receives the amount form posted from the payment page and builds the signed request for the
 * payment gateway. An unpaid account-recharge record is created first, and its new id becomes the
 * merchant order number. The request fields are filled from fixed values and the posted form, then
 * hmac is computed over them in the gateway's parameter order. The fields are protected, so the
 * page markup can read them.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using com.yeepay.icc;
using Symevik.Core;
using Symevik.Entity;
namespace Symevik.WebSite.yeepay
{
    public partial class Req : UserPage
    {
        Buy yeebuy = new Buy();
        UserCenter uc = new UserCenter();
        protected string p1_MerId = string.Empty;//商户编号
        protected string reqURL_onLine = string.Empty; //这个是易宝url也可以存在配置文件中
        protected string p2_Order;//商户订单号
        protected string p3_Amt;//支付金额
        protected string p4_Cur;//交易币种
        protected string p5_Pid;//商品名称
        protected string p6_Pcat;//商品种类
        protected string p7_Pdesc;//商品描述
        protected string p8_Url;//商户接收支付成功数据的地址
        protected string p9_SAF;//需要填写送货信息
        protected string pa_MP;//商户扩展信息
        protected string pd_FrpId;//支付通道编码
        protected string pr_NeedResponse;//应答机制
        protected string hmac;//校验码

        protected void Page_Load(object sender, EventArgs e)
        {
            reqURL_onLine = yeebuy.GetBuyUrl();
            p1_MerId = yeebuy.GetMerId();
            // The response is sent as gb2312, so the Chinese product text posted to the gateway
            // uses that encoding.
            Response.ContentEncoding = System.Text.Encoding.GetEncoding("gb2312"); 
            decimal amount;
            // If p3_Amt is missing or not a number, the method stops. No record is created, and
            // every field after p1_MerId keeps its default, empty or null.
            if (!decimal.TryParse(Request.Form["p3_Amt"], out amount))
            {
                return;
            }
            // IsPaid starts at 0, so the record is a pending payment.
            AcountInfo acd = new AcountInfo
            {
                 AdminNote=string.Empty,
                 AdminUser=0,
                 Amount=amount,
                 AddTime=DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                 Id=0,//主键
                 IsPaid=0,//状态，0未支付，1已支付
                 PaidTime=string.Empty,
                 Payment=yeebuy.GetPaymentName(),//支付方式名称
                 ProcessType=0,
                 UserId=userid,
                 UserNote=Request.Form["p7_Pdesc"]
                
            };
            // Each valid post creates a new record, so reloading the page produces a new order
            // number.
            int orderId=uc.CreateAcount(acd);
            p2_Order=orderId.ToString();
            // The amount is rewritten from the parsed decimal, not the raw form text; an input of
            // "50.00" stays "50.00" because decimal keeps its scale.
            p3_Amt=acd.Amount.ToString();
            p4_Cur="CNY";
            p5_Pid = Request.Form["p5_Pid"];
            p6_Pcat = Request.Form["p6_Pcat"];
            p7_Pdesc = Request.Form["p7_Pdesc"];
            p8_Url = Request.Form["p8_Url"];
            p9_SAF = "0";
            pa_MP = Request.Form["pa_MP"];
            pd_FrpId = Request.Form["pd_FrpId"];
            pr_NeedResponse = "1";
            // The argument order must match the order in which the fields are sent, or the hmac
            // will not match what the gateway computes.
            hmac=yeebuy.CreateBuyHmac(p2_Order,p3_Amt,p4_Cur,p5_Pid,p6_Pcat,p7_Pdesc,p8_Url,p9_SAF,pa_MP,pd_FrpId,pr_NeedResponse);
        }
    }
}
