/*
 * Lists every area group in one unpaged grid and deletes groups singly by row command or in bulk
 * from ticked rows. Ticks persist in ViewState as group id strings: cgv_DataBinding collects the
 * on-screen checkboxes into SelectedItems before every rebind, and cgv_RowDataBound re-ticks rows
 * whose GroupId is listed. The bulk delete hands the positive ids to DeleteAreaGroup as one
 * comma-separated string and reloads the groups.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Control;
using Symevik.Cache;

namespace Symevik.WebSite.manager.shipping
{
    /// <summary>
    /// 区域分组
    /// </summary>
    /// <创建日期>2010-6-30</创建日期>
    /// <修改日期>2010-6-30</修改日期>
    public partial class admin_areagroup : AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                GroupLoad();
            }
        }
        /// <summary>
        /// 分组绑定
        /// </summary>
        private void GroupLoad()
        {
            // All groups are bound at once; there is no paging on this page.
            cgv.DataSource = AreaCenter.GetAreaGroup();
            cgv.DataBind();
        }
        /// <summary>
        /// 命令处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            AreaCenter m = new AreaCenter();
            switch (e.CommandName)
            {
                case "DelItem"://删除
                    // A non-numeric argument is passed on as "0".
                    m.DeleteAreaGroup(Utils.StrToInt(e.CommandArgument, 0).ToString());
                    break;
            }
            // Reloading raises DataBinding first, so ticks on the current rows are saved before
            // the rows are replaced.
            GroupLoad();
        }
        /// <summary>
        /// 选中的选项
        /// </summary>
        protected ArrayList SelectedItems
        {
            get
            {
                // Null until a list has been stored, which is why RowDataBound and CollectSelected
                // check for it.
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
        /// DataBinding comes before the rows are replaced, the last moment the previous rows'
        /// checkboxes can be read.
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
            // Skips header and footer rows, whose RowIndex is -1 and which carry no AreaGroupInfo.
            if ((e.Row.RowIndex > -1) && (SelectedItems != null))
            {
                AreaGroupInfo o = e.Row.DataItem as AreaGroupInfo;
                CheckBox chkbox = e.Row.FindControl("CheckBox1") as CheckBox;
                if (SelectedItems.Contains(o.GroupId.ToString()))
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
                // The group id is read from the second cell's text, so column 1 must show GroupId;
                // stored as text, it later matches GroupId.ToString().
                string id = cgv.Rows[i].Cells[1].Text;
                CheckBox chkbox = cgv.Rows[i].FindControl("CheckBox1") as CheckBox;
                // An unticked row leaves the list and a ticked one joins it once, so the list
                // holds no duplicates.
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
            // CollectSelected leaves a non-null list; with no ticks, no delete or reload runs.
            if (SelectedItems.Count > 0)
            {
                foreach (var item in SelectedItems)
                {
                    // Ids that are not positive numbers are skipped; "4" and "11" give "4,11,",
                    // which becomes "4,11" after the trim.
                    if (Utils.StrToInt(item, 0) > 0)
                    {
                        s += item.ToString() + ",";
                    }
                }
                s = s.TrimEnd(',');
                AreaCenter a = new AreaCenter();
                a.DeleteAreaGroup(s);//删除区域分组
                GroupLoad();
            }
        }
    }
}
