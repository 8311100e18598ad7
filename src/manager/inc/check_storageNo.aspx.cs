/*
 * Resolves a storage number from the "no" query value to plain text "userId|userName". For
 * example, a match for user 12 gives "12|name". It writes "-1" when GetUserIdByStorageNo returns 0
 * or less.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.manager.inc
{
    public class check_storageNo : AdminPage
    {
        private string storageNo = SYMEVIKRequest.GetString("no");
        protected void Page_Load(object sender, EventArgs e)
        {
            int userId = UserCenter.GetUserIdByStorageNo(storageNo);
            if (userId > 0)
            {
                Response.Write(userId + "|" + UserCenter.GetUserName(userId));
                return;
            }

            Response.Write("-1");
        }
    }
}
