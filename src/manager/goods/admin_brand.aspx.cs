/*
 * Lists brands twelve to a page with a checkbox on each row. A row command deletes one brand, the
 * delete button deletes every checked brand, and the grid is rebound after either. The "page"
 * query value is passed zero-based to Brand.GetBrand, while the pager gets the total count and the
 * one-based number. Checked brand ids are kept as strings in an ArrayList held in view state.
 * CollectSelected merges the visible checkboxes into that list before each bind, and
 * cgv_RowDataBound sets each new row's box from it.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Symevik.Core;
using Symevik.Common;
using Symevik.Control;
using Symevik.Entity;

namespace Symevik.WebSite.manager.goods
{
    public partial class admin_brand : AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                LinkLoad();
            }
        }

        private void LinkLoad()
        {
            string strWhere = string.Empty;
            // With page=3 in the query, GetBrand is asked for index 2 at 12 rows per page, newest
            // BrandId first. The empty filter selects all brands.
            cgv.DataSource = Brand.GetBrand(SYMEVIKRequest.GetInt("page", 1) - 1, 12, strWhere, "ORDER BY [BrandId] DESC", true);
            cgv.DataBind();
            // The count uses the same filter as the data query, so the pager's total matches the
            // rows that can be listed.
            Pager1.RecoardCount = Brand.GetBrandCount(strWhere);
            Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 1);
        }
        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // DelItem deletes the brand whose id is the integer in the command argument. Whatever
            // the command name, the grid is rebound afterwards.
            Brand b = new Brand();
            switch (e.CommandName)
            {
                case "DelItem":
                    b.DeleteBrand(Utils.StrToInt(e.CommandArgument, 0));
                    break;
            }
            LinkLoad();
        }

        /// <summary>
        /// Null until CollectSelected first stores a list. Because it is held in view state, it
        /// survives postbacks of this page.
        /// </summary>
        protected System.Collections.ArrayList SelectedItems
        {
            get
            {
                if (this.ViewState["mySelectedItems"] == null)
                { return null; }
                else
                { return (System.Collections.ArrayList)this.ViewState["mySelectedItems"]; }
            }
            set { this.ViewState["mySelectedItems"] = value; }
        }
        /// <summary>
        /// 数据绑定前事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void cgv_DataBinding(object sender, EventArgs e)
        {
            CollectSelected();
        }
        /// <summary>
        /// 绑定行操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void cgv_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header and footer rows have RowIndex -1 and carry no BrandInfo, so only data rows
            // are checked against the list.
            if (e.Row.RowIndex > -1)
            {
                if (this.SelectedItems != null)
                {
                    BrandInfo b = (e.Row.DataItem as BrandInfo);
                    CheckBox cb = (CheckBox)e.Row.FindControl("CheckBox1") as CheckBox;
                    // The list holds ids as strings, so the id is turned into text before
                    // comparing. This only matches if the second cell that CollectSelected reads
                    // shows the same text.
                    if (this.SelectedItems.Contains(b.BrandId.ToString()))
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
        /// <summary>
        /// CheckBox 选择状态保存
        /// </summary>
        protected void CollectSelected()
        {
            System.Collections.ArrayList alItems = null;
            if (this.SelectedItems == null)
            {
                alItems = new ArrayList();
            }
            else
            {
                alItems = this.SelectedItems;
            }

            // Each visible row's second cell text serves as its id. A checked box adds the id once
            // and an unchecked box removes it. Ids of rows not on screen stay as they are.
            for (int i = 0; i < cgv.Rows.Count; i++)
            {
                string index = cgv.Rows[i].Cells[1].Text;
                CheckBox cb = (CheckBox)cgv.Rows[i].FindControl("CheckBox1") as CheckBox;
                if (alItems.Contains(index))
                {
                    if (!cb.Checked)
                        alItems.Remove(index);
                }

                if (!alItems.Contains(index))
                {
                    if (cb.Checked)
                        alItems.Add(index);
                }
            }

            this.SelectedItems = alItems;
        }

        protected void delbtn_Click(object sender, EventArgs e)
        {
            // Collecting first counts boxes ticked on this postback and leaves SelectedItems
            // non-null for the Count test.
            CollectSelected();
            string iid = string.Empty;
            if (SelectedItems.Count > 0)
            {
                foreach (Object item in this.SelectedItems)
                {
                    // Only items that StrToInt turns into a positive number are joined. For
                    // example, "5" and "9" give "5,9," and the trim below leaves "5,9".
                    if (Utils.StrToInt(item, 0) > 0)
                    {
                        iid = iid + item.ToString() + ",";
                    }
                }
                iid = iid.TrimEnd(',');
                Brand b = new Brand();
                b.DeleteBrand(iid);
                LinkLoad();
            }
        }
    }
}
