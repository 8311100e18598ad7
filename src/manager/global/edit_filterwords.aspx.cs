/*
 * Adds or edits a filter word together with its replacement text. The id from the query string
 * decides the mode: when it is positive, the first load fills both boxes from the saved record and
 * an unknown id goes back to the list. On submit the record is updated when id is positive and
 * created otherwise, always under module "track". The outcome then shows before a timed return to
 * the list.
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
namespace Symevik.WebSite.manager.global
{
    public partial class edit_filterwords : Symevik.Core.AdminPage
    {
        /// <summary>
        /// Read when the page object is created for each request; 0 means a new filter word.
        /// </summary>
        private int id=SYMEVIKRequest.GetInt("id",0);
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (id > 0)
                {
                    // The button is relabelled before the lookup, so it also changes for an id
                    // that turns out to be unknown.
                    addbtn.Text = "更新";
                    FilterWordsInfo info = FilterWordsCenter.GetFilterWordsById(id);
                    if (info != null)
                    {
                        filterwordstb.Text = info.FilterWords;
                        replacewordstb.Text = info.ReplaceWords;
                    }
                    else
                    {
                        Response.Redirect("admin_FilterWords.aspx");
                    }
                }
            }
            // Runs on every request, postbacks included, so any data-binding expressions in the
            // markup are evaluated each time.
            Page.DataBind();
        }

        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                FilterWordsInfo info = new FilterWordsInfo();
                info.FilterId = id;
                info.FilterWords = filterwordstb.Text.Trim();
                info.ReplaceWords = replacewordstb.Text.Trim();
                // Every filter word saved from this page belongs to the "track" module.
                info.Module = "track";
                FilterWordsCenter FWC = new FilterWordsCenter();
                if (info.FilterId > 0)
                {
                    FWC.UpdateFilterWords(info);
                    OperateInfo1.SetInfo("", "过滤词更新成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_filterwords.aspx\">点此直接返回</a>。");
                }
                else
                {
                    // Only a positive return from CreateFilterWords counts as a successful add.
                    if (FWC.CreateFilterWords(info) > 0)
                    {
                        OperateInfo1.SetInfo("", "过滤词添加成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_filterwords.aspx\">点此直接返回</a>。");
                    }
                    else
                    {
                        OperateInfo1.SetInfo("", "过滤词添加失败，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_filterwords.aspx\">点此直接返回</a>。");
                    }
                }
                MultiView1.ActiveViewIndex = 1;
                // The script goes back to the filter word list two seconds after the result view
                // renders.
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_filterwords.aspx'\",2000);</script>");
            }
        }
        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_filterwords.aspx");
        }
}
}
