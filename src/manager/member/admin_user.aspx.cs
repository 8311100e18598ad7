/*
 * Lists members for administrators with keyword, group, status and storage-number filters plus a
 * sort order, all carried in the query string. Field initialisers read the filters, GetWhereStr
 * turns them into a SQL WHERE fragment with single quotes doubled, and UserDataBind feeds the
 * grid, the pager and the summary line. Search and sort changes redirect through RedirectLink
 * instead of filtering in place. Single and batch deletes skip the founder account before the grid
 * is rebound.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;

using Symevik.Cache;
using Symevik.Common;
using Symevik.Config;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.manager.member
{
    public class admin_user : Symevik.Core.AdminPage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Symevik.Control.DropDownList filter1;
        protected Symevik.Control.TextBox searchbox;
        protected Symevik.Control.TextBox storageNotb;
        protected Symevik.Control.DropDownList statusdpl;
        protected Symevik.Control.DropDownList filter2;
        protected System.Web.UI.WebControls.DropDownList sortdpl;
        protected Symevik.Control.Button searchbtn;
        protected System.Web.UI.WebControls.Literal userstaticL;
        protected System.Web.UI.WebControls.HiddenField HiddenField1;
        protected System.Web.UI.WebControls.GridView dataView;
        protected Symevik.Control.Pager Pager1;
        protected Symevik.Control.Button delbtn;

        private string whereStr = string.Empty;
        private int type = SYMEVIKRequest.GetInt("type", 0);
        private int group = SYMEVIKRequest.GetInt("group", -1);
        private int statusId = SYMEVIKRequest.GetInt("statusid", -1);
        /// <summary>
        /// The keyword is cleaned once here. It is used in the WHERE clause after EscapeSql and,
        /// unencoded, in the pager links.
        /// </summary>
        private string keyword = Utils.CleanInput(SYMEVIKRequest.GetString("keyword"));
        private string storageNo = SYMEVIKRequest.GetString("sn");
        private string sort = SYMEVIKRequest.GetString("order");

        /// <summary>
        /// Data is bound on every request, so row commands on a postback still find a populated
        /// grid.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!Page.IsPostBack)
            {

                // RoleBind must run before the filter2 selection loops, because they search the
                // items it adds.
                RoleBind();
                UserDataBind();
                searchbox.Text = keyword;
                filter1.ClearSelection();
                // The type value is used directly as an index. RedirectLink writes
                // filter1.SelectedIndex into type, so the value round-trips.
                filter1.Items[type].Selected = true;
                filter2.ClearSelection();
                statusdpl.ClearSelection();
                foreach (System.Web.UI.WebControls.ListItem li in statusdpl.Items)
                {
                    if (li.Value == statusId.ToString())
                    {
                        li.Selected = true;
                        break;

                    }

                }
                filter2.ClearSelection();
                foreach (System.Web.UI.WebControls.ListItem li in filter2.Items)
                {
                    if (li.Value == group.ToString())
                    {
                        li.Selected = true;
                        break;

                    }

                }


                foreach (System.Web.UI.WebControls.ListItem li in filter2.Items)
                {
                    if (li.Value == group.ToString())
                    {
                        li.Selected = true;
                        break;

                    }

                }


                sortdpl.ClearSelection();
                foreach (System.Web.UI.WebControls.ListItem li in sortdpl.Items)
                {
                    if (li.Value == sort)
                    {
                        li.Selected = true;
                        break;

                    }

                }

                storageNotb.Text = storageNo;



            }
            else
            {
                // Postbacks rebind from the query-string fields, not from the current control
                // values.
                UserDataBind();
            }
            // Evaluates the data-binding expressions for the whole page on every request, after
            // the grid source has been set.
            Page.DataBind();


        }





        /// <summary>
        /// Wraps a non-empty storage number in red bold text inside full-width brackets; an empty
        /// value renders nothing.
        /// </summary>
        protected string GetStorageNo(object storageNo)
        {
            if (storageNo.ToString() != string.Empty)
            {
                return "<strong class=\"red\">（" + storageNo + "）</strong>";
            }
            return "";
        }


        #region 加入角色
        /// <summary>
        /// The two fixed items come first: -1 (all groups, no filter) and 0 (ordinary members).
        /// Roles follow with their RoleId as value.
        /// </summary>
        private void RoleBind()
        {
            filter2.Items.Clear();
            filter2.Items.Add(new ListItem("全部会员组", "-1"));
            filter2.Items.Add(new ListItem("普通会员", "0"));
            IList<RoleInfo> roleinfo = UserCenter.GetRoleInfo(string.Empty);

            foreach (RoleInfo role in roleinfo)
            {
                filter2.Items.Add(new ListItem(role.RoleName, role.RoleId.ToString()));
            }



        }

        #endregion

        #region 加入会员数据
        private void UserDataBind()
        {

            whereStr = GetWhereStr();
            string whereStr1 = "";
            // "score" and "money" sort by that column, with ties broken by newest UserId. Any
            // other or missing value sorts by UserId only.
            switch (sort)
            {
                case "score":
                    whereStr1 = "ORDER BY [PayPoints] DESC,[UserId] DESC";

                    break;
                case "money":
                    whereStr1 = "ORDER BY [UserMoney] DESC,[UserId] DESC";
                    break;

                default:
                    whereStr1 = "ORDER BY [UserId] DESC";
                    break;

            }



            // The page parameter minus one is passed with 12 rows per page.
            dataView.DataSource = UserCenter.GetUserInfo(SYMEVIKRequest.GetInt("page", 1) - 1, 12, whereStr, whereStr1);
            dataView.DataBind();
            // The URL always starts with "?type=", so appending "&page={0}" stays valid. The
            // keyword is added only when the raw parameter is present.
            string pageurl = "admin_user.aspx?type=" + type +
                                "&group=" + group + "&statusid=" + statusId + "&sn=" + storageNo + "&order=" + sort;
            if (SYMEVIKRequest.GetString("keyword") != string.Empty)
            {
                pageurl += "&keyword=" + keyword;
            }


            Pager1.UrlPattern = pageurl + "&page={0}";
            Pager1.DefaultPage = pageurl;
            Pager1.RecoardCount = UserCenter.GetUserCount(whereStr);
            Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 0);

            // Only the founder account sees the total balance in the summary; everyone else sees
            // the member count only.
            if (Symevik.Config.BaseConfigs.GetFounderUid == this.userid)
            {
                userstaticL.Text = "当前本站共有会员" + Pager1.RecoardCount + " 位,余款总额为 " + UserCenter.GetTotalMoney(0).ToString("C") + " 元";

            }
            else
            {
                userstaticL.Text = "当前本站共有会员" + Pager1.RecoardCount + " 位";
            }

        }

        #endregion

        #region 生成查询条件
        /// <summary>
        /// Type 1 to 4 picks the column the keyword is matched against, and any other type adds no
        /// keyword clause. For example, type 3 with keyword "a" and group 2 gives " [Email] LIKE
        /// '%a%'  AND  [RoleId] = 2".
        /// </summary>
        private string GetWhereStr()
        {
            StringBuilder whereBuilder = new StringBuilder();
            bool conditionBoolean = false;
            string safeKeyword = EscapeSql(keyword);

            #region 分类查询
            switch (type)
            {
                case 1:
                    whereBuilder.Append(" [UserName] LIKE '%" + safeKeyword + "%' ");
                    conditionBoolean = true;
                    break;
                case 2:
                    whereBuilder.Append(" [UserId] IN (SELECT [UserId] FROM [" + BaseConfigs.GetTablePrefix + "UserFields] WHERE [RealName] LIKE '%" + safeKeyword + "%')");
                    conditionBoolean = true;
                    break;
                case 3:
                    whereBuilder.Append(" [Email] LIKE '%" + safeKeyword + "%'");
                    conditionBoolean = true;
                    break;
                case 4:
                    whereBuilder.Append(" [UserId] IN (SELECT [UserId] FROM [" + BaseConfigs.GetTablePrefix + "UserFields] WHERE [Qq] LIKE '%" + safeKeyword + "%')");
                    conditionBoolean = true;
                    break;
            }
            #endregion

            // 会员组
            if (group > -1)
            {
                // Unlike the blocks below, this one always sets the flag after writing, which has
                // the same effect.
                if (conditionBoolean)
                {
                    whereBuilder.Append(" AND ");
                }
                whereBuilder.Append(" [RoleId] = " + group);
                conditionBoolean = true;
            }

            //会员状态
            if (statusId > -1)
            {
                if (conditionBoolean)
                { whereBuilder.Append(" AND "); }
                else
                {
                    conditionBoolean = true;
                }

                whereBuilder.Append(" [Status] = " + statusId);
            }

            //会员编号
            if (storageNo != string.Empty)
            {
                // The storage-number clause comes last, so the flag is not updated after it.
                if (conditionBoolean)
                {
                    whereBuilder.Append(" AND ");
                }

                whereBuilder.Append(" [StorageNo] LIKE '%" + EscapeSql(Utils.CleanInput(storageNo)) + "%'");
            }

            return whereBuilder.ToString();
        }

        /// <summary>
        /// Doubling each single quote keeps it inside the SQL string literal, for example a'b
        /// becomes a''b. A null input returns null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        /// <summary>
        /// Called once per rendered row, so each row costs one lookup; the same applies to GetQQ.
        /// </summary>
        protected string GetRealName(object userid)
        {
            return UserCenter.GetRealName(Utils.StrToInt(userid, 0));
        }

        protected string GetQQ(object userid)
        {
            return UserCenter.GetQQ(Utils.StrToInt(userid, 0));
        }
        #region 重置密码 和 删除操作
        /// <summary>
        /// DelItem does nothing for the founder id. ResetItem sets the chosen user's password to
        /// the fixed literal passed here. The grid is rebound after either command.
        /// </summary>
        protected void dataView_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            UserCenter uc = new UserCenter();

            switch (e.CommandName)
            {
                case "DelItem":
                    int tempUserId = Utils.StrToInt(e.CommandArgument, 0);
                    if (tempUserId == BaseConfigs.GetFounderUid)
                    {
                        break;
                    }
                    uc.DeleteUser(Utils.StrToInt(e.CommandArgument, 0));
                    break;
                case "ResetItem":
                    uc.UpdatePassword(Utils.StrToInt(e.CommandArgument, 0), "123456", false);
                    break;
            }


            UserDataBind();
        }
        #endregion



        #region 批量删除



        /// <summary>
        /// HiddenField1 holds comma-separated ids. The founder id is removed and the trailing comma
        /// trimmed, so "3,1,7" with founder 1 becomes "3,7".
        /// </summary>
        protected void delbtn_Click(object sender, EventArgs e)
        {
            string ids = HiddenField1.Value;
            UserCenter uc = new UserCenter();
            string[] idArray = ids.Split(new char[] { ',' });
            ids = string.Empty;
            foreach (string id in idArray)
            {
                if (Utils.StrToInt(id, 0) != BaseConfigs.GetFounderUid)
                {
                    ids += id + ",";
                }

            }

            uc.DeleteUsers(ids.TrimEnd(new char[] { ',' }));
            UserDataBind();
        }

        #endregion

        #region 查询
        protected void searchbtn_Click(object sender, EventArgs e)
        {
            RedirectLink();
        }
        #endregion



        #region 排序


        /// <summary>
        /// Changing the sort redirects with every current filter, so the new order is applied
        /// through the query string.
        /// </summary>
        protected void sortdpl_SelectedIndexChanged(object sender, EventArgs e)
        {
            RedirectLink();
        }


        /// <summary>
        /// The type is written as the selected index rather than the item value. The keyword is
        /// URL-encoded and the storage number cleaned. The order is always appended and the page
        /// omitted, so the result opens on page 1.
        /// </summary>
        private void RedirectLink()
        {
            StringBuilder url = new StringBuilder("?type=" + filter1.SelectedIndex + "&group="
                + filter2.SelectedValue + "&statusid=" + statusdpl.SelectedValue);

            if (searchbox.Text.Trim() != string.Empty)
            {
                url.Append("&keyword=" + Server.UrlEncode(searchbox.Text.Trim()));
            }

            if (storageNotb.Text.Trim() != string.Empty)
            {
                url.Append("&sn=" + Utils.CleanInput(storageNotb.Text.Trim()));
            }
            url.Append("&order=" + sortdpl.SelectedValue);

            Response.Redirect("admin_user.aspx" + url.ToString());


        }
        #endregion
    }
}
