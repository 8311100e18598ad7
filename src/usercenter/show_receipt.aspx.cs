/*
 * Shows one of the current user's receipts with its shopping vouchers, inspection data and
 * warehouse units. On the first request the id is loaded and checked against the user. On success
 * the record and the referring URL go into ViewState, extra table rows collect in html, and the
 * page binds. A missing id, another user's record or the back button all go through BackAction,
 * which returns to the saved referrer or the receipt list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Symevik.Core;
using Symevik.Common;
using Symevik.Entity;
using System.Text;
using Newtonsoft.Json;

namespace Symevik.WebSite.usercenter
{
    /// <summary>
    /// 收货单详细页面
    /// </summary>
    public class show_receipt : UserPage
    {
        int ogId = SYMEVIKRequest.GetInt("id", 0);
        protected Symevik.Entity.ReceiptInfo receiptInfo;
        protected StringBuilder html = new StringBuilder();

        protected Label houseNameL;
        protected Label weightUnitL;
        protected Label currencyCodeL;
        protected Label sizeUnitL;
        protected Symevik.Control.Button backbtn;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (ogId > 0)
                {
                    receiptInfo = OrderCenter.GetReceiptById(ogId);
                    if (receiptInfo != null && receiptInfo.UserId == this.userid)
                    {
                        // Kept in ViewState so a postback can restore the record without loading
                        // it again.
                        ViewState["receipt"] = receiptInfo;

                        if (Request.UrlReferrer != null)
                        {
                            // Saved only after the ownership check, so a failed first load always
                            // falls back to myReceipt.aspx.
                            ViewState["retu"] = Request.UrlReferrer.ToString();
                        }
                        #region 订单附件
                        if (receiptInfo.Attaches != string.Empty)
                        {
                            //按照JSON格式来解析
                            IList<BaseClass> files = JsonConvert.DeserializeObject<IList<BaseClass>>(receiptInfo.Attaches);
                            if (files.Count > 0)
                            {
                                html.Append("<tr><th valign=\"top\">购物凭证：</th><td>");
                                foreach (BaseClass o in files)
                                {
                                    html.Append("<a href=\"" + o.ItemValue + "\" target=\"_blank\"><img src=\"" + o.ItemValue + "\" width=\"150px\" height=\"100px\" /></a> ");
                                }
                                html.Append("</td>");
                            }
                        }
                        #endregion

                        #region 验货数据
                        // Inspection records are matched by this receipt's OrderGoodsId with
                        // ItemType 2 and IsPhoto 1, and only the first match is shown.
                        IList<OrderServiceInfo> yanhuo = OrderCenter.GetOrderService(0, "[ItemId] = " + receiptInfo.OrderGoodsId + " AND [ItemType] = 2 AND [IsPhoto] = 1", string.Empty);
                        if (yanhuo.Count > 0)
                        {
                            OrderServiceInfo photoInfo = yanhuo.First();
                            html.Append("<tr><th>验货单号：</th><td>" + photoInfo.RecordNo + "</td></tr>");
                            // The image and fee rows appear only when the inspection record has
                            // attachments; the fee gets a dollar sign whatever the warehouse
                            // currency.
                            if (photoInfo.Attach != string.Empty)
                            {
                                html.Append("<tr><th valign=\"top\">验货图片：<br/>点击图片查看大图</th><td>");
                                string[] yanpics = photoInfo.Attach.Split('|');
                                foreach (string p in yanpics)
                                {
                                    html.Append("<a href=\"" + p + "\" target=\"_blank\"><img src=\"" + p + "\" width=\"120px\" height=\"120px\" /></a> ");
                                }
                                html.Append("</td></tr>");

                                html.Append("<tr><th>验货费用：</th><td>$" + photoInfo.ServicePrice + " &nbsp;");
                                html.Append("</td></tr>");
                            }
                        }
                        #endregion

                        #region 获取仓库信息
                        // EnumId selects the warehouse that fills the currency, weight and size
                        // unit labels; if none is found, every label shows a placeholder.
                        WarehouseInfo houseInfo = WarehouseCenter.GetWarehouseById(receiptInfo.EnumId);
                        if (houseInfo != null)
                        {
                            currencyCodeL.Text = houseInfo.CurrencyCode;
                            weightUnitL.Text = houseInfo.WeightUnit;
                            houseNameL.Text = houseInfo.HouseName;
                            sizeUnitL.Text = houseInfo.SizeUnit;
                        }
                        else
                        {
                            houseNameL.Text = "未能读取到指定的仓库信息！";
                            currencyCodeL.Text = "(N/A)";
                            weightUnitL.Text = "(N/A)";
                            sizeUnitL.Text = "(N/A)";
                        }
                        #endregion

                        this.DataBind();
                        return;
                    }
                    else
                    {
                        BackAction();
                        return;
                    }
                }
                else
                {
                    BackAction();
                    return;
                }
            }
            else
            {
                // On postback only the record comes back, and html stays empty because only the
                // first request builds it.
                receiptInfo = (ReceiptInfo)ViewState["receipt"];
            }
        }

        protected void backbtn_Click(object sender, EventArgs e)
        {
            BackAction();
        }

        private void BackAction()
        {
            // Response.Redirect with one argument ends the response, so the return statements
            // after calls to this method are not reached.
            if (ViewState["retu"] != null)
            {
                Response.Redirect(ViewState["retu"].ToString());
            }
            else
            {
                Response.Redirect("myReceipt.aspx");
            }
        }

        
    }
}
