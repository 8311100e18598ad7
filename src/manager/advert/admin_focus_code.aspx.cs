/*
 * Lists focus code templates in a grid and deletes a template by id from a row command. The grid
 * is bound on first load and rebound after any command.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Common;
using Symevik.Core;

namespace Symevik.WebSite.manager.advert
{
    public partial class admin_focus_code : AdminPage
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
            // The 1-based page value becomes a 0-based index, so page=2 asks for index 1. Up to
            // 100 codes are fetched with no filter and no ordering.
            cgv.DataSource = Symevik.Core.FocusAds.GetFocusCode(SYMEVIKRequest.GetInt("page", 1) - 1, 100, string.Empty, string.Empty, true);
            cgv.DataBind();
        }
        /// <summary>
        /// 修改row的command
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            FocusAds AdCtrl = new FocusAds();

            switch (e.CommandName)
            {
                case "DelItem":
                    {
                        // The argument must be a numeric code id, because int.Parse throws
                        // otherwise.
                        AdCtrl.DeleteFocusCode(int.Parse(e.CommandArgument.ToString()));
                        break;
                    }
            }
            CgvGridBind();
        }
    }
}
