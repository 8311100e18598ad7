/*
 * Lists the areas under the parent id taken from the pid query value, 0 when absent, and deletes
 * an area on the DelItem command. After deleting, it redirects to the same pid, so the list is
 * rebuilt by a fresh request instead of a rebind in place.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Control;
using System.Collections;
using Symevik.Cache;

namespace Symevik.WebSite.manager.shipping
{
    /// <summary>
    /// 国际区域
    /// </summary>
    /// <创建日期>2010-7-10</创建日期>
    /// <修改日期>2010-7-10</修改日期>
    public partial class admin_area : AdminPage
    {
        AreaCenter m = new AreaCenter();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                GetArea();
            }

        }
        private void GetArea()
        {
            System.Collections.Generic.IList<AreaInfo> areainfo = AreaCenter.GetAreaByPid(SYMEVIKRequest.GetInt("pid", 0));
            cgv.DataSource = areainfo;
            cgv.DataBind();

        }

        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            switch (e.CommandName)
            {
                case "DelItem":
                    m.DeleteArea(Utils.StrToInt(e.CommandArgument, 0));//删除区域
                    // Response.Redirect ends the request here, so the break below is never
                    // reached.
                    Response.Redirect("admin_area.aspx?pid="+SYMEVIKRequest.GetInt("pid",0));
                    break;
            }

        }
    }
}
