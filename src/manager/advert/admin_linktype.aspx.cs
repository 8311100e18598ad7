/*
 * Lists link types and deletes a type from a row command. One helper looks up how many links a
 * type has, and another names a link kind code.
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

namespace Symevik.WebSite.manager.advert
{
    public partial class admin_linktype : AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                LinkTypeBind();
            }
        }
        protected void LinkTypeBind()
        {
            cgv.DataSource = AdvertLinks.GetLinkType();
            cgv.DataBind();
        }
        protected int GetLinkNumber(object typeId)
        {
            // Each call runs a separate count lookup for one type id, converted with StrToInt and
            // default 0.
            return AdvertLinks.GetLinkNumberByTypeId(Symevik.Common.Utils.StrToInt(typeId, 0));
        }
        protected string GetLinkType(object linktype)
        {
            // Same mapping as in admin_link: 0 is 不限, 1 is 文字, and anything else is 图片.
            switch (linktype.ToString())
            {
                case "0":
                    return "不限";
                case "1":
                    return "文字";
                default:
                    return "图片";
            }
        }

        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            AdvertLinks AdCtrl = new AdvertLinks();

            // Matches delItem with a lower-case d. The grid is rebound only after a delete.
            switch (e.CommandName.ToString())
            {
                case "delItem":
                    AdCtrl.DeleteLinkType(Symevik.Common.Utils.StrToInt(e.CommandArgument, 0));
                    LinkTypeBind();
                    break;
            }
        }
    }
}
