/*
 * Lists the messages whose sender is the current userid and whose folder is 5, twelve per page
 * with the newest MessageId first. Selected messages are deleted through
 * MessageCenter.DeleteSendMessage.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Config;



namespace Symevik.WebSite.manager.member
{
    public class admin_message : AdminPage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected GridView cgv;
        protected Symevik.Control.Pager Pager1;
        protected HiddenField idstb;
        protected Symevik.Control.Button delbtn;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                CgvGridBind();
            }
        }


        private void CgvGridBind()
        {
            string strQuery = string.Empty;
            strQuery = "[MsgFromId] = " + userid + " AND [Folder] = 5 ";
            // The page query value is 1-based and defaults to 1 when missing, so page=3 asks
            // GetMessage for index 2.
            cgv.DataSource = Symevik.Core.MessageCenter.GetMessage(Symevik.Common.SYMEVIKRequest.GetInt("page", 1) - 1, 12, strQuery, "ORDER BY [MessageId] DESC", true);
            cgv.DataBind();
            Pager1.RecoardCount = Symevik.Core.MessageCenter.GetMessageCount(strQuery);
            // Here a missing page value defaults to 0, not to 1 as in the query above.
            Pager1.PageIndex = Symevik.Common.SYMEVIKRequest.GetInt("page", 0);
        }

        protected void delbtn_Click(object sender, EventArgs e)
        {
            // idstb holds the chosen ids as one string, which is passed unchanged along with
            // userid; the grid is rebound whether or not anything was deleted.
            if (idstb.Value != string.Empty)
            {
                
                Symevik.Core.MessageCenter msg = new Symevik.Core.MessageCenter();
                
                msg.DeleteSendMessage(idstb.Value, userid);
               

            }

            CgvGridBind();
        }
    }
}
