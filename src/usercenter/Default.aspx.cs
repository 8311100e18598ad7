/*
 * Builds the user-center home page on first load. It sets the title, shows the user's avatar or a
 * default image, and flags repeat visits in the session. It also loads the warehouse list that the
 * markup binds to.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik;
using Symevik.Common;
using Symevik.Config;
using Symevik.Cache;
using Symevik.Core;
using Symevik.Entity;


namespace Symevik.WebSite.usercenter
{
    public partial class Default : UserPage
    {
        protected IList<WarehouseInfo> iwi = new List<WarehouseInfo>();
        protected int sign = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                this.Title = "用户中心-" + pagetitle;

                if (oluserinfo.Avatar != string.Empty)
                    avatarImg.ImageUrl = oluserinfo.Avatar;
                else
                    avatarImg.ImageUrl = "/images/avator/noface.gif";

                // The first request in a session only stores the flag. Any later first load of
                // this page sets sign to 1, so the markup can treat it as a return visit.
                if (Session["sign"] == null)
                    Session["sign"] = true;
                else
                {
                    sign = 1;
                }

                // Fills iwi with warehouses sorted by HouseId, newest first, for the page's
                // binding expressions to read.
                iwi=WarehouseCenter.GetWarehouse(0,"","ORDER BY [HouseId] DESC");
                

                // Must run after iwi is assigned, or the binding expressions would see the empty
                // initial list.
                Page.DataBind();
            }
        }
    }
}
