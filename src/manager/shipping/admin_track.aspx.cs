/*
 * Lists shipment track records for administrators, newest first, filtered by track id, order id,
 * delivery id and operator id from the query string. It offers per-row delete and a multi-select
 * delete. The checked ids persist across pages in ViewState: CollectSelected merges each page's
 * checkboxes before a rebind, and cgv_RowDataBound restores the checks. Each delete rebinds the
 * grid through CgvGridBind, which uses one WHERE fragment for both the page and the count.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using System.Collections.Generic;
using Symevik.Common;
using Symevik.Entity;
using Symevik.Core;
using Symevik.Control;

namespace Symevik.WebSite.manager.shipping
{
    public partial class admin_track : AdminPage
    {
        private string whereStr = string.Empty;
        /// <summary>
        /// Each filter defaults to 0, which means it is not applied; only values above 0 add a
        /// clause.
        /// </summary>
        private int tackid = SYMEVIKRequest.GetInt("tackid", 0);        
        private int orderid = SYMEVIKRequest.GetInt("orderid", 0);
        /// <summary>
        /// The delivery id comes from the query key did and filters the DeliverId column.
        /// </summary>
        private int deliverid = SYMEVIKRequest.GetInt("did", 0);
        private int operatorid = SYMEVIKRequest.GetInt("operatorid", 0);
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                CgvGridBind();
            }
        }
        /// <summary>
        /// 绑定数据
        /// </summary>
        private void CgvGridBind()
        {
            whereStr = GetWhereStr();
            // The page parameter is 1-based for Pager1 and passed minus one to the data layer; for
            // example, page=2 requests index 1.
            cgv.DataSource = DeliveryCenter.GetTrack(SYMEVIKRequest.GetInt("page", 1) - 1, Pager1.PageSize, whereStr, "order by [TackId] desc");
            cgv.DataBind();
            // The count uses the same fragment, so the pager total matches the filtered list.
            Pager1.RecoardCount = DeliveryCenter.GetTrackCount(whereStr);
            Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 1);
        }
        /// <summary>
        /// 获取WHERE字符串
        /// </summary>
        private string GetWhereStr()
        {
            StringBuilder sb = new StringBuilder();
            // Flag puts " AND " only between clauses, and with no filters the fragment is empty.
            // For example, orderid 4 and operatorid 2 give " [OrderId] = 4 AND  [OperatorId] = 2".
            bool Flag = false;

            if (tackid > 0)
            {
                Flag = true;
                sb.Append(" [TackId] = " + tackid);
            }
            if (orderid > 0)
            {
                if (Flag)
                {
                    sb.Append(" AND ");
                }
                else
                {
                    Flag = true;
                }
                sb.Append(" [OrderId] = " + orderid);
            }
            if (deliverid > 0)
            {
                if (Flag)
                {
                    sb.Append(" AND ");
                }
                else
                {
                    Flag = true;
                }
                sb.Append(" [DeliverId] = " + deliverid);
            }

            if (operatorid > 0)
            {
                if (Flag)
                {
                    sb.Append(" AND ");
                }
                else
                {
                    Flag = true;
                }
                sb.Append(" [OperatorId] = " + operatorid);
            }
            return sb.ToString();
        }
        /// <summary>
        /// 行命令
        /// </summary>
        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            DeliveryCenter pc = new DeliveryCenter();
            string commandStr;
            commandStr = e.CommandName;
            switch (commandStr)
            {
                case "DelItem":                    
                    // The argument goes through Utils.StrToInt with fallback 0 before DeleteTrack,
                    // and the grid is rebound after every command.
                    pc.DeleteTrack(Utils.StrToInt(e.CommandArgument, 0).ToString());
                    break;
            }
            CgvGridBind();
        }
        protected ArrayList SelectedItems
        {
            get
            {
                if (ViewState["mySelectedItems"] == null)
                {
                    return null;
                }
                else
                {
                    return (ArrayList)ViewState["mySelectedItems"];
                }
            }
            set
            {
                ViewState["mySelectedItems"] = value;
            }
        }
        /// <summary>
        /// Called before each rebind, so the checkbox states of the outgoing page are merged into
        /// SelectedItems first.
        /// </summary>
        protected void cgv_DataBinding(object sender, EventArgs e)
        {
            CollectSelected();
        }
        protected void cgv_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header and footer rows have RowIndex -1 and are skipped.
            if (e.Row.RowIndex > -1)
            {
                if (SelectedItems != null)
                {
                    TrackInfo tInfo = e.Row.DataItem as TrackInfo;
                    CheckBox cb = (CheckBox)e.Row.FindControl("CheckBox1");
                    // Rows are matched by TackId as a string, the same form CollectSelected stores
                    // from the grid cells.
                    if (SelectedItems.Contains(tInfo.TackId.ToString()))
                    {
                        cb.Checked = true;
                    }
                    else
                    {
                        cb.Checked = false;
                    }
                }
            }
            
        }
        protected void CollectSelected()
        {
            ArrayList siList = null;
            if (SelectedItems == null)
            {
                siList = new ArrayList();
            }
            else
            {
                siList = SelectedItems;
            }
            for (int i = 0; i < cgv.Rows.Count; i++)
            {
                // Cell 1's text is taken as the row id, so it has to hold the TackId for the
                // stored ids to match in cgv_RowDataBound.
                string si = cgv.Rows[i].Cells[1].Text;
                CheckBox cb = (CheckBox)cgv.Rows[i].FindControl("CheckBox1");
                // Unchecked rows are removed and checked rows are added, and ids from other pages
                // stay in the list.
                if (siList.Contains(si) && !cb.Checked)
                {
                    siList.Remove(si);
                }
                if (!siList.Contains(si) && cb.Checked)
                {
                    siList.Add(si);
                }
            }
            SelectedItems = siList;
        }
        protected void delbtn_Click(object sender, EventArgs e)
        {
            CollectSelected();
            string Items = string.Empty;
            if (SelectedItems.Count > 0)
            {
                foreach (object item in SelectedItems)
                {
                    // Only entries that convert to a positive integer go into the comma-separated
                    // id list passed to DeleteTrack.
                    if (Utils.StrToInt(item, 0) > 0)
                    {
                        Items += item.ToString() + ",";
                    }
                }
                Items = Items.TrimEnd(',');                
                DeliveryCenter qc = new DeliveryCenter();
                qc.DeleteTrack(Items);
                CgvGridBind();


            }
        }
        /// <summary>
        /// 获取查询连接
        /// </summary>
        private string GetQuerystring()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("?");
            
            return sb.ToString();
        }
        /// <summary>
        /// 信息检索
        /// </summary>
        protected void searchbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_track.aspx" + GetQuerystring());
        }
        /// <summary>
        /// 显示全部
        /// </summary>
        protected void allbtn_Click(object sender, EventArgs e)
        {
            // Loading the page without a query string resets every filter to 0, so all track
            // records are listed.
            Response.Redirect("admin_track.aspx");
        }
    }
}
