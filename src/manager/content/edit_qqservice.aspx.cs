/*
 * Backs an admin form that creates or edits one product record holding a title, a price and a
 * rich-text message; its status messages call the record a QQ service. The "id" query value is
 * read once into cntid. On the first request with a positive id, Page_Load fills the form from
 * Contents.GetProductById, or returns to admin_recharge.aspx when no record exists. addbtn_Click
 * builds a whole ProductInfo from the form plus fixed defaults, then updates when the id is
 * positive and creates otherwise. It then shows the result view and writes a script that returns
 * to the list after two seconds.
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
using Symevik.Config;

namespace Symevik.WebSite.manager.content
{
    public partial class edit_qqservice : AdminPage
    {
        /// <summary>
        /// Set once when the page object is built, so it holds the query-string id for the whole
        /// request; it falls back to 0, which selects create mode.
        /// </summary>
        private int cntid = SYMEVIKRequest.GetInt("id", 0);

        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first request in edit mode loads the record; on postbacks, reloading here
            // would overwrite what the user typed before the click handler reads it.
            if (!Page.IsPostBack && cntid > 0)
            {
                // The button caption changes to the update label ("更新" means update) to mark edit
                // mode.
                addbtn.Text = "更新";
                ProductInfo model = Contents.GetProductById(cntid);
                if (model != null)
                {
                    titletb.Text = model.Title;
                    pricetb.Text = model.Price.ToString();
                    // The message is stored HTML-encoded by addbtn_Click, so it is decoded before
                    // going into the editor; the encode and decode must stay paired or the editor
                    // shows escaped markup.
                    contenttb.Value = Server.HtmlDecode(model.Message);
                }
                else
                {
                    // An id with no matching product goes back to the list, instead of showing an
                    // empty form that would later post an update for that id.
                    Response.Redirect("admin_recharge.aspx");
                }
            }
            Page.DataBind();
        }

        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                ProductInfo article = new ProductInfo();
                // Read again from the query string rather than from cntid; within one request both
                // give the same value.
                article.CntId = SYMEVIKRequest.GetInt("id", 0);
                article.AddTime = string.Empty;
                article.CategoryId = -1;
                article.StatusId = (byte)CntStatu.Publish;
                article.Description = string.Empty;
                article.Hits = 0;
                // Encoded before storage; Page_Load decodes it when the record is opened again.
                article.Message = Server.HtmlEncode(contenttb.Value);
                article.ParentPath = "";
                article.SourceUrl = string.Empty;
                article.SourceWeb = string.Empty;
                article.Title = titletb.Text.Trim();
                article.TypeId = 0;
                // Stamped with the server's local time as text, formatted as year-month-day and
                // 24-hour time.
                article.UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                article.AddUser = 1;
                article.AddUserName = admininfo.AdminName;
                article.AllowReply = (byte)Switch.OFF;
                article.Elite = (byte)Switch.OFF;
                article.ExtLink = string.Empty; ;
                article.Favorites = 0;
                article.GroupsView = string.Empty;
                article.MetaDesc = string.Empty;
                article.MetaKey = string.Empty;
                article.ModelId = (byte)91;
                article.Password = string.Empty;
                article.Replies = 0;
                article.Style = string.Empty;
                article.Template = string.Empty;
                article.TitleImage = string.Empty;
                article.Dealer = string.Empty;
                article.Storage = 999;
                article.Freight = 0;
                article.IsHot = (byte)Switch.OFF;
                article.IsRecommand = (byte)Switch.OFF;
                article.IsSpecialOffer = (byte)Switch.OFF;
                // decimal.Parse uses the current culture and throws FormatException on empty or
                // non-numeric text, so the price box must hold a number by the time Page.IsValid
                // is true.
                article.Price = decimal.Parse(pricetb.Text.Trim());
                article.ProductName = titletb.Text.Trim();
                article.ProductNo = string.Empty;
                article.ReadPonits = 0;
                Contents cntbll = new Contents();
                // A positive id updates the existing product; 0 creates a new one.
                if (article.CntId > 0)
                {
                    cntbll.UpdateProduct(article);
                    OperateInfo1.SetInfo("", "QQ服务更新成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_recharge.aspx\">点此直接返回</a>。");
                }
                else
                {
                    // A return value above 0 from CreateProduct counts as success; any other value
                    // shows the failure message.
                    if (cntbll.CreateProduct(article) > 0)
                    {
                        OperateInfo1.SetInfo("", "QQ服务添加成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_recharge.aspx\">点此直接返回</a>。");
                    }
                    else
                        OperateInfo1.SetInfo("", "QQ服务添加失败，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_recharge.aspx\">点此直接返回</a>。");
                }
                // Index 1 is View2, which holds OperateInfo1, so the form is hidden and only the
                // message set above is shown.
                MultiView1.ActiveViewIndex = 1;
                // The script moves the browser to the list page after 2000 ms, leaving time to
                // read the message.
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_recharge.aspx'\",2000);</script>");
            }
        }

        /// <summary>
        /// Returns to the list without saving anything.
        /// </summary>
        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_recharge.aspx");
        }
    }
}
