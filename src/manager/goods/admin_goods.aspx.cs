/*
 * Lists goods whose StatusId is zero or more, twelve per page, newest GoodsId first. The admin can
 * delete goods or set their status to 0 or 99, either one row at a time or for all checked rows.
 * Checked goods ids are kept as strings in a view-state ArrayList. CollectSelected updates it from
 * the visible checkboxes before every bind, and cgv_RowDataBound uses it to re-tick rows. Each
 * bulk button collects the selection, joins the ids into a comma list, calls GoodsCenter and
 * rebinds. GetStatusLink builds per-row markup that switches a good between the two status values
 * from the browser.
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
    public partial class admin_goods : AdminPage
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
            // Rows with a negative StatusId are left out of both the list and the count below.
            string strWhere = "[StatusId] >= 0";
            // With page=2 in the query, index 1 is sent. The byte cast carries the page size of
            // 12.
            cgv.DataSource = Symevik.Core.GoodsCenter.GetGoods(SYMEVIKRequest.GetInt("page", 1)-1, (byte)12, strWhere, "ORDER BY [GoodsId] DESC", true);
            cgv.DataBind();
            Pager1.RecoardCount = Symevik.Core.GoodsCenter.GetGoodsCount(strWhere);
            Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 0);
        }
        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // DelItem deletes the goods whose id is the integer in the command argument. Any
            // command then rebinds the grid.
            Symevik.Core.GoodsCenter gc = new Symevik.Core.GoodsCenter();
            switch (e.CommandName)
            {
                case "DelItem":
                    gc.DeleteGoods(Utils.StrToInt(e.CommandArgument, 0));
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
            // Header and footer rows report RowIndex -1 and have no GoodsInfo, so only data rows
            // are matched.
            if (e.Row.RowIndex > -1)
            {
                if (this.SelectedItems != null)
                {
                    GoodsInfo g = (e.Row.DataItem as GoodsInfo);
                    CheckBox cb = (CheckBox)e.Row.FindControl("CheckBox1") as CheckBox;
                    // Ids are compared as strings, the same form CollectSelected reads from each
                    // row's second cell.
                    if (this.SelectedItems.Contains(g.GoodsId.ToString()))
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

            // For each visible row, the second cell text is taken as the id. A checked box adds it
            // once and an unchecked box removes it. Ids from rows not shown are kept.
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
        /// <summary>
        /// Status 99 gives a green link whose click calls SetStatus(id, 0). Any other value gives a
        /// red link calling SetStatus(id, 99). For example, goodsId 7 with status 99 yields a span
        /// with id "lk7" whose link runs SetStatus(7,0).
        /// </summary>
        protected string GetStatusLink(object goodsId, object statusId)
        {
           int status = Utils.StrToInt(statusId, 0);
            if (status == 99)
            {
                return "<span id=\"lk" + goodsId + "\"><a href=\"#\" onclick=\"SetStatus(" + goodsId + ",0)\" style=\"color:#090\">已审</a></span>";
            }
            else
            {
                return "<span id=\"lk" + goodsId + "\"><a href=\"#\" onclick=\"SetStatus(" + goodsId + ",99)\" style=\"color:#f00\">待审</a></span>";
            }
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
                    // Only entries that StrToInt turns into a positive number are joined. For
                    // example, "4" and "11" become "4,11," and then "4,11" after the trim.
                    if (Utils.StrToInt(item, 0) > 0)
                    {
                        iid = iid + item.ToString() + ",";
                    }
                }
                iid = iid.TrimEnd(',');
                Symevik.Core.GoodsCenter gc = new Symevik.Core.GoodsCenter();
                gc.DeleteGoods(iid);
                CgvGridBind();
            }
        }
        protected void storebtn_Click(object sender, EventArgs e)
        {
            CollectSelected();
            string iid = string.Empty;
            if (SelectedItems.Count > 0)
            {
                foreach (Object item in this.SelectedItems)
                {
                    if (Utils.StrToInt(item, 0) > 0)
                    {
                        iid = iid + item.ToString() + ",";
                    }
                }
                iid = iid.TrimEnd(',');
                Symevik.Core.GoodsCenter gc = new Symevik.Core.GoodsCenter();
                // This builds the same comma list as delete, but every selected good gets status 0
                // instead of being removed.
                gc.UpdateGoodsStatus(iid, 0);
                CgvGridBind();
            }
        }
        protected void checkbtn_Click(object sender, EventArgs e)
        {
            CollectSelected();
            string iid = string.Empty;
            if (SelectedItems.Count > 0)
            {
                foreach (Object item in this.SelectedItems)
                {
                    if (Utils.StrToInt(item, 0) > 0)
                    {
                        iid = iid + item.ToString() + ",";
                    }
                }
                iid = iid.TrimEnd(',');
                Symevik.Core.GoodsCenter gc = new Symevik.Core.GoodsCenter();
                // Status 99 is the value GetStatusLink shows as the green state.
                gc.UpdateGoodsStatus(iid, 99);
                CgvGridBind();
            }
        }
    }
}
