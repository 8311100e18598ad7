/*
 * Loads goods receipt records for printing, chosen by the ids query value, which Utils.GetIdList
 * turns into an IN filter, newest first. When ids is empty, the page output is replaced by a plain
 * message asking the admin to choose what to print, and the response is ended.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Core;
using Symevik.Common;
using Symevik.Entity;
using System.Collections.Generic;

namespace Symevik.WebSite.manager.order
{
    public partial class print_oginfo : AdminPage
    {
        private string ids = SYMEVIKRequest.GetString("ids");
        /// <summary>
        /// Starts as an empty list, so it is not null when the lookup is skipped.
        /// </summary>
        protected IList<ReceiptInfo> igi = new List<ReceiptInfo>();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (ids != string.Empty)
                {
                    igi = OrderCenter.GetReceipt(0, "[OrderGoodsId] IN (" + Utils.GetIdList(ids) + ")", "ORDER BY [OrderGoodsId] DESC");
                }
                else
                {
                    Response.Clear();
                    Response.Write("对不起，请选择要打印的运单！");
                    Response.Close();
                    Response.End();
                }
            }
        }
    }
}
