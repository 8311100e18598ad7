/*
 * Builds an HTML fragment for a product's consultations and writes it straight to the response. It
 * lists up to 12 newest questions for product id "pid", then appends a login box for guests or a
 * question form for logged-in users. The inline handlers checkInput, CheckGuest and logout must
 * exist on the page that loads the fragment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.include
{
    public partial class consultation : PageBase
    {
        /// <summary>
        /// Without "pid" the id is 0, and the list is filtered on ItemId 0.
        /// </summary>
        private int goodsId = SYMEVIKRequest.GetInt("pid", 0);
        /// <summary>
        /// The opening container is closed after the list or the empty message.
        /// </summary>
        private StringBuilder html = new StringBuilder("<div id=\"consuList\">");

        protected void Page_Load(object sender, EventArgs e)
        {

            // Unlike consultations.aspx there is no Reply filter, so both answered and unanswered
            // questions for this product appear.
            IList<ConsultationInfo> comments = Consultations.GetConsultationInfo(0, 12, "[ItemId] = " + goodsId, "ORDER BY [CommentId] DESC", true);
            if (comments.Count > 0)
            {
                html.Append("<ul>");
                for (int i = 0; i < comments.Count; i++)
                {
                    html.Append("<li");
                    // Even indexes 0, 2, 4 get class "odd", so the first row counts as row one.
                    if (i % 2 == 0)
                        html.Append(" class=\"odd\"");
                    // The asker's name comes from GetSecretUserName, and the question text is
                    // HTML-encoded.
                    html.Append("><div class=\"ask\">" + UserCenter.GetSecretUserName(comments[i].UserId) + " 问：<strong>" + HttpUtility.HtmlEncode(comments[i].Message) + "</strong><span>" + comments[i].AddTime + "</span></div>\r\n");
                    // The reply block is added only for answered questions.
                    if (comments[i].Reply == true)
                    {
                        html.Append("   <div class=\"rp\">\r\n");
                        html.Append("      <h2>管理员回答：</h2>");
                        html.Append("      <p>" + comments[i].ReplyMessage + "</p></div>");
                    }
                    html.Append("</li>");
                }
                html.Append("</ul>");
            }
            else
            {
                html.Append("<div style=\"padding:10px; text-align:center\">暂无数据</div>");
            }
            html.Append("</div>");
            // A user id of 0 or below means a guest, who gets inputs that checkInput reads.
            if (userid <= 0)
            {
                html.Append("<div id=\"loginZone\">用户名：<input id=\"usernametb\" type=text size=8 value=''></input>密码：<input id=\"pwd\" type=password size=9 value=''></input><input id=\"logbtn\" type=button value='登录' onclick=\"checkInput()\"></input> &nbsp; <a href=/register.aspx>点此注册</a></div>");
            }
            else
            {
                // For a logged-in user this loginZone div wraps the whole question form and closes
                // after the table.
                html.Append("<div id=\"loginZone\">在线咨询，" + username + "！<a href=\"javascript:void(0)\" onclick=\"logout()\">退出登录</a>\r\n");

                html.Append("<h2>在线咨询</h2>\r\n");
                html.Append("<table class=\"guest\">\r\n");
                html.Append("<tr>\r\n");
                html.Append("<th>标题：</th>\r\n");
                html.Append("<td>\r\n");
                html.Append("    <input type=\"textbox\" id=\"titletb\" size=\"50\">\r\n");
                html.Append("</td>\r\n");
                html.Append(" </tr>\r\n");
                html.Append(" <tr>\r\n");
                html.Append("    <th>咨询内容：</th>\r\n");
                html.Append("    <td>\r\n");
                html.Append("<textarea name=\"messagetb\" rows=\"2\" cols=\"20\" id=\"messagetb\" style=\"height:75px;width:460px;\"></textarea>\r\n");
                html.Append("  </td>\r\n");
                html.Append("</tr>\r\n");
                html.Append("<tr>\r\n");
                html.Append("  <th colspan=\"2\" style=\"text-align:center\">\r\n");
                html.Append("      <input type=\"button\" name=\"postbtn\" value=\"提交\" id=\"postbtn\" onclick=\"CheckGuest()\" />\r\n");
                html.Append("   </th>\r\n");
                html.Append("</tr>\r\n");
                html.Append("</table>\r\n");
                html.Append("</div>\r\n");
            }
            Response.Write(html.ToString());
        }
    }
}
