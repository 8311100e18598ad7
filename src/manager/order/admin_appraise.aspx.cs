/*
 * Lists appraisals in a paged grid, optionally limited to one order's items, and deletes them
 * singly or in bulk. CgvGridBind builds the filter, loads the requested page of 12 rows and sets
 * the pager. Check box choices survive paging. Before each data bind, CollectSelected merges the
 * checked ids of the current rows into a ViewState list, and RowDataBound ticks the boxes of rows
 * whose id is in that list. The bulk delete joins that list into a comma-separated id string.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.manager.order
{
    public partial class admin_appraise : AdminPage
    {
        private int orderId = SYMEVIKRequest.GetInt("id", 0);
        private string whereStr = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                CgvGridBind();
            }
        }

        private void CgvGridBind()
        {
            if (orderId > 0)
            {
                // With id 42 the filter becomes " [ItemType] = 1 AND [ItemId] = 42"; with no id it
                // stays empty.
                whereStr += " [ItemType] = 1 AND [ItemId] = " + orderId;
            }
            // The page query value is 1-based for the pager but 0-based for the data call: page=3
            // asks for index 2 with 12 rows per page.
            cgv.DataSource = AppraiseCenter.GetAppraise(SYMEVIKRequest.GetInt("page", 1) - 1, 12, whereStr, "order by [AppraiseId] desc");
            cgv.DataBind();
            Pager1.RecoardCount = AppraiseCenter.GetAppraiseCount(whereStr);
            Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 1);
        }

        protected string GetStatus(object statusid)
        {
            // A value that does not parse counts as 0 and gets the first label; any value other
            // than 0, -1 or 99 gets the last.
            switch (Utils.StrToInt(statusid, 0))
            {
                case 0:
                    return "待审";
                case -1:
                    return "生效中";
                case 99:
                    return "终审通过";
                default:
                    return "未知状态";
            }
        }

        protected string GetAppraise(object Appraise)
        {
            // Anything other than 0 or 1, such as 2, falls to the default label.
            switch (Utils.StrToInt(Appraise, 0))
            {
                case 0:
                    return "差评";
                case 1:
                    return "中评";
                default:
                    return "好评";
            }
        }

        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            string command = e.CommandName;
            switch (command)
            {
                case "DelItem":
                    AppraiseCenter apc = new AppraiseCenter();
                    // The argument is parsed and turned back into a string, so a non-numeric
                    // argument becomes "0".
                    apc.DeleteAppraiseInfo(Utils.StrToInt(e.CommandArgument, 0).ToString());
                    break;
            }
            // The grid is rebound after every command, including names the switch does not handle.
            CgvGridBind();
        }

        protected ArrayList SelectedItems
        {
            get
            {
                // The list is null until CollectSelected first stores one.
                if (ViewState["mySelectedItems"] == null) return null;
                else return (ArrayList)ViewState["mySelectedItems"];
            }
            set
            {
                ViewState["mySelectedItems"] = value;
            }
        }

        protected void cgv_DataBinding(object sender, EventArgs e)
        {
            this.CollectSelected();
        }

        protected void cgv_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header and footer rows have RowIndex -1 and no data item, so they are skipped.
            if (e.Row.RowIndex > -1 && SelectedItems != null)
            {
                AppraiseInfo ai = (AppraiseInfo)e.Row.DataItem;
                CheckBox cb = e.Row.FindControl("CheckBox1") as CheckBox;

                // Ids are kept as strings, so AppraiseId is converted to match the cell text that
                // CollectSelected stores.
                if (SelectedItems.Contains(ai.AppraiseId.ToString()))
                {
                    cb.Checked = true;
                }
                else
                {
                    cb.Checked = false;
                }
            }
        }

        protected void CollectSelected()
        {
            ArrayList alSelectedItems;

            // The ArrayList SelectedItems holds selected rows across page views.
            if (SelectedItems == null)
            {
                alSelectedItems = new ArrayList();
            }
            else
            {
                alSelectedItems = SelectedItems;
            }

            // Look for any checked row. If found, we search through the
            // ArrayList for the same primary key value.  If it doesn't
            // exist, we add it to the ArrayList.  If it does exist
            // and the row is unchecked, we remove it from the ArrayList
            for (int i = 0; i < cgv.Rows.Count; i++)
            {
                // The second cell's text is taken as the row id and must equal the AppraiseId
                // string for RowDataBound to find it.
                String rowIndex = cgv.Rows[i].Cells[1].Text;
                CheckBox cbSelected = (CheckBox)cgv.Rows[i].FindControl("CheckBox1");

                // Only rows on the current page are touched, so ids checked on other pages stay in
                // the list.
                if (alSelectedItems.Contains(rowIndex) && !cbSelected.Checked)
                {
                    alSelectedItems.Remove(rowIndex);
                }

                if (!alSelectedItems.Contains(rowIndex) && cbSelected.Checked)
                {
                    alSelectedItems.Add(rowIndex);
                }
            }
            // Assigning through the property writes the list into ViewState for the next postback.
            SelectedItems = alSelectedItems;
        }

        protected void delbtn_Click(object sender, EventArgs e)
        {
            // Collecting first picks up boxes changed on this page just before the click.
            CollectSelected();
            string appid = string.Empty;
            if (SelectedItems.Count > 0)
            {
                foreach (object id in SelectedItems)
                {
                    // Ids that do not parse to a positive number are skipped; "5" and "9" give
                    // "5,9," and the trailing comma is trimmed to "5,9".
                    if (Utils.StrToInt(id, 0) > 0)
                    {
                        appid = appid + id.ToString() + ",";
                    }
                }
                appid = appid.TrimEnd(',');
                AppraiseCenter apc = new AppraiseCenter();
                apc.DeleteAppraiseInfo(appid);
                CgvGridBind();
            }
        }

        protected void allbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_content.aspx");
        }
    }
}
