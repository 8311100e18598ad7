/*
 * Answers a lookup by user id with plain text "userName|storageNo". For example, id 7 might give
 * "name|no". It writes an empty body when no user name is found.
 */
using System;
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
    public class check_id : UserPage
    {
        private int id = SYMEVIKRequest.GetInt("id", 0);
        protected void Page_Load(object sender, EventArgs e)
        {
            string userName = UserCenter.GetUserName(id);
            // The storage number is fetched even when the name check below ends with an empty
            // response.
            string storageNo = UserCenter.GetStorageNo(id);
            // Whether the user exists is decided by the name alone; an empty storage number still
            // gives "name|".
            if (userName != string.Empty)
            {
                Response.Write(userName + "|" + storageNo);
                return;
            }

            Response.Write("");
        }
    }
}
