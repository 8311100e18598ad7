/*
 * Lists content records whose model id is 90 or higher in an admin grid, filtered by category,
 * title, author and status. Filters travel in the query string: on the first load, Page_Load
 * copies cid, tit, name and statusid into the controls. GetWhereStr then turns those control
 * values into the condition that CgvGridBind passes to Contents, both for the page of rows and for
 * the record count. Searching rebuilds the query string and redirects, so every search is a fresh
 * first load. Ids of checked rows are kept in view state across postbacks, so batch delete can use
 * them.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Symevik.Core;
using Symevik.Common;
using Symevik.Entity;
using Symevik.Control;

namespace Symevik.WebSite.manager.content
{
    public partial class admin_recharge : AdminPage
    {
        /// <summary>
        /// Rebuilt on every bind, so it only holds the condition from the latest bind.
        /// </summary>
        string whereStr = string.Empty;

        /// <summary>
        /// Read from the request when the page object is created, before Page_Load runs; cid falls
        /// back to 0 and statusid to -1 when absent.
        /// </summary>
        int cid = SYMEVIKRequest.GetInt("cid", 0);
        string tit = SYMEVIKRequest.GetString("tit");
        string name = SYMEVIKRequest.GetString("name");
        int statusid = SYMEVIKRequest.GetInt("statusid", -1);

        protected void Page_Load(object sender, EventArgs e)
        {
            // Controls are only filled from the query string on the first request; on postbacks
            // they keep their view-state values.
            if (!Page.IsPostBack)
            {
                // Categories must be loaded before cid can be matched; if no item matches, the
                // list shows its first entry, value "0".
                CategoryLoad();
                foreach (ListItem l in catedpl.Items)
                {
                    if (l.Value == cid.ToString())
                    {
                        l.Selected = true;
                        break;
                    }
                }

                titletb.Text = Server.UrlDecode(tit);
                usernametb.Text = Server.UrlDecode(name);

                statusiddpl.ClearSelection();
                foreach (ListItem l in statusiddpl.Items)
                {
                    if (l.Value == statusid.ToString())
                    {
                        l.Selected = true;
                        break;
                    }
                }

                // Binding comes last because GetWhereStr reads the controls, not the request
                // fields.
                CgvGridBind();
            }
        }

        private void CategoryLoad()
        {
            IList<BaseClass> list = Category.GetAllCategoryForList("majcms");
            this.catedpl.Items.Clear();
            // The first entry has value "0" and index 0, which GetWhereStr treats as no category
            // filter.
            this.catedpl.Items.Add(new ListItem("全部分类", "0"));
            foreach (BaseClass m in list)
            {
                this.catedpl.Items.Add(new ListItem(m.ItemName, m.ItemValue));
            }
            this.catedpl.ClearSelection();
        }

        private void CgvGridBind()
        {
            // Each filter adds an AND clause; category 5 with status 1 gives "[ModelId] >= 90 AND
            // [CategoryId] = 5 AND [StatusId] = 1".
            whereStr = "[ModelId] >= 90"; ;
            whereStr += GetWhereStr();

            // The query-string page is one-based, so page=3 becomes index 2; each page has 12
            // rows, highest CntId first.
            this.cgv.DataSource = Contents.GetContent(SYMEVIKRequest.GetInt("page", 1) - 1, 12, whereStr, "order by [CntId] desc", true);
            this.cgv.DataBind();//绑定控制器,显示数据  

            // Uses the same condition as the rows, so the pager total matches the grid.
            this.Pager1.RecoardCount = Contents.PageCount(whereStr);
            this.Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 0);
        }

        //格式化显示文档状态
        protected string GetStatus(object statusid)
        {
            // Values that cannot be parsed become 0 and get the label for 0.
            int sid = Utils.StrToInt(statusid, 0);
            switch (sid)
            {
                case 0:
                    return "待审";
                case 1:
                    return "已审";
                case 99:
                    return "终审通过";
                default:
                    return "状态未定";
            }
        }

        //查询字符串
        private string GetWhereStr()
        {
            StringBuilder strb = new StringBuilder();

            //分类
            if (catedpl.SelectedIndex > 0)
            {
                strb.Append(" AND [CategoryId] = " + Utils.StrToInt(catedpl.SelectedValue, 0));
            }

            //标题
            if (titletb.Text.Trim() != string.Empty)
            {
                // Single quotes are doubled so the text stays inside the LIKE literal, matching
                // the title anywhere.
                strb.Append(" AND [Title] LIKE '%" + Utils.CleanInput(titletb.Text.Trim()).Replace("'", "''") + "%'");
            }

            //作者
            if (usernametb.Text.Trim() != string.Empty)
            {
                // The author name is resolved to a user id and compared with AddUser.
                strb.Append(" AND [AddUser] = " + UserCenter.GetUserId(usernametb.Text.Trim()));
            }

            //状态
            if (statusiddpl.SelectedIndex > 0)
            {
                // Index 0 of the status list means no status filter.
                strb.Append(" AND [StatusId] = " + Utils.StrToInt(statusiddpl.SelectedValue, 0));
            }
            return strb.ToString();
        }

        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            Contents ct = new Contents();
            ShortContent content;
            switch (e.CommandName)
            {
                case "DelItem":

                    // The argument is parsed as an int, with 0 for non-numeric text, and deletion
                    // only runs if that record exists.
                    content = Contents.GetContentById(Utils.StrToInt(e.CommandArgument, 0));
                    if (content != null)
                    {
                        ct.DeleteContent(Utils.StrToInt(e.CommandArgument, 0).ToString());
                    }
                    break;
            }
            // Rebinds after any command so the grid reflects the change.
            this.CgvGridBind();
        }

        //CGV实现全选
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
            // DataBinding fires while the old rows are still present, so their checkbox states are
            // saved before new rows replace them.
            CollectSelected();
        }

        protected void cgv_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header and footer rows have RowIndex -1 and are skipped; ids are compared as strings
            // because CollectSelected stores cell text.
            if (e.Row.RowIndex > -1 && SelectedItems != null)
            {
                ShortContent content = e.Row.DataItem as ShortContent;

                CheckBox cb = e.Row.FindControl("CheckBox1") as CheckBox;

                if (SelectedItems.Contains(content.CntId.ToString()))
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
            ArrayList myArrayList = null;

            if (SelectedItems == null)
            {
                myArrayList = new ArrayList();
            }
            else
            {
                myArrayList = SelectedItems;
            }

            for (int i = 0; i < cgv.Rows.Count; i++)
            {
                // The id comes from the text of the second cell, so this depends on the grid's
                // column order.
                string id = cgv.Rows[i].Cells[1].Text;

                CheckBox cb = cgv.Rows[i].FindControl("CheckBox1") as CheckBox;

                // Only rows on the current page are synced; ids checked on other pages stay in the
                // list, so a selection can span pages.
                if (myArrayList.Contains(id) && !cb.Checked)
                {
                    myArrayList.Remove(id);
                }

                if (!myArrayList.Contains(id) && cb.Checked)
                {
                    myArrayList.Add(id);
                }
            }

            SelectedItems = myArrayList;
        }

        #region 底部按钮事件及帮助方法

        //全选
        protected void checkbtn_Click(object sender, EventArgs e)
        {

        }

        //批量删除
        protected void delbtn_Click(object sender, EventArgs e)
        {
            // Captures the current page's checkboxes first, which also ensures SelectedItems is
            // not null below.
            CollectSelected();

            string idstr = string.Empty;

            if (this.SelectedItems.Count > 0)
            {
                foreach (object i in SelectedItems)
                {
                    // Only positive integers are kept; the entries "12", "x", "7" give "12,7,".
                    if (Utils.StrToInt(i, 0) > 0)
                    {
                        idstr += i.ToString() + ",";
                    }
                }

                // Drops the trailing comma and passes the comma-separated ids to DeleteContent,
                // the same method the single delete uses with one id.
                idstr = idstr.TrimEnd(',');

                //批量删除
                Contents ct = new Contents();
                ct.DeleteContent(idstr);
                CgvGridBind();
            }
        }

        //格式化文章列表"文章标题"中的链接
        protected string FormatLinkString(string titlestr, int id, int typeid)
        {
            //初始化
            string link = "<a href=\"";
            //生成链接字符
            switch (typeid)
            {
                // Model ids 90 to 93 each open their own edit page; any other id opens the article
                // editor.
                case 90:
                    link += "edit_recharge.aspx?id=" + id.ToString();
                    break;

                case 91:
                    link += "edit_qqservice.aspx?id=" + id.ToString();
                    break;

                case 92:
                    link += "edit_qqcredit.aspx?id=" + id.ToString();
                    break;

                case 93:
                    link += "edit_gamepay.aspx?id=" + id.ToString();
                    break;

                default:
                    link += "edit_article.aspx?id=" + id.ToString();
                    break;
            }

            // Carries the current cid into the edit link.
            link += "&cid=" + SYMEVIKRequest.GetInt("cid", 0);

            // The title is cut to 30 characters by CutString, then HTML-encoded.
            link += "\">" + HttpUtility.HtmlEncode(Utils.CutString(titlestr, 0, 30)) + "</a>";

            return link;
        }

        //生成查询字符串
        private string GetQuerystring()
        {
            StringBuilder strb = new StringBuilder();
            // Always starts with modelid=1, so each later parameter can begin with &.
            strb.Append("?modelid=1");

            //字段列表
            if (catedpl.SelectedIndex > 0)
            {
                strb.Append("&cid=" + catedpl.SelectedValue);
            }

            if (titletb.Text.Trim() != string.Empty)
            {
                strb.Append("&tit=" + Server.UrlEncode(titletb.Text.Trim()));
            }

            if (usernametb.Text.Trim() != string.Empty)
            {
                strb.Append("&name=" + Server.UrlEncode(usernametb.Text.Trim()));
            }

            if (statusiddpl.SelectedIndex > 0)
            {
                strb.Append("&statusid=" + statusiddpl.SelectedValue);
            }

            return strb.ToString();
        }

        //查询
        protected void searchbtn_Click(object sender, EventArgs e)
        {
            // The redirect makes Page_Load refill the controls from the new query string and bind.
            Response.Redirect("admin_recharge.aspx" + GetQuerystring());
        }

        protected void allbtn_Click(object sender, EventArgs e)
        {
            // With no query string, every field falls back to its default, so no filters apply.
            Response.Redirect("admin_recharge.aspx");
        }

        #endregion
    }
}
