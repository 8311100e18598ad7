/*
 * Takes a pickup request from a signed-in user. The submit handler copies the trimmed form fields
 * into a new PackagesInfo at status 0 tied to the current user and saves it. It then shows a
 * success or failure message in the second view and sends the browser to the package list two
 * seconds later. The back button goes to that list at once.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Common;

namespace Symevik.WebSite.usercenter
{
    /// <summary>
    /// 发起取件
    /// </summary>
    public partial class addPackages : UserPage
    {
        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender">通知控件 ASP.NET 服务器控件事件的源</param>
        /// <param name="e">System.EventArgs 为不包含任何种类的事件数据的类提供值</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Title = "取件申请-" + this.pagetitle;
        }
        
        /// <summary>
        /// 返回上一页
        /// </summary>
        /// <param name="sender">通知控件 ASP.NET 服务器控件事件的源</param>
        /// <param name="e">System.EventArgs 为不包含任何种类的事件数据的类提供值</param>
        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("/usercenter/myPackages.aspx");
        }

        protected void addbtn_Click(object sender, EventArgs e)
        {
            // Nothing is saved unless every validator on the page passed.
            if (Page.IsValid)
            {
                PackagesInfo tmodel = new PackagesInfo()
                {
                    Address = addresstb.Text.Trim(),
                    AddTime = DateTime.Now,
                    BestTime = besttimetb.Text.Trim(),
                    Numbers = Utils.StrToInt(numbertb.Text.Trim(), 0),
                    PackageId = 0,
                    RealName = nametb.Text.Trim(),
                    StatusId = 0,
                    Tel = teltb.Text.Trim(),
                    UserId = this.userid,
                    Zipcode = zipcodetb.Text.Trim()
                };
                PackagesCenter toc = new PackagesCenter();
                // A positive return counts as success; 0 or less shows the failure text.
                if (toc.CreatePackages(tmodel) > 0)
                {
                    this.OperateControl1.SetInfo("", "取件申请已成功提交，请等待服务人员与您联系处理！感谢您对本站的支持！");
                }
                else
                {
                    this.OperateControl1.SetInfo("", "取件申请提交失败！如仍有问题请与管理员联系！");
                }

                // The view switch and delayed redirect run after success and failure alike.
                MultiView1.ActiveViewIndex = 1;
                // This overload adds no script tags, so the string carries its own; the page
                // leaves after 2000 ms.
                this.ClientScript.RegisterStartupScript(this.GetType(), "success", "<script language=\"javascript\">setTimeout(\"location.href='/usercenter/myPackages.aspx'\",2000);</script>");
            }
        }
    }
}
