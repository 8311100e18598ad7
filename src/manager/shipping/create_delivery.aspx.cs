/*
 * Code-behind for an admin page, derived from AdminPage, that declares a load handler and back and
 * add button handlers; as shown, these handlers run no statements.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Symevik.Common;
using Symevik.Entity;
using Symevik.Core;
using Symevik.Control;

namespace Symevik.WebSite.manager.shipping
{
    public partial class create_delivery : AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 返回
        /// </summary>
        protected void backbtn_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 增加货运单
        /// </summary>
        protected void addbtn_Click(object sender, EventArgs e)
        {
        }
    }
}
