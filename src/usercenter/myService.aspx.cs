/*
 * Lists the current user's service records, optionally filtered by the status in the query string
 * (-1 all, 0 unprocessed, 1 processed). The tabs and grid are built only on the first request.
 * Rows with status 1 lose their delete button. The DelItem command deletes the record by id and
 * then rebinds the grid.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using Symevik.Common;
using Symevik.Entity;
using Symevik.Core;

namespace Symevik.WebSite.usercenter
{
    public partial class myService : UserPage
    {
        protected System.Text.StringBuilder tab = new System.Text.StringBuilder();
        /// <summary>
        /// -1 is the default and adds no status filter.
        /// </summary>
        int statusId = SYMEVIKRequest.GetInt("status", -1);
        #region 页面初始化
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                SetTabMenu();
                ServiceLoad();
            }
           // Extends whatever title the page already has.
           Title = Title + "-" + pagetitle;
        }
        private void SetTabMenu()
        {
            
            tab.Append("<span");
            if (statusId == -1) { tab.Append(" class=\"current\""); }
            tab.Append("><a href=\"myService.aspx\">所有记录</a></span>");

            tab.Append("<span");
            if (statusId == 0) { tab.Append(" class=\"current\""); }
            tab.Append("><a href=\"myService.aspx?status=0\">未处理</a></span>");

            tab.Append("<span");
            if (statusId == 1) { tab.Append(" class=\"current\""); }
            tab.Append("><a href=\"myService.aspx?status=1\">已处理</a></span>");
        }
        private void ServiceLoad()
        {
            // 用户编号
            string strWhere = "[UserId] = " + userid;
            // Only statuses of 0 or more add a StatusId condition.
            if (statusId > -1) strWhere += " AND [StatusId] = " + statusId;
            cgv.DataSource = OrderCenter.GetOrderService(SYMEVIKRequest.GetInt("page", 1) - 1, 12, strWhere, "ORDER BY [RecordId] DESC");
            cgv.DataBind();
            Pager1.RecoardCount = OrderCenter.GetOrderServiceCount(strWhere);
            // The URL page number is 1-based and is turned into a 0-based index for the query
            // above.
            Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 1);
        }
        protected void cgv_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // The delete button is looked up in the seventh cell (index 6) and hidden once the
                // record has been processed.
                OrderServiceInfo oski = e.Row.DataItem as OrderServiceInfo;
                if (oski.StatusId == 1)
                {
                    e.Row.Cells[6].FindControl("delbtn").Visible = false;
                }
            }
        }

        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            
            OrderCenter oc = new OrderCenter();
            switch (e.CommandName)
            {
                case "DelItem":
                    // The argument is converted to an int and back to text, so a non-numeric
                    // argument becomes "0".
                    oc.DeleteOrderService(Utils.StrToInt(e.CommandArgument, 0).ToString());
                    break;
            }
            // Rebinds after any command so the grid shows the result of the deletion.
            ServiceLoad();
        }
       
        #endregion
}
    
}
