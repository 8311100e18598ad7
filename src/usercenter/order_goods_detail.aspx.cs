/*
 * Shows one order-goods record to the user who owns it, on first load only. The id comes from the
 * query string. The record is fetched, checked against the current user, and its product is then
 * looked up. A found product fills the order number and prices into the page controls and binds
 * the record's log. A missing product ends the response with an error message, and a missing or
 * foreign record redirects to myOrder.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Common;
using Symevik.Core;
using Symevik.Control;
using Symevik.Entity;

namespace Symevik.WebSite.usercenter
{
    public partial class order_goods_detail : UserPage
    {
        /// <summary>
        /// Missing or unparsable ids fall back to 0, which leads to the redirect.
        /// </summary>
        protected int ogId = SYMEVIKRequest.GetInt("id", 0);
        protected OrderGoodsInfo ogInfo;
        protected ProductInfo pi;
        #region 页面初始化
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (ogId > 0)
                {
                    ogInfo = OrderCenter.GetOrderGoodsById(ogId);
                    // Saved to view state before the ownership check, so null and foreign records
                    // are stored too.
                    ViewState["ogINfo"] = ogInfo;
                    if (ogInfo != null && ogInfo.UserId == userid)
                    {
                        Title = "代购商品详细-" + pagetitle;
                        pi = Contents.GetProductById(ogInfo.GoodsId);
                        // Response.End stops the request here, so the log binding below runs only
                        // when the product exists.
                        if (pi == null) {
                            Response.Clear();
                            Response.Write("读取代购商品出错，该商品信息已经不存在！");
                            Response.End();
                            Response.Close();
                        }
                        else
                        {
                            OrderNotb.Text = ogInfo.OrderNo;
                            OrderNotb.Enabled = false;
                            // An empty order number hides the whole row rather than showing a
                            // blank, disabled box.
                            if(ogInfo.OrderNo == string.Empty) orderNoTR.Visible= false;
                            listPriceL.Text = ogInfo.ListPrice.ToString();
                            itemAjuestPriceL.Text = ogInfo.ItemAdjustedPrice.ToString();
                           
                            Page.DataBind();
                        }
                        LogView.DataSource = OrderCenter.GetLogByOrderGoodsId(ogId);
                        LogView.DataBind();
                        
                    }
                    else
                    {
                        Response.Redirect("myOrder.aspx");
                    }
                }
                else
                {
                    Response.Redirect("myOrder.aspx");
                }
            }
        }
        #endregion
    }
}
