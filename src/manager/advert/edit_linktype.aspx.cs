/*
 * Handles the admin form that creates or edits a link category. On the first request with a
 * positive id it loads the category and redirects to the category list if none is found. Otherwise
 * it fills the name and sort order, selects the link-type radio item whose value matches, and maps
 * Disabled onto the first or second radio item. Submitting builds a LinkType from the controls,
 * then updates when the id is positive and creates otherwise. It shows the outcome in the second
 * view and writes a script that returns to the list after two seconds.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;


namespace Symevik.WebSite.manager.advert
{
    public class edit_linktype : AdminPage
    {
        #region 内部控件
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.MultiView MultiView1;
        protected System.Web.UI.WebControls.View View1;
        protected Symevik.Control.TextBox nametb;
        protected System.Web.UI.WebControls.RadioButtonList linktyperb;
        protected System.Web.UI.WebControls.RadioButtonList disablerb;
        protected Symevik.Control.TextBox sortidtb;
        protected Symevik.Control.Button addbtn;
        protected Symevik.Control.Button backbtn;
        protected System.Web.UI.WebControls.View View2;
        protected Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            //编辑
            if (!IsPostBack && SYMEVIKRequest.GetInt("id", 0) > 0)
            {
                LinkType fp = AdvertLinks.GetLinkTypeById(SYMEVIKRequest.GetInt("id", 0));
                if (fp == null)
                {
                    Response.Redirect("admin_linktype.aspx");
                    return;
                }
                nametb.Text = fp.TypeName;
                linktyperb.ClearSelection();
                // Item values are compared as strings against the stored number, and the loop
                // stops at the first match. If nothing matches, no item is selected, SelectedValue
                // is empty, and saving passes it to StrToInt with a default of 0.
                foreach (ListItem li in linktyperb.Items)
                {
                    if (li.Value == fp.LinkTypeId.ToString())
                    {
                        li.Selected = true;
                        break;
                    }
                }
                sortidtb.Text = fp.SortId.ToString();
                disablerb.ClearSelection();
                // Item 0 means disabled. addbtn_Click reads it back through Items[0].Selected, so
                // the item order must stay as it is.
                if (fp.Disabled)
                {
                    disablerb.Items[0].Selected = true;
                }
                else
                {
                    disablerb.Items[1].Selected = true;
                }
            }
        }

        protected void addbtn_Click(object sender, EventArgs e)
        {
            //服务器端验证
            if (this.Page.IsValid)
            {

                LinkType fpinfo = new LinkType
                {
                    TypeName = nametb.Text.Trim(),
                    Disabled = disablerb.Items[0].Selected,
                    LinkTypeId = (byte)Utils.StrToInt(linktyperb.SelectedValue, 0),
                    SortId = Utils.StrToInt(sortidtb.Text.Trim(), 0),
                    TypeId = SYMEVIKRequest.GetInt("id", 0)
                };
                AdvertLinks acc = new AdvertLinks();
                // The same id that fills TypeId chooses the branch. UpdateLinkType's result is not
                // checked, so an update shows only the success message.
                if (SYMEVIKRequest.GetInt("id", 0) > 0)
                {
                    acc.UpdateLinkType(fpinfo);
                    OperateInfo1.SetInfo(string.Empty, string.Format("链接分类已成功更新，现在将返回模型管理页面！<br/>如果长时间没有响应，请<a href=\"admin_linktype.aspx\">点此直接返回</a>。"));
                }
                else if (acc.CreateLinkType(fpinfo) > 0)
                {
                    OperateInfo1.SetInfo(string.Empty, "链接分类已成功添加，现在将返回模型管理页面！<br/>如果长时间没有响应，请<a href=\"admin_linktype.aspx\">点此直接返回</a>。");
                }
                else
                {
                    OperateInfo1.SetInfo(string.Empty, "链接分类未能添加成功，现在将返回模型管理页面！<br/>如果长时间没有响应，请<a href=\"admin_linktype.aspx\">点此直接返回</a>。");
                }
                // Switches to View2, the message view, and stores the index under the "v"
                // view-state key.
                ViewState["v"] = MultiView1.ActiveViewIndex = 1;
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_linktype.aspx'\",2000);</script>");
            }
        }
        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_linktype.aspx");
        }
    }
}
