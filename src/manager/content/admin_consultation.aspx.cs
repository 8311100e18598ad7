/*
 * Lists consultations in a grid of 12 rows per page, optionally filtered by a keyword from the
 * URL, with single-row and batch deletes. Checkbox choices are kept across postbacks in a
 * view-state list of id strings. CollectSelected merges the current rows' checkbox states into
 * that list before each rebind, because it is triggered from the grid's DataBinding event.
 * RowDataBound then re-checks the rows whose ids are in the list. The batch delete collects once
 * more and deletes every positive id in the list.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.manager.content
{
    /// <summary>
    /// 后台
    /// </summary>
    public class admin_consultation : AdminPage
    {
        #region 内部控件
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.GridView cgv;
        protected Symevik.Control.Pager Pager1;
        protected Symevik.Control.Button delbtn;
        #endregion

        private string whereStr = string.Empty;
        private string querystr = string.Empty;

        #region 初始化构件属性

        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding only on first load lets postbacks rebuild the rows from view state.
            // CollectSelected reads those rows with the checkbox states the user posted.
            if (!IsPostBack)
            {
                CgvGridBind();
            }

        }

        #endregion

        /// <summary>
        /// Returns an empty string when no keyword is given. Otherwise it returns a Message
        /// substring match with single quotes doubled.
        /// </summary>
        private string GetWhereStr()
        {
            StringBuilder sbWhere = new StringBuilder();
            if (SYMEVIKRequest.GetString("keyword") != string.Empty)
            {
                string kw = Utils.CleanInput(SYMEVIKRequest.GetString("keyword")).Replace("'", "''");
                sbWhere.Append("[Message] LIKE '%" + kw + "%'");
            }
            return sbWhere.ToString();
        }


        /// <summary>
        /// 绑定咨询列表
        /// </summary>
        private void CgvGridBind()
        {
            whereStr = GetWhereStr();

            // The page request value is 1-based and converted to a 0-based index; for example,
            // page=2 passes 1. The page size is fixed at 12 here.
            cgv.DataSource = Consultations.GetConsultationInfo(SYMEVIKRequest.GetInt("page", 1) - 1, 12, whereStr, string.Empty, true);
            cgv.DataBind();
            Pager1.RecoardCount = Consultations.GetCommentCount(whereStr);
        }
        #region 绑定删除命令事件

        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            Consultations fc = new Consultations();
            switch (e.CommandName)
            {
                case "DelItem":
                    // int.Parse throws FormatException if the command argument is not a number.
                    fc.DeleteComment(int.Parse(e.CommandArgument.ToString()));
                    break;
            }
            CgvGridBind();
        }
        #endregion

        #region 包含所有选中的列表

        /// <summary>
        /// Holds the selected ids as strings between postbacks. It is null until CollectSelected
        /// first stores a list.
        /// </summary>
        protected ArrayList SelectedItems
        {
            set
            {
                ViewState["mySelectedItems"] = value;
            }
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
        }
        #endregion

        protected void cgv_DataBinding(object sender, EventArgs e)
        {
            // DataBinding fires before the grid replaces its rows, so the checkbox states of the
            // rows being replaced are captured first.
            CollectSelected();
        }

        protected void cgv_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // RowIndex is -1 for header and footer rows, so only data rows are checked against the
            // list.
            if (e.Row.RowIndex > -1 && SelectedItems != null)
            {
                ConsultationInfo objCa = e.Row.DataItem as ConsultationInfo;
                CheckBox cb = e.Row.FindControl("CheckBox1") as CheckBox;
                if (SelectedItems.Contains(objCa.CommentId.ToString()))
                {
                    cb.Checked = true;
                }
                else
                {
                    cb.Checked = false;
                }
            }
        }

        /// <summary>
        /// 收集所有选中的记录
        /// </summary>
        protected void CollectSelected()
        {
            ArrayList al = null;
            if (SelectedItems == null)
            {
                al = new ArrayList();
            }
            else
            {
                al = SelectedItems;
            }

            for (int i = 0; i < cgv.Rows.Count; i++)
            {
                // The id is read from the text of the second cell, so that column must show the id
                // exactly as CommentId.ToString() produces it, or the RowDataBound comparison
                // fails.
                string s = cgv.Rows[i].Cells[1].Text;
                CheckBox cb = (CheckBox)cgv.Rows[i].FindControl("CheckBox1");
                // An unchecked box removes its id and a checked box adds it, and only when the id
                // is not already present, so the list never holds duplicates.
                if (al.Contains(s) && cb.Checked == false)
                {
                    al.Remove(s);
                }
                if (!al.Contains(s) && cb.Checked == true)
                {
                    al.Add(s);
                }
            }
            SelectedItems = al;
        }
        #region 批量删除
        protected void delbtn_Click(object sender, EventArgs e)
        {
            CollectSelected();
            string ids = string.Empty;
            // SelectedItems is non-null here because CollectSelected has just stored a list. Only
            // entries that convert to a positive number are joined; for example, "3" and "9" give
            // "3,9".
            if (SelectedItems.Count > 0)
            {
                foreach (object obj in SelectedItems)
                {
                    if (Utils.StrToInt(obj,0) > 0)
                    {
                        ids += obj.ToString() + ",";
                    }
                }
                ids = ids.TrimEnd(',');
                Consultations fcs = new Consultations();
                fcs.DeleteComment(ids);
                CgvGridBind();
            }
        }
        #endregion

    }

}
