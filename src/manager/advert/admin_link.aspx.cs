/*
 * Shows advertising links in a grid and deletes a link by id from a row command before rebinding.
 * Two helpers turn a link's type id into the type name and its kind code into display text.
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
    public partial class admin_link : AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                CgvGridBind();
            }
        }
        private void CgvGridBind()
        {
            string whereStr = string.Empty;

            // The page value is passed unchanged, with 0 as the default. It asks for 12 links with
            // an empty filter and no ordering.
            cgv.DataSource = AdvertLinks.GetLink(SYMEVIKRequest.GetInt("page", 0),12, whereStr,string.Empty,true);
            cgv.DataBind();
        }
        protected string GetTypeName(object typeid)
        {
            return AdvertLinks.GetLinkTypeNameById(Symevik.Common.Utils.StrToInt(typeid, 0));
        }
        protected string GetLinkType(object linktype)
        {

            // Maps 0 to 不限 and 1 to 文字. Every other value shows as 图片, and a null argument throws
            // on ToString.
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
            switch (e.CommandName)
            {
                case "DelItem":
                    // Parsed with Utils.StrToInt with default 0, rather than int.Parse as on the
                    // focus pages.
                    AdCtrl.DeleteLink(Symevik.Common.Utils.StrToInt(e.CommandArgument, 0));
                    break;
            }
            CgvGridBind();
        }
    }
}
