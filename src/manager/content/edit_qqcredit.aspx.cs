/*
 * Admin form for one entry in the recharge list, stored as a ProductInfo in which only the title,
 * price and type come from the form. On the first request, an existing entry's title, price and
 * type are loaded by id, or the user is sent back to the list when the id finds nothing. On
 * submit, addbtn_Click fills every other field with fixed values and saves through UpdateProduct
 * or CreateProduct. It then shows the result view and returns to admin_recharge.aspx after two
 * seconds.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Control;
using Newtonsoft.Json;

namespace Symevik.WebSite.manager.content
{
    public partial class edit_qqcredit : AdminPage
    {
        /// <summary>
        /// Query id read when the page object is created; 0 means a new entry.
        /// </summary>
        private int cntid = SYMEVIKRequest.GetInt("id", 0);
        protected void Page_Load(object sender, EventArgs e)
        {
            // Loaded only on the first request, so a postback keeps what the user typed.
            if (!Page.IsPostBack)
            {

                if (cntid > 0)
                {
                    addbtn.Text = "更新";
                    ProductInfo info = Contents.GetProductById(cntid);
                    if (info != null)
                    {
                        titletb.Text = info.Title;
                       
                        pricetb.Text = info.Price.ToString();
                        typdcb.ClearSelection();
                        // TypeId is used as a position in typdcb, and the save step stores
                        // SelectedIndex back into TypeId. The item order in the markup therefore
                        // fixes what each TypeId value means.
                        typdcb.Items[info.TypeId].Selected = true;
                    }
                    else
                    {
                        // No record has this id, so the user returns to the recharge list.
                        Response.Redirect("admin_recharge.aspx");
                    }
                }
            }
            // Binding expressions are evaluated on every request, postbacks included.
            Page.DataBind();
        }

        protected void addbtn_Click(object sender, EventArgs e)
        {
            // Nothing is saved when validation fails. The title fills both Title and ProductName.
            // CategoryId -1, StatusId 99, ModelId 92 and Storage 999 are the same for every entry,
            // and AddUserName comes from admininfo. Price uses decimal.Parse, which throws
            // FormatException for non-numeric text.
            if (Page.IsValid)
            {
                ProductInfo info = new ProductInfo()
                {
                    CntId = SYMEVIKRequest.GetInt("id", 0),
                    AddTime = string.Empty,
                    CategoryId = -1,
                    StatusId = 99,
                    Description = string.Empty,
                    Hits = 0,
                    Message = string.Empty,
                    ParentPath = string.Empty,
                    SourceUrl =string.Empty,
                    SourceWeb =string.Empty,
                    Title = titletb.Text.Trim(),
                    TypeId = (Byte)this.typdcb.SelectedIndex,
                    UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    AddUser = 1,
                    AddUserName = admininfo.AdminName,
                    AllowReply = 0,
                    Elite = 0,
                    ExtLink =string.Empty,
                    Favorites = 0,
                    GroupsView = string.Empty,
                    MetaDesc = string.Empty,
                    MetaKey = string.Empty,
                    ModelId = 92,
                    Password = string.Empty,
                    Replies = 0,
                    Style = string.Empty,
                    Template = string.Empty,
                    TitleImage = string.Empty,
                    Dealer =string.Empty,
                    Storage=999,
                    Freight=0,
                    IsHot=0,
                    IsRecommand=0,
                    IsSpecialOffer=0,
                    Price = decimal.Parse(pricetb.Text.Trim()),
                    ProductName = titletb.Text.Trim(),
                    ProductNo = string.Empty,
                    ReadPonits = 0,
                    ItemLink=string.Empty,
                    Intro=string.Empty,
                    Rate=0,
                    Sales=0,
                    UserRate=string.Empty
                  
                };
                
                Contents content = new Contents();
                // A positive CntId updates the record. Otherwise a new one is created, and only a
                // CreateProduct return above 0 counts as success.
                if (info.CntId > 0)
                {
                    content.UpdateProduct(info);
                    OperateInfo1.SetInfo(string.Empty, "QQ服务更新成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_recharge.aspx\">点此直接返回</a>。");
                }
                else
                {
                    if (content.CreateProduct(info) > 0)
                    {
                        OperateInfo1.SetInfo(string.Empty, "QQ服务添加成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_recharge.aspx\">点此直接返回</a>。");
                    }
                    else
                    {
                        OperateInfo1.SetInfo(string.Empty, "QQ服务添加失败，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_recharge.aspx\">点此直接返回</a>。");
                    }
                }
                // Index 1 replaces the form with View2 and its message.
                MultiView1.ActiveViewIndex = 1;
                // Browser script returns to the recharge list after 2000 ms.
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_recharge.aspx'\",2000);</script>");
            }
        }

       

        /// <summary>
        /// Leaves without reading or saving anything on the form.
        /// </summary>
        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_recharge.aspx");
        }
    }
}
