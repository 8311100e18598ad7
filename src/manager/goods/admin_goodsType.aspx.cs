/*
 * Lists goods types twelve per page in ascending TypeId order. A row command deletes one type, and
 * the delete button deletes every checked type. Checked type ids are held as strings in a
 * view-state ArrayList. CollectSelected folds in the visible checkboxes before each bind, and
 * cgv_RowDataBound re-ticks rows whose id is in the list. Both delete paths pass text to
 * GoodsModel.DeleteGoodsType: either a single id or a comma list.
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
    public partial class admin_goodsType : AdminPage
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
            // With page=4 in the query, index 3 is sent. The empty filter lists every type, and
            // the count below uses the same empty filter.
            cgv.DataSource = GoodsModel.GetGoodsType(SYMEVIKRequest.GetInt("page", 1) - 1, 12, string.Empty, "order by [TypeId] ASC", true);
            cgv.DataBind();
            Pager1.RecoardCount = GoodsModel.GetGoodsTypeCount(string.Empty);
            Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 1);
        }
        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            GoodsModel gm = new GoodsModel();
            switch (e.CommandName)
            {
                case "DelItem":
                    // The argument goes through StrToInt and back to text. The string-taking
                    // delete therefore receives a number's text rather than the raw argument.
                    gm.DeleteGoodsType(Utils.StrToInt(e.CommandArgument, 0).ToString());
                    break;
            }
            CgvGridBind();
        }
        /// <summary>
        /// Null until CollectSelected first stores a list. View state keeps it across postbacks.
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

        protected void cgv_DataBinding(object sender, EventArgs e)
        {
            CollectSelected();
        }

        protected void cgv_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Only data rows have a RowIndex above -1 and a GoodsTypeInfo item.
            if (e.Row.RowIndex > -1)
            {
                if (this.SelectedItems != null)
                {
                    GoodsTypeInfo c = (e.Row.DataItem as GoodsTypeInfo);
                    CheckBox cb = (CheckBox)e.Row.FindControl("CheckBox1") as CheckBox;
                    if (this.SelectedItems.Contains(c.TypeId.ToString()))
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
            System.Collections.ArrayList alItems = null;
            if (this.SelectedItems == null)
            {
                alItems = new ArrayList();
            }
            else
            {
                alItems = this.SelectedItems;
            }

            // The second cell text is taken as the row's id. A checked box adds it once and an
            // unchecked box removes it. Rows not shown keep their entries.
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
            // Collecting first counts this postback's ticks and makes SelectedItems non-null.
            CollectSelected();
            string iid = string.Empty;
            if (SelectedItems.Count > 0)
            {
                foreach (Object item in this.SelectedItems)
                {
                    // Only entries that StrToInt turns into a positive number are joined. For
                    // example, "2" and "6" give "2,6" after the trim.
                    if (Utils.StrToInt(item, 0) > 0)
                    {
                        iid = iid + item.ToString() + ",";
                    }
                }
                iid = iid.TrimEnd(',');
                GoodsModel gm = new GoodsModel();
                gm.DeleteGoodsType(iid);
                CgvGridBind();
            }
        }
    }
}
