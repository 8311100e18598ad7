/*
 * Lists the current user's shipping addresses with TypeId 0 in a grid. It deletes the ids posted
 * in a hidden field and rebinds after each delete, so the grid matches the stored rows.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Symevik.Entity;
using Symevik.Core;
using Symevik.Common;

namespace Symevik.WebSite.usercenter
{
    public partial class myAddress : UserPage
    {
        protected int typeId = SYMEVIKRequest.GetInt("type", 0);
        protected void Page_Load(object sender, EventArgs e)
        {

            Title = "收货地址-" + pagetitle;
            if (!IsPostBack)
            {
                ShippingAddressLoad();
            }
        }

        /// <summary>
        /// Grid helper: any value whose string form is non-empty gets the uploaded-ID-card icon. A
        /// database null converts to an empty string and gets none.
        /// </summary>
        protected string ShowIdCardIco(object idcard) {
            if (idcard.ToString() != string.Empty) {
                return "<img src=\"/images/idcard.png\" align=\"absmiddle\" alt=\"已上传身份证\" />";
            }
            else
            {
                return string.Empty;
            }
        }

        private void ShippingAddressLoad()
        {
            dataView.DataSource = ShippingAddress.GetShippingAddress(0, "[TypeId] = 0 AND [UserId] = " + userid, string.Empty);
            dataView.DataBind();
        }

        protected void delbtn_Click(object sender, EventArgs e)
        {
            // An empty hidden field skips the delete but still rebinds. Otherwise its text goes to
            // DeleteShippingAddress unchanged, as one string.
            if (idstb.Value != string.Empty)
            {
                ShippingAddress sa = new ShippingAddress();
                sa.DeleteShippingAddress(idstb.Value);
            }
            ShippingAddressLoad();
        }
    }
}
