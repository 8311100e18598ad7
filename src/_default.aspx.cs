/*
 * Home page code-behind. On first load it sets the title and meta tags from site config and the
 * current category. It gives the markup a helper that shows the area name for an order, and it
 * handles an order-number lookup form guarded by a verification code. The search button redirects
 * only when page validation passes and the session code equals the typed code after upper-casing,
 * so the session must already hold a code when the form is posted back.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Core;
using Symevik.Common;
using Symevik.Entity;

namespace Symevik.WebSite
{
    public partial class _default : PageBase
    {
        protected Symevik.WebSite.include.control.SideLoginControl SideLoginControl1;
        protected Symevik.Control.TextBox ordernotb;
        protected Symevik.Control.TextBox codetb;
        protected CustomValidator CodeValidator;
        protected Symevik.Control.Button searchbtn;
        protected Symevik.WebSite.include.control.IndexFocus IndexFocus1;
        protected Symevik.WebSite.include.control.ArticleListControl ArticleListControl1;
        protected Symevik.WebSite.include.control.ArticleListControl ArticleListControl2;

        protected void Page_Load(object sender, EventArgs e)
        {
            Title = config.IndexTitle + pagetitle;
            if (!IsPostBack)
            {
                SetMetaKey(config.WebKey, categoryInfo.MetaKey);
                SetMetaDescription(config.WebDescription, categoryInfo.MetaDesc);
                SetMetaDate();
                SetMeta("author", "SampleWorks.Net");
                SetMeta("register", config.RegisterFor);
            }
        }

        /// <summary>
        /// Fetches the order for this item id at most once per page round trip by caching it in
        /// ViewState under "order-" plus the id. It returns the order's area name, or an empty
        /// string when no order is found. A missing order is fetched again on each call, because
        /// the stored null reads back as null.
        /// </summary>
        protected string GetCityName(object itemId)
        {
            string order = "order-" + itemId;
            OrderInfo oi = null;
            if (ViewState[order] == null)
                ViewState[order] = oi = OrderCenter.GetOrderById(Utils.StrToInt(itemId, 0));
            else
                oi = (OrderInfo)ViewState[order];

            if (oi != null)
                return AreaCenter.GetAreaName(oi.AreaId);
            return string.Empty;
        }


        protected void searchbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                if (Session["VerifyCode"].ToString() == codetb.Text.ToUpper())
                {
                    if (ordernotb.Text.Trim() != string.Empty)
                    {
                        // Carriage returns become '|' and line feeds are dropped, so a box holding
                        // "A\r\nB" sends "A|B" and carries several order numbers in one query
                        // value.
                        string ordersn = ordernotb.Text.Trim().Replace('\r', '|').Replace("\n", "");
                        Response.Redirect("check_delivery.aspx?&no=" + ordersn);
                    }
                }
                else
                {
                    // Marks the custom validator as failed so its message shows when the typed
                    // code does not match the session code.
                    CodeValidator.IsValid = false;
                }
            }
        }

        /// <summary>
        /// Server-side check for the code validator: it fails when the session has no code or the
        /// code differs from the upper-cased input, so session "AB12" accepts input "ab12".
        /// </summary>
        protected void CodeValidator_ServerValidate(object source, ServerValidateEventArgs args)
        {
            if (Session["VerifyCode"] == null || Session["VerifyCode"].ToString() != codetb.Text.ToUpper())
            {
                args.IsValid = false;
            }
            else
            {
                args.IsValid = true;
            }
        }
    }
}
