/*
 * Shows one of the current user's service records. On the first request the id is loaded and
 * checked against the user. A matching record is kept in ViewState for postbacks, and any other
 * record redirects to the service list. When the record has an attachment, html gets one table row
 * whose layout depends on ServiceId, and the markup reads html and serviceInfo through binding.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Symevik.Core;
using Symevik.Common;
using System.Text;
using Symevik.Entity;

namespace Symevik.WebSite.usercenter
{
    /// <summary>
    /// 服务详细页面
    /// </summary>
    public class service_detail : UserPage
    {
        /// <summary>
        /// Set when the page object is created, so it holds the id of the current request.
        /// </summary>
        int recordId = SYMEVIKRequest.GetInt("id", 0);
        protected Symevik.Entity.OrderServiceInfo serviceInfo;
        protected StringBuilder html = new StringBuilder();

        protected Button backbtn;

        protected void Page_Load(object sender, EventArgs e)
        {
            Title = Title + "-"+ this.pagetitle;
            if (!IsPostBack)
            {
                if (recordId > 0)
                {
                    serviceInfo = OrderCenter.GetOrderServiceById(recordId);

                    if (serviceInfo != null && serviceInfo.UserId == this.userid)
                    {
                        // Objects kept in ViewState must be serializable, and the postback branch
                        // below reads this one back.
                        ViewState["service"] = serviceInfo;

                        if (serviceInfo.Attach != string.Empty)
                        {
                            html.Append("<tr><th>");
                            switch (serviceInfo.ServiceId)
                            {
                                case 6:
                                    html.Append("图片列表：<br/>点击图片查看大图</th>");
                                    html.Append("<td>");
                                    // Here Attach holds pipe-separated image URLs, so
                                    // "a.jpg|b.jpg" gives two 120px thumbnails, each linking to
                                    // its full image.
                                    string[] pics = serviceInfo.Attach.Split('|');
                                    foreach (string p in pics)
                                    {
                                        html.Append("<a href=\"" + p + "\" target=\"_blank\"><img src=\"" + p + "\" width=\"120px\" height=\"120px\" /></a> ");
                                    }
                                    html.Append("</td></th>");
                                    break;
                                // ServiceId 12 and every other value write Attach as plain text,
                                // and only the heading differs.
                                case 12:
                                    html.Append("清点结果：</th>");
                                    html.Append("<td>" + serviceInfo.Attach + "</td></th>");
                                    break;
                                default:
                                    html.Append("退货处理：</th>");
                                    html.Append("<td>" + serviceInfo.Attach + "</td></th>");
                                    break;
                            }
                            
                        }

                        // Binding happens only on this path, so with no positive id nothing is
                        // loaded and serviceInfo stays null.
                        this.DataBind();
                        return;
                    }
                    else
                    {
                        Response.Redirect("myService.aspx");
                        return;
                    }
                }
            }
            else
            {
                serviceInfo = (OrderServiceInfo)this.ViewState["service"];
            }
        }

        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("myService.aspx");
        }

        
    }
}
