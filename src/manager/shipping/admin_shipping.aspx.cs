/*
 * Lists shipping configurations for administrators, twelve per page, with per-row delete and
 * multi-select delete. Checked rows are remembered across pages as id strings in ViewState.
 * CollectSelected merges the current page's checkboxes into that list whenever the grid is about
 * to rebind, and cgv_RowDataBound re-checks rows whose id is in the list. Each deletion rebinds
 * the grid.
 */
using System;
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
    public partial class admin_shipping : AdminPage
    {
        protected string symbol = "$";        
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
            // The page parameter is 1-based in the URL and passed minus one to the data call; the
            // page size of 12 is fixed here rather than taken from Pager1.
            cgv.DataSource = ShippingCenter.GetShippingConfig(SYMEVIKRequest.GetInt("page", 1) - 1, 12, string.Empty, "order by [ShippingId] desc");
            cgv.DataBind();
            Pager1.RecoardCount = ShippingCenter.GetShippingConfigCount(string.Empty);
            Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 1);
        }
        /// <summary>
        /// 行命令
        /// </summary>
        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            ShippingCenter sc = new ShippingCenter();
            string commandStr;
            commandStr = e.CommandName;
            switch (commandStr)
            {
                // Only DelItem acts. Its argument is normalised through Utils.StrToInt with
                // fallback 0 before DeleteShipping, and every command ends in a rebind.
                case "DelItem":                    
                    sc.DeleteShipping(Utils.StrToInt(e.CommandArgument, 0).ToString());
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
        /// Runs before each rebind, so checkbox changes on the rows about to be replaced are saved
        /// before those rows are lost.
        /// </summary>
        protected void cgv_DataBinding(object sender, EventArgs e)
        {
            CollectSelected();
        }
        protected void cgv_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // RowIndex is -1 for header and footer rows, so only data rows are restored; nothing
            // is changed until a selection list exists.
            if (e.Row.RowIndex > -1)
            {
                if (SelectedItems != null)
                {
                    ShippingInfo soInfo = e.Row.DataItem as ShippingInfo;
                    CheckBox cb = (CheckBox)e.Row.FindControl("CheckBox1");
                    if (SelectedItems.Contains(soInfo.ShippingId.ToString()))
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
                // Each row's id is read from the text of its second cell, so that column's
                // position in the markup matters; it is compared as a string with the stored list.
                string si = cgv.Rows[i].Cells[1].Text;
                CheckBox cb = (CheckBox)cgv.Rows[i].FindControl("CheckBox1");
                // Unchecked rows leave the list, checked rows join it, and ids from other pages
                // are kept. For example, list {3, 8} with 8 unchecked and 5 checked on this page
                // becomes {3, 5}.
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
            // Refreshes the list from this page's checkboxes first, which also ensures
            // SelectedItems is not null below.
            CollectSelected();
            string Items = string.Empty;
            if (SelectedItems.Count > 0)
            {
                foreach (object item in SelectedItems)
                {
                    // Only entries that convert to a positive integer go into the comma list; for
                    // example, 7, x and 9 give "7,9".
                    if (Utils.StrToInt(item, 0) > 0)
                    {
                        Items += item.ToString() + ",";
                    }
                }
                Items = Items.TrimEnd(',');                
                ShippingCenter qc = new ShippingCenter();
                qc.DeleteShipping(Items);
                CgvGridBind();


            }            
        }     
    }
}
