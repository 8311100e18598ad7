/*
 * Shows a paged grid of gather configurations with row checkboxes, and keeps the checked ids in
 * view state across pages. CollectSelected merges the checkboxes on screen into the stored list
 * before each rebind, through the DataBinding event, and before a bulk delete. RowDataBound then
 * restores check marks from that list. Single deletes come through the "DelItem" row command,
 * while bulk delete joins the selected positive ids into a comma list for DeleteGatherConfig.
 * GatherLoad reads the page number from the request and fills both the grid and the pager.
 */
namespace Symevik.WebSite.manager.@global
{
    using Symevik.Common;
    using Symevik.Control;
    using Symevik.Core;
    using Symevik.Entity;
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class admin_gatherconfig : AdminPage
    {
        protected GridView cgv;
        protected Symevik.Control.Button delbtn;
        protected HtmlForm form1;
        protected Pager Pager1;

        /// <summary>
        /// Firing before new rows replace the old ones lets the checkbox states of the outgoing
        /// page be saved first.
        /// </summary>
        protected void cgv_DataBinding(object sender, EventArgs e)
        {
            this.CollectSelected();
        }

        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            GatherConfig config = new GatherConfig();
            string commandName = e.CommandName;
            if ((commandName != null) && (commandName == "DelItem"))
            {
                // A non-numeric or non-positive argument deletes nothing, but the grid still
                // reloads.
                int gatherId = Utils.StrToInt(e.CommandArgument, 0);
                if (gatherId > 0)
                {
                    config.DeleteGatherConfig(gatherId.ToString());
                }
            }
            this.GatherLoad();
        }

        protected void cgv_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // RowIndex -1 excludes header and footer rows. Nothing is set while no selection list
            // exists yet.
            if ((e.Row.RowIndex > -1) && (this.SelectedItems != null))
            {
                GatherConfigInfo dataItem = e.Row.DataItem as GatherConfigInfo;
                CheckBox ptr = e.Row.FindControl("CheckBox1") as CheckBox;
                // Ids are compared as strings, matching the cell text that CollectSelected stores.
                if (this.SelectedItems.Contains(dataItem.GatherId.ToString()))
                {
                    ptr.Checked = true;
                }
                else
                {
                    ptr.Checked = false;
                }
            }
        }

        protected void CollectSelected()
        {
            ArrayList list = null;
            if (this.SelectedItems == null)
            {
                list = new ArrayList();
            }
            else
            {
                list = this.SelectedItems;
            }
            for (int i = 0; i < this.cgv.Rows.Count; i++)
            {
                // Cell 1 text serves as the row id, and it must equal the GatherId string for the
                // match in cgv_RowDataBound.
                string text = this.cgv.Rows[i].Cells[1].Text;
                CheckBox ptr = this.cgv.Rows[i].FindControl("CheckBox1") as CheckBox;
                // Only ids on the current page change, so selections from other pages are kept.
                // For example, stored {"5","9"} with row 9 unchecked and row 4 checked becomes
                // {"5","4"}.
                if (list.Contains(text) && !ptr.Checked)
                {
                    list.Remove(text);
                }
                if (!list.Contains(text) && ptr.Checked)
                {
                    list.Add(text);
                }
            }
            this.SelectedItems = list;
        }

        protected void delbtn_Click(object sender, EventArgs e)
        {
            this.CollectSelected();
            string str = string.Empty;
            // SelectedItems is not null here, because CollectSelected has just assigned it.
            if (this.SelectedItems.Count > 0)
            {
                foreach (object obj2 in this.SelectedItems)
                {
                    // Ids that don't parse to positive integers are dropped, so "3","x","8"
                    // becomes "3,8".
                    if (Utils.StrToInt(obj2, 0) > 0)
                    {
                        str = str + obj2.ToString() + ",";
                    }
                }
                str = str.TrimEnd(new char[] { ',' });
                new GatherConfig().DeleteGatherConfig(str);
                this.GatherLoad();
            }
        }

        private void GatherLoad()
        {
            // The 1-based "page" value minus one is passed as the page index, with twelve rows
            // ordered newest GatherId first.
            this.cgv.DataSource = GatherConfig.GetGatherConfig(SYMEVIKRequest.GetInt("page", 1) - 1, 12, string.Empty, " ORDER BY [GatherId] DESC", true);
            this.cgv.DataBind();
            this.Pager1.RecoardCount = GatherConfig.GetGatherCount(string.Empty);
            this.Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 0);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                this.GatherLoad();
            }
        }

        /// <summary>
        /// Kept in view state so the selection survives postbacks. It stays null until
        /// CollectSelected first runs.
        /// </summary>
        protected ArrayList SelectedItems
        {
            get
            {
                if (this.ViewState["mySelectedItems"] == null)
                {
                    return null;
                }
                return (ArrayList) this.ViewState["mySelectedItems"];
            }
            set
            {
                this.ViewState["mySelectedItems"] = value;
            }
        }
    }
}
