/*
 * Lists article-model content items for the admin console in a paged grid of 12 rows. The grid can
 * be filtered by category, title text, author name and review status, and items can be deleted one
 * at a time or in bulk through checkboxes. Filters travel in the query string: the search button
 * redirects with them, and on the first non-postback load the page reads them back into the
 * controls. CgvGridBind then turns the controls into a SQL WHERE fragment that is used both for
 * fetching the rows and for the pager. Checked rows are remembered across rebinds in a ViewState
 * list of ids, which CollectSelected updates from the rendered rows and cgv_RowDataBound reads
 * back.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Core;
using Symevik.Common;
using Symevik.Entity;

namespace Symevik.WebSite.manager.content
{
    public class admin_content : AdminPage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Symevik.Control.DropDownList catedpl;
        protected Symevik.Control.TextBox titletb;
        protected Symevik.Control.TextBox usernametb;
        protected Symevik.Control.DropDownList statusiddpl;
        protected Symevik.Control.Button searchbtn;
        protected Symevik.Control.Button allbtn;
        protected System.Web.UI.WebControls.GridView cgv;
        protected Symevik.Control.Pager Pager1;
        protected Symevik.Control.Button delbtn;

        /// <summary>
        /// The filter built by CgvGridBind; the same string is passed to the row query and to the
        /// pager count, so both work on the same set.
        /// </summary>
        private string whereStr = string.Empty;
        /// <summary>
        /// These four read the query string when the page object is built for each request, and
        /// Page_Load uses them to restore the filter controls after a search redirect. cid defaults
        /// to 0, which matches the value of the "all categories" item, and statusid defaults to -1.
        /// </summary>
        private int cid = SYMEVIKRequest.GetInt("cid", 0);
        private string tit = SYMEVIKRequest.GetString("tit");
        private string name = SYMEVIKRequest.GetString("name");
        private int statusid = SYMEVIKRequest.GetInt("statusid", -1);

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the first GET. On postbacks the controls keep their posted state, and
            // the handlers that change data rebind the grid themselves.
            if (!Page.IsPostBack)
            {
                // Categories must be loaded before the loop below, so that there is an item to
                // select.
                this.CategoryLoad();

                //分类检索选中
                foreach (ListItem li in catedpl.Items)
                {
                    // Compares against the string form of the int query value; an unmatched cid
                    // leaves nothing selected after CategoryLoad's ClearSelection.
                    if (li.Value == cid.ToString())
                    {
                        li.Selected = true;
                        break;
                    }
                }

                // These values come from the redirect URL, where GetQuerystring URL-encoded them.
                titletb.Text = Server.UrlDecode(tit);
                usernametb.Text = Server.UrlDecode(name);
                statusiddpl.ClearSelection();   //清除默认检索值
                foreach (ListItem licheck in statusiddpl.Items)
                {
                    if (licheck.Value == statusid.ToString())
                    {
                        licheck.Selected = true;
                        break;
                    }
                }

                // Bind only after the controls are restored, because GetWhereStr reads the
                // controls and not the query fields.
                this.CgvGridBind();
            }
        }

        /// <summary>
        /// 分类菜单加载
        /// </summary>
        private void CategoryLoad()
        {
            // Fills the list with a leading "全部分类" entry of value "0", and GetWhereStr relies on
            // that entry sitting at index 0. The final ClearSelection leaves the choice to
            // Page_Load's loop.
            IList<BaseClass> list = Category.GetAllCategoryForList("majcms");
            this.catedpl.Items.Clear();

            this.catedpl.Items.Add(new ListItem("全部分类", "0"));
            foreach (BaseClass c in list)
            {
                this.catedpl.Items.Add(new ListItem(c.ItemName, c.ItemValue));
            }
            this.catedpl.ClearSelection();
        }

        private void CgvGridBind()
        {
            // Every query is limited to the article model; GetWhereStr only returns " AND ..."
            // clauses, so it must be appended after this base condition.
            this.whereStr = "[ModelId] = " + ((int)Symevik.Entity.ModelNumber.Article).ToString();
            this.whereStr += GetWhereStr();

            // The page query value is 1-based and GetContent takes a 0-based index, so ?page=3
            // asks for index 2 with 12 rows per page. DataBind fires cgv_DataBinding, which saves
            // the current page's checkboxes before the rows are replaced.
            this.cgv.DataSource = Contents.GetContent(SYMEVIKRequest.GetInt("page", 1) - 1, 12, whereStr, "order by [CntId] desc", true);
            this.cgv.DataBind();

            // The pager gets the PageCount result for the same filter and the 1-based current
            // page; a missing page value counts as 1.
            this.Pager1.RecoardCount = Contents.PageCount(whereStr);
            this.Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 1);
        }

        /// <summary>
        /// 根据状态代码转成文字形式显示
        /// </summary>
        /// <param name="statusid"></param>
        /// <returns></returns>
        protected string GetStatus(object statusid)
        {
            // Called from the grid with the raw field value. Values StrToInt cannot parse become 0
            // before matching, and codes outside the three listed statuses show "状态未定".
            switch (Utils.StrToInt(statusid, 0))
            {
                case (int)ContentStatusType.Pending:
                    return "待审";
                case (int)ContentStatusType.Editor:
                    return "已审";
                case (int)ContentStatusType.Administror:
                    return "终审通过";
                default:
                    return "状态未定";
            }
        }

        /// <summary>
        /// 执行检索
        /// </summary>
        /// <returns></returns>
        private string GetWhereStr()
        {
            // Each filter adds its clause only when it is set, so with no filters the result is an
            // empty string. For example, category 5 and status value 2 give " AND [CategoryId] = 5
            // AND [StatusId] = 2".
            System.Text.StringBuilder whereStr = new System.Text.StringBuilder();
            // Index 0 is the all-categories entry and means no category filter. The value is
            // parsed as an int before it goes into the SQL text.
            if (catedpl.SelectedIndex > 0)
            {
                whereStr.Append(" AND [CategoryId] = " + Utils.StrToInt(catedpl.SelectedValue, 0));
            }

            if (titletb.Text.Trim() != string.Empty)
            {
                // Single quotes are doubled after Utils.CleanInput, keeping the text inside the
                // SQL literal. When CleanInput leaves it unchanged, O'Neil is written as
                // '%O''Neil%'.
                whereStr.Append(" AND [Title] LIKE '%" + Utils.CleanInput(titletb.Text.Trim()).Replace("'", "''") + "%'");
            }

            if (usernametb.Text.Trim() != string.Empty)
            {
                // The typed user name is turned into an id through UserCenter.GetUserId and
                // compared with AddUser.
                whereStr.Append(" AND [AddUser] = " + UserCenter.GetUserId(usernametb.Text.Trim()));
            }

            // Index 0 of the status list is treated as no status filter.
            if (statusiddpl.SelectedIndex > 0)
            {
                whereStr.Append(" AND [StatusId] = " + Utils.StrToInt(statusiddpl.SelectedValue, 0));
            }
            return whereStr.ToString();
        }

        /// <summary>
        /// 数据表格事件，相当于list.aspx中的操作按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            Contents content = new Contents();
            switch (e.CommandName)
            {
                case "DelItem":
                    // The command argument is the content id, with 0 as the fallback. It is looked
                    // up first, so an id with no matching content deletes nothing.
                    Symevik.Entity.ShortContent model = Symevik.Core.Contents.GetContentById( Utils.StrToInt(e.CommandArgument, 0));
                    if (model != null)
                    {
                        content.DeleteContent(Utils.StrToInt(e.CommandArgument, 0).ToString());
                    }
                    break;
                default:
                    break;
            }
            // Rebinds after any command so the grid shows current data; this also runs
            // cgv_DataBinding.
            this.CgvGridBind();
        }

        #region 数据表格的复选框选中

        /// <summary>
        /// Ids, as strings, of rows checked on any page, kept in ViewState so they survive
        /// postbacks and paging. The value is null until CollectSelected first runs.
        /// </summary>
        protected System.Collections.ArrayList SelectedItems
        {
            get
            {
                if (this.ViewState["mySelectedItems"] == null)
                    return null;
                return (System.Collections.ArrayList)this.ViewState["mySelectedItems"];
            }
            set
            {
                this.ViewState["mySelectedItems"] = value;
            }
        }
        /// <summary>
        /// DataBinding fires before the new rows are created, while cgv.Rows still holds the
        /// previous page, so that page's checks are saved before they are replaced.
        /// </summary>
        protected void cgv_DataBinding(object sender, EventArgs e)
        {
            CollectSelected();
        }

        protected void cgv_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // RowIndex -1 excludes header and footer rows. With no saved list, the checkboxes keep
            // their default state.
            if (e.Row.RowIndex > -1 && SelectedItems != null)
            {
                ShortContent d = e.Row.DataItem as ShortContent;
                CheckBox chk = e.Row.FindControl("CheckBox1") as CheckBox;
                // Matches on the CntId text, so the keys CollectSelected reads from the cell text
                // must be the same id strings.
                if (SelectedItems.Contains(d.CntId.ToString()))
                {
                    chk.Checked = true;
                }
                else
                {
                    chk.Checked = false;
                }
            }
        }
        /// <summary>
        /// 当前页选中
        /// </summary>
        protected void CollectSelected()
        {
            System.Collections.ArrayList values = null;
            if (SelectedItems == null)
            {
                values = new System.Collections.ArrayList();
            }
            else
            {
                values = SelectedItems;
            }
            // Reads each row's id from its second cell. Unchecking removes the id, checking adds
            // it once, and ids from other pages stay as they are. For example, stored {"7","9"}
            // with 9 unchecked and 11 checked on this page becomes {"7","11"}.
            for (int i = 0; i < cgv.Rows.Count; i++)
            {
                String key = cgv.Rows[i].Cells[1].Text;
                CheckBox chk = cgv.Rows[i].FindControl("CheckBox1") as CheckBox;
                if (values.Contains(key) && !chk.Checked)
                {
                    values.Remove(key);
                }
                if (!values.Contains(key) && chk.Checked)
                {
                    values.Add(key);
                }
            }
            // Writing the list back stores it in ViewState even when it was created here.
            SelectedItems = values;
        }

        protected void checkbtn_Click(object sender, EventArgs e)
        {
        }
        protected void delbtn_Click(object sender, EventArgs e)
        {
            // Saves the current page's checks first; this also guarantees SelectedItems is not
            // null below.
            CollectSelected();
            string ids = string.Empty;
            if (SelectedItems.Count > 0)
            {
                foreach (object i in SelectedItems)
                {
                    // Entries that do not parse to a positive int are dropped, so {"12","abc","7"}
                    // becomes "12,7", passed as one comma-separated string to DeleteContent.
                    if (Utils.StrToInt(i, 0) > 0)
                    {
                        ids = ids + i.ToString() + ",";
                    }
                }
                ids = ids.TrimEnd(',');

                Contents content = new Contents();
                content.DeleteContent(ids);
                this.CgvGridBind();
            }
        }
        #endregion
        /// <summary>
        /// 文章标题修改链接,根据内容模型选择相关模型的详细内容页面
        /// </summary>
        /// <param name="titlestr"></param>
        /// <param name="id"></param>
        /// <param name="typeid"></param>
        /// <returns></returns>
        protected string FormatLinkString(string titlestr, int id, int typeid)
        {
            string strTemp = "<a href=\"";
            // Picks the edit page from the row's model number. Unknown models fall back to the
            // article editor, and the Hr editor sits in a sibling folder.
            switch (typeid)
            {
                case (int)ModelNumber.Article:
                    strTemp += "edit_article.aspx?id=" + id.ToString();
                    break;
                case (int)ModelNumber.Product:
                    strTemp += "edit_product.aspx?id=" + id.ToString();
                    break;
                case (int)ModelNumber.Download:
                    strTemp += "edit_download.aspx?id=" + id.ToString();
                    break;
                case (int)ModelNumber.Hr:
                    strTemp += "../hr/edit_recr.aspx?id=" + id.ToString();
                    break;
                case (int)ModelNumber.Video:
                    strTemp += "edit_video.aspx?id=" + id.ToString();
                    break;
                case (int)ModelNumber.Photo:
                    strTemp += "edit_photo.aspx?id=" + id.ToString();
                    break;
                case (int)ModelNumber.Music:
                    strTemp += "edit_audio.aspx?id=" + id.ToString();
                    break;
                default:
                    strTemp += "edit_article.aspx?id=" + id.ToString();
                    break;
            }
            // Carries the current cid query value, 0 when absent, into the link. The title is cut
            // by CutString from position 0 to length 30 and HTML-encoded before it is inserted.
            strTemp += "&cid=" + SYMEVIKRequest.GetInt("cid", 0) + "\">" + HttpUtility.HtmlEncode(Utils.CutString(titlestr, 0, 30)) + "</a>";
            return strTemp;
        }

        //构造querystring
        private string GetQuerystring()
        {
            System.Text.StringBuilder querystr = new System.Text.StringBuilder();
            // Writes the same filters as GetWhereStr under the names Page_Load reads back (cid,
            // tit, name, statusid); modelid is not read by this page.
            querystr.Append("?modelid=" + ((int)Symevik.Entity.ModelNumber.Article).ToString());
            if (this.catedpl.SelectedIndex > 0)
            {
                querystr.Append("&cid=" + catedpl.SelectedValue);
            }
            if (this.titletb.Text.Trim() != string.Empty)
            {
                // Text filters are URL-encoded here, and Page_Load passes them through
                // Server.UrlDecode.
                querystr.Append("&tit=" + Server.UrlEncode(titletb.Text.Trim()));
            }
            if (this.usernametb.Text.Trim() != string.Empty)
            {
                querystr.Append("&name=" + Server.UrlEncode(usernametb.Text.Trim()));
            }
            if (this.statusiddpl.SelectedIndex > 0)
            {
                querystr.Append("&statusid=" + statusiddpl.SelectedValue);
            }
            return querystr.ToString();
        }

        protected void searchbtn_Click(object sender, EventArgs e)
        {
            // The search works by redirecting with the filters in the URL. No page value is sent,
            // so results start at page 1.
            Response.Redirect("admin_content.aspx" + GetQuerystring());
        }
        protected void allbtn_Click(object sender, EventArgs e)
        {
            // Dropping every parameter resets all filters and the page number.
            Response.Redirect("admin_content.aspx");
        }
    }
}
