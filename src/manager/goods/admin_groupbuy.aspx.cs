/*
 * Lists group-buy entries twelve per page, newest GroupId first. A row command deletes one entry,
 * the delete button deletes all checked entries, and the grid is rebound afterwards. The grid's
 * items are ShortGroupPurchasingInfo objects. Checked GroupIds are kept as strings in a view-state
 * ArrayList. CollectSelected updates it from the visible checkboxes before every bind, and
 * cgv_RowDataBound uses it to re-tick the new rows.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Entity;
using Symevik.Core;
using Symevik.Common;
using Symevik.Control;
namespace Symevik.WebSite.manager.goods
{
    public partial class admin_groupbuy : AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                CgvGridBind();
            }

        }
        private void CgvGridBind()
        {
            string strWhere =string.Empty;
            // With page=2 in the query, index 1 is sent. The empty filter covers every group, and
            // GetGroupCount below counts with the same filter.
            cgv.DataSource = GroupPurchasingCenter.GetGroup(SYMEVIKRequest.GetInt("page", 1) - 1, 12, strWhere, "ORDER BY [GroupId] DESC", true);
            cgv.DataBind();
            Pager1.RecoardCount = GroupPurchasingCenter.GetGroupCount(strWhere);
            Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 0);
        }
        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // DelItem deletes by the integer in the command argument. Any command then rebinds the
            // grid.
            GroupPurchasingCenter gc = new GroupPurchasingCenter();
            switch (e.CommandName)
            {
                case "DelItem":
                    gc.DeleteGroupPurchasing(Utils.StrToInt(e.CommandArgument, 0));
                    break;
            }
            CgvGridBind();
        }

        /// <summary>
        /// Null until CollectSelected first stores a list. View state carries it across postbacks.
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
            // Header and footer rows have RowIndex -1 and no data item, so they are skipped.
            if (e.Row.RowIndex > -1)
            {
                if (this.SelectedItems != null)
                {
                    ShortGroupPurchasingInfo g = (e.Row.DataItem as ShortGroupPurchasingInfo);
                    CheckBox cb = (CheckBox)e.Row.FindControl("CheckBox1") as CheckBox;
                    // Matching is done on strings. It only agrees with CollectSelected when each
                    // row's second cell shows the GroupId text.
                    if (this.SelectedItems.Contains(g.GroupId.ToString()))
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

            // Each visible row adds its id once when checked and removes it when unchecked. Ids
            // from rows not on screen stay in the list.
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
            // Running this first counts boxes ticked on this postback and leaves SelectedItems
            // non-null for the Count check.
            CollectSelected();
            string iid = string.Empty;
            if (SelectedItems.Count > 0)
            {
                foreach (Object item in this.SelectedItems)
                {
                    // Only entries that StrToInt turns into a positive number join the list. For
                    // example, "8" and "15" become "8,15" once the trailing comma is trimmed.
                    if (Utils.StrToInt(item, 0) > 0)
                    {
                        iid = iid + item.ToString() + ",";
                    }
                }
                iid = iid.TrimEnd(',');
                // Here DeleteGroupPurchasing takes the comma list, while the row command passes a
                // single int.
                GroupPurchasingCenter gc = new GroupPurchasingCenter();
                gc.DeleteGroupPurchasing(iid);
                CgvGridBind();
            }
        }
    }
}
