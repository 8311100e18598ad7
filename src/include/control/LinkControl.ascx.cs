/*
 * On first load binds its repeater to the links from AdvertLinks.GetLink with arguments 0, 0, 0, 2
 * and true; postbacks skip the query.
 */
using System;
using System.Web.UI;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.include.control
{
    public partial class LinkControl : UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                linkRp.DataSource = AdvertLinks.GetLink(0, 0, 0, 2, true);
                linkRp.DataBind();
            }
        }
    }
}
