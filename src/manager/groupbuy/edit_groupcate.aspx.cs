/*
 * Admin form that adds or edits a group-buy category with a name and a sort order. A positive id
 * from the query string loads that category into the form on the first request, or returns to the
 * list when none exists; a missing id leaves the form blank for a new entry. On submit the same id
 * chooses UpdateCategory or CreateCategory, the result is shown in the second view, and a script
 * returns to the list after two seconds.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Entity;
using Symevik.Core;
using Symevik.Common;

namespace Symevik.WebSite.manager.groupbuy
{
    public partial class edit_groupcate : AdminPage
    {
        /// <summary>
        /// Set to 0 when the query has no usable "id", which means create.
        /// </summary>
        int cid = SYMEVIKRequest.GetInt("id", 0);
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (cid > 0)
                {
                    GroupCategoryInfo gInfo=GroupPurchasingCenter.GetGroupCategoryInfoById(cid);
                    if (gInfo != null)
                    {
                        nametb.Text = gInfo.CategoryName;
                        sortidtb.Text = gInfo.SortId.ToString();
                        addbtn.Text = "更新";
                    }
                    else
                    {
                        Response.Redirect("admin_groupcate.aspx");
                    }
                }
            }
        }
        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                GroupPurchasingCenter center = new GroupPurchasingCenter();
                if (cid > 0)
                {
                    // A sort id that is not an integer falls back to 0 through Utils.StrToInt.
                    GroupCategoryInfo categoryInfo = new GroupCategoryInfo() { CategoryId = (short)cid, CategoryName = nametb.Text.Trim(), SortId = (short)Utils.StrToInt(sortidtb.Text.Trim(), 0) };
                    center.UpdateCategory(categoryInfo);
                    OperateInfo1.SetInfo("", "团购分类已成功更新，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_groupcate.aspx\">点此直接返回</a>。");
                }
                else if (center.CreateCategory(nametb.Text.Trim(), (short)Utils.StrToInt(sortidtb.Text.Trim(), 0)) > 0)
                {
                    OperateInfo1.SetInfo("", "团购分类已成功添加，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_groupcate.aspx\">点此直接返回</a>。");
                }
                else
                {
                    OperateInfo1.SetInfo("", "团购分类添加失败，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_groupcate.aspx\">点此直接返回</a>。");
                }
                // The chained assignment switches to the message view and stores the same index 1
                // in view state under "v".
                ViewState["v"] = MultiView1.ActiveViewIndex = 1;
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_groupcate.aspx'\",2000);</script>");
            }
        }
        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_groupcate.aspx");
        }
    }
}
