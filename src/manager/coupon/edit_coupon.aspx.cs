/*
 * Backs an admin form that creates or edits one coupon definition: name, message, value, rebate
 * points, days, and minimum and maximum amounts. On the first request with a positive "id" query
 * value, Page_Load fills the form from CouponCenter.GetCouponById, or leaves for the list when
 * nothing is found. addbtn_Click builds a CouponInfo from the form, then updates when the id is
 * positive and creates otherwise. It then shows the result view and redirects to admin_coupon.aspx
 * by script after two seconds.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Entity;
using Symevik.Core;
using Symevik.Common;

namespace Symevik.WebSite.manager.coupon
{
    public partial class edit_coupon : AdminPage
    {
        /// <summary>
        /// Fallback 0 selects create mode; a positive value loads, and later updates, that coupon.
        /// </summary>
        private int id = SYMEVIKRequest.GetInt("id", 0);

        protected void Page_Load(object sender, EventArgs e)
        {
            // Loading only on the first request keeps postbacks from overwriting the values the
            // user typed.
            if (!Page.IsPostBack && id > 0)
            {
                addbtn.Text = "更新";
                CouponInfo model = CouponCenter.GetCouponById(id);
                if (model != null)
                {
                    couponnametb.Text = model.CouponName;
                    messagetb.Text = model.Message;
                    couponvaluetb.Text = model.CouponValue.ToString();
                    rebatepointstb.Text = model.RebatePoints.ToString();
                    daystb.Text = model.Days.ToString();
                    minamounttb.Text = model.MinAmount.ToString();
                    maxamounttb.Text = model.MaxAmount.ToString();
                }
                else
                {
                    // A missing coupon sends the browser back to the list instead of showing an
                    // empty form.
                    Response.Redirect("admin_Coupon.aspx");
                }
            }
            Page.DataBind();
        }

        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                // decimal.Parse on the value and on both amounts throws FormatException on empty
                // or non-numeric text, while points and days fall back to 0 through StrToInt; a
                // days box holding "abc" saves 0 days. CouponId carries the query id, so the same
                // object serves create (0) and update.
                CouponInfo model = new CouponInfo()
                {
                    TypeId = (short)0,
                    CouponName = couponnametb.Text.Trim(),
                    CouponImage = string.Empty,
                    Message = messagetb.Text.Trim(),
                    CouponValue = decimal.Parse(couponvaluetb.Text.Trim()),
                    RebatePoints = Utils.StrToInt(rebatepointstb.Text.Trim(), 0),
                    Days = Utils.StrToInt(daystb.Text.Trim(), 0),
                    Roles = string.Empty,
                    MinAmount = decimal.Parse(minamounttb.Text.Trim()),
                    MaxAmount = decimal.Parse(maxamounttb.Text.Trim()),
                    StatusId = (byte)CntStatu.Publish,
                    CouponId = id
                };
                CouponCenter bll = new CouponCenter();
                // A positive id updates that coupon; 0 creates a new one.
                if (model.CouponId > 0)
                {
                    bll.UpdateCoupon(model);
                    OperateInfo1.SetInfo("", "优惠券/折扣码更新成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_coupon.aspx\">点此直接返回</a>。");
                }
                else
                {
                    // Only a result above 0 from CreateCoupon counts as success.
                    if (bll.CreateCoupon(model) > 0)
                        OperateInfo1.SetInfo("", "优惠券/折扣码添加成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_coupon.aspx\">点此直接返回</a>。");
                    else
                        OperateInfo1.SetInfo("", "优惠券/折扣码添加失败，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_coupon.aspx\">点此直接返回</a>。");
                }
                // View2 holds OperateInfo1, so the outcome message replaces the form.
                MultiView1.ActiveViewIndex = 1;
                // Sends the browser to the list 2000 ms later.
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_coupon.aspx'\",2000);</script>");
            }
        }

        protected void backbtn_Click(object sender, EventArgs e)
        {
            // Returns to the list without saving.
            Response.Redirect("admin_coupon.aspx");
        }
    }
}
