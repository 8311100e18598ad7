/*
 * User-group list page: binds all role records to a grid and formats their columns through helper
 * methods called from the markup. It deletes a group only when it is neither a system group nor
 * has members. The row-bound handler disables the delete link on system groups. The delete handler
 * repeats that check on the server.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Config;

namespace Symevik.WebSite.manager.member
{
    public class admin_role : AdminPage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected GridView dataView;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Binds only on first load; postbacks rely on the grid's view state until a delete
                // rebinds it.
                DataViewBind();
            }

        }


        private void DataViewBind()
        {
            
            dataView.DataSource = Symevik.Core.UserCenter.GetRoleInfo(string.Empty);
            dataView.DataBind();
        }

        protected string ShowDiscount(object discount)
        {
            // A discount below 1 is a fraction of the full price, e.g. 0.85 gives "8.5折"; 1 or
            // more means no discount.
            decimal str = decimal.Parse(discount.ToString());
            if (str >= 1)
            {
                return "无折扣";
            }
            return (str*10).ToString() + "折";
        }
        protected string GetRoleType(object system)
        {
            // A system flag of 0, or a value that isn't a number, counts as an ordinary group.
            if (Symevik.Common.Utils.StrToInt(system, 0) == 0)
            {
                return "普通";
            }
            return "系统";
        }

        protected string GetStatus(object usercount)
        {
            // Any positive member count marks the group as in use.
            if (Symevik.Common.Utils.StrToInt(usercount, 0) > 0)
            {
                return "正在使用中";
            }
            return "暂无会员信息";
        }
        protected string GetMerchant(object merchant)
        {
            // A positive merchant flag marks a business group; 0 or a non-numeric value means an
            // individual group.
            if (Symevik.Common.Utils.StrToInt(merchant, 0) > 0)
            {
                return "企业用户";
            }
            return "个人用户";
        }

        protected void dataView_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            Symevik.Core.UserCenter userCenter;

            switch (e.CommandName)
            {
                case "DelItem":
                    userCenter = new Symevik.Core.UserCenter();
                    // System groups are refused here even though their link is disabled, because
                    // the command argument can still be posted.
                    if (userCenter.IsSystem(Symevik.Common.Utils.StrToInt(e.CommandArgument,0)))
                    {

                        Response.Write("<script language=\"javascript\">alert('对不起，系统组不允许删除！');history.go(-1);</script>");
                        return;
                    }
                    // Groups that still have members are refused so that no user is left pointing
                    // at a deleted role.
                    if (Symevik.Core.UserCenter.GetRoleUserCount(Symevik.Common.Utils.StrToInt(e.CommandArgument,0)) > 0)
                    {

                        Response.Write("<script language=\"javascript\">alert('对不起，该组中存在会员，请将会员清除后再试！');history.go(-1);</script>");
                        return;
                    }
                    userCenter.DeleteRole(Symevik.Common.Utils.StrToInt(e.CommandArgument,0));
                    
                    Response.Write("<script language=\"javascript\">alert('指定用户组已组被删除！');</script>");
                    // Rebinds so the removed group disappears, since Page_Load doesn't rebind on
                    // postback.
                    DataViewBind();
                    break;

            }
        }

        protected void dataView_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                RoleInfo rank = e.Row.DataItem as RoleInfo;

                // 系统用户组 不可删除
                if (rank.System > 0)
                {
                    // The delete link is looked up in the sixth cell (index 5), so moving that
                    // column in the markup breaks this lookup.
                    LinkButton delLink = (LinkButton)e.Row.Cells[5].FindControl("DelLink");

                    delLink.Enabled = false;

                    
                }
               
            }

        }

    }
}
