/*
 * Lists payment methods twelve to a page, ordered by SortId and then by newest id, and removes
 * them singly by row command or in bulk from ticked rows. One Payments instance serves both
 * binding and deleting. Ticked ids are kept in ViewState: cgv_DataBinding harvests the rows on
 * screen into SelectedItems before each rebind, and cgv_RowDataBound restores the tick on each
 * newly bound row listed there. The bulk delete passes the positive ids as one comma-separated
 * string, then rebinds.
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
namespace Symevik.WebSite.manager.payment
{
    /// <summary>
    /// 支付方式设置
    /// </summary>
    public partial class admin_payment : AdminPage
    {
        Payments pay = new Payments();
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
            // page is 1-based in the query string but 0-based here, so page=2 fetches index 1; a
            // missing value means the first page.
            cgv.DataSource = pay.GetPayment(SYMEVIKRequest.GetInt("page", 1) - 1, 12, string.Empty, "order by [SortId] DESC,[PaymentId] DESC", true);
            cgv.DataBind();
            // Counting with the same empty condition keeps the pager's page count in line with the
            // rows listed.
            Pager1.RecoardCount = pay.GetPaymentCount(string.Empty);
            Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 1);
        }

        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            switch (e.CommandName)
            {
                case "DelItem"://删除
                    pay.DeletePayment(Utils.StrToInt(e.CommandArgument, 0).ToString());
                    break;
            }
            // The rebind after a command first collects ticked rows through DataBinding, then
            // drops the deleted row.
            CgvGridBind();
        }
        /// <summary>
        /// 选中的选项
        /// </summary>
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
                    //returns the stored items
                    return (ArrayList)ViewState["mySelectedItems"];
                }
            }
            set
            {
                ViewState["mySelectedItems"] = value;
            }
        }
        /// <summary>
        /// Runs before rows are replaced, the last chance to read the old rows' checkboxes.
        /// </summary>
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
            // Header and footer rows have RowIndex -1 and no PaymentInfo behind them.
            if ((e.Row.RowIndex > -1) && (SelectedItems != null))
            {
                PaymentInfo o = e.Row.DataItem as PaymentInfo;
                CheckBox chkbox = e.Row.FindControl("CheckBox1") as CheckBox;
                if (SelectedItems.Contains(o.PaymentId.ToString()))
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
                // The id is the second cell's text, so the grid's column 1 must display PaymentId.
                // Kept as strings, the ids match PaymentId.ToString() in RowDataBound.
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
            // SelectedItems is never null after CollectSelected. If no row is ticked, no delete or
            // rebind happens.
            if (SelectedItems.Count > 0)
            {
                foreach (var item in SelectedItems)
                {
                    // Ids that are not positive numbers are dropped; "2" and "9" become "2,9" once
                    // the trailing comma is trimmed.
                    if (Utils.StrToInt(item, 0) > 0)
                    {
                        s += item.ToString() + ",";
                    }
                }
                s = s.TrimEnd(',');
                pay.DeletePayment(s);//删除支付方式
                CgvGridBind();
            }
        }
    }
}
