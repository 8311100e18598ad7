/*
 * Page_Load is empty, so any behaviour of this page comes from its AdminPage base class.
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
using Symevik.Control;

namespace Symevik.WebSite.manager.advert
{
    public partial class edit_advert : AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
