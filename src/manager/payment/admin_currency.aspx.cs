/*
 * Shows currencies twelve to a page, default ones first, and deletes them singly through a row
 * command or in bulk through ticked rows. Ticked ids persist in ViewState. Before each rebind,
 * cgv_DataBinding folds the checkboxes of the rows on screen into SelectedItems, and
 * cgv_RowDataBound then re-ticks each new row whose id is in that list. Bulk delete joins those
 * ids with commas for the currency store, then rebinds.
 */
using System;
using System.Collections;
using System.Linq;
using System.Xml.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Control;
using System.Collections.Generic;
namespace Symevik.WebSite.manager.payment
{
    /// <summary>
    /// 货币设置
    /// </summary>
    public partial class admin_currency : AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                CgvGridBind();
            }
        }

        /// <summary>
        /// 数据绑定
        /// </summary>
        private void CgvGridBind()
        {
            // The page query value is 1-based but GetCurrency takes a 0-based index, so page=3
            // asks for index 2 and a missing value gives index 0. Sorting IsDefault descending
            // puts the default currency on top, then the newest CId.
            cgv.DataSource = Currency.GetCurrency(SYMEVIKRequest.GetInt("page", 1) - 1, 12, string.Empty, "order by [IsDefault] DESC,[CId] DESC");
            cgv.DataBind();
            Pager1.RecoardCount = Currency.GetCurrencyCount(string.Empty);
            Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 1);
        }

        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            Currency c = new Currency();
            switch (e.CommandName)
            {
                case "DelItem"://删除
                    c.DeleteCurrency(Utils.StrToInt(e.CommandArgument, 0).ToString());
                    break;
            }
            // Rebinding raises DataBinding, so checkbox states are collected before the old rows
            // are replaced.
            CgvGridBind();
        }
        /// <summary>
        /// 选中的选项
        /// </summary>
        protected ArrayList SelectedItems
        {
            get
            {
                // Null until CollectSelected first stores a list, so callers test for it.
                if (ViewState["mySelectedItems"] == null)
                {
                    return null;
                }
                else
                {
                    //returns the stored items
                    return (ArrayList)ViewState["mySelectedItems"];
                }
            }
            set
            {
                ViewState["mySelectedItems"] = value;
            }
        }
        protected void cgv_DataBinding(object sender, EventArgs e)
        {
            CollectSelected();
        }

        /// <summary>
        /// 恢复每一行复选框的选中状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void cgv_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // RowIndex is -1 for header and footer rows, which carry no data item.
            if ((e.Row.RowIndex > -1) && (SelectedItems != null))
            {
                CurrencyInfo o = e.Row.DataItem as CurrencyInfo;
                CheckBox chkbox = e.Row.FindControl("CheckBox1") as CheckBox;
                if (SelectedItems.Contains(o.CId.ToString()))
                {
                    chkbox.Checked = true;
                }
                else
                {
                    chkbox.Checked = false;
                }
            }
        }

        /// <summary>
        /// 从当前页的所有数据行中逐行获取选中的项
        /// </summary>
        protected void CollectSelected()
        {
            ArrayList idlist = null;
            if (SelectedItems == null)
            {
                idlist = new ArrayList();
            }
            else
            {
                idlist = SelectedItems;
            }
            for (int i = 0; i < cgv.Rows.Count; i++)
            {
                // Ids are read from the second cell's text, so column 1 must show CId. They stay
                // strings, which is why RowDataBound compares against CId.ToString(), e.g. "5".
                string id = cgv.Rows[i].Cells[1].Text;
                CheckBox chkbox = cgv.Rows[i].FindControl("CheckBox1") as CheckBox;
                if (idlist.Contains(id) && !chkbox.Checked)
                {
                    //从选中项中删除取消了选择的选项
                    idlist.Remove(id);
                }
                if (!idlist.Contains(id) && chkbox.Checked)
                {
                    //只添加新的选项
                    idlist.Add(id);
                }
            }
            SelectedItems = idlist;//保存到ViewState
        }
        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void delbtn_Click(object sender, EventArgs e)
        {
            CollectSelected();//获取列表中选择的所有项
            string s = string.Empty;
            // CollectSelected has just stored a list, so this is not null. With nothing ticked,
            // nothing is deleted.
            if (SelectedItems.Count > 0)
            {
                foreach (var item in SelectedItems)
                {
                    // Non-positive ids are skipped; ticked "3" and "7" build "3,7,", which the
                    // trim turns into "3,7".
                    if (Utils.StrToInt(item, 0) > 0)
                    {
                        s += item.ToString() + ",";
                    }
                }
                s = s.TrimEnd(',');
                Currency cr = new Currency();//货币
                cr.DeleteCurrency(s);//删除货币
                CgvGridBind();
            }
        }
    }
}
