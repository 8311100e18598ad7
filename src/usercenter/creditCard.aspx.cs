/*
 * Lists the current user's credit cards in a GridView and lets them delete a card through a row
 * command. The grid is rebound on every request. The add button sends the user to the card editor.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.usercenter
{
    public partial class creditCard : UserPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Appends the site page title to whatever title the page already has.
            this.Title = this.Title + "-" + pagetitle;
            // Binding runs on postbacks too. The RowCommand handler rebinds again after a delete.
            CgvGridBind();
            this.DataBind();
        }

        private void CgvGridBind()
        {
            // Filters to the logged-in user's cards, newest CardId first.
            dataView.DataSource = CreditCardCenter.GetCreditCard(0, "[UserId] = " + userid, "order by [CardId] desc");
            dataView.DataBind();
        }

        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            CreditCardCenter cs = new CreditCardCenter();
            switch (e.CommandName)
            {
                case "DelItem":
                    // The row argument is parsed as an int, with 0 as the default, and then passed
                    // on as text. Any other command name only rebinds.
                    cs.DeleteCreditCard(Utils.StrToInt(e.CommandArgument, 0).ToString());
                    break;
            }

            CgvGridBind();
        }

        protected void addcardbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("edit_creditCard.aspx");
        }
    }
}
