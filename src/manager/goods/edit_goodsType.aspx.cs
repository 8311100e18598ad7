/*
 * Adds or edits a goods type keyed by the id in the query string. On first load with an id above 0
 * it fills the name and group list and relabels the button, or redirects to the type list if the
 * type is missing. On save it creates or updates the record and switches to a result view that
 * returns to the list after two seconds.
 */
using System;
using Symevik.Core;
using Symevik.Common;
using Symevik.Entity;
namespace Symevik.WebSite.manager.goods
{
    /// <summary>
    /// 编辑商品类型
    /// </summary>
    public partial class edit_goodsType : AdminPage
    {
        /// <summary>
        /// Read from the query string whenever a page instance is created, so Page_Load and
        /// addbtn_Click use the same id; a missing id gives 0, meaning add.
        /// </summary>
        short typeId = (short)SYMEVIKRequest.GetInt("id", 0);
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (typeId > 0)
                {
                    GoodsTypeInfo good = GoodsModel.GetGoodsTypeById(typeId);
                    if (good != null)
                    {
                        typenametb.Text = good.TypeName;
                        grouplisttb.Text = good.GroupList;
                        addbtn.Text = "更新";
                    }
                    else
                    {
                        Response.Redirect("admin_goodsType.aspx");
                    }
                }
            }
        }
        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                // StatusId is set to 1 on both add and update.
                GoodsTypeInfo goods = new GoodsTypeInfo
                {
                    TypeId = typeId,
                    GroupList = grouplisttb.Text.Trim(),
                    StatusId = 1,
                    TypeName = typenametb.Text.Trim()
                };
                var gc = new GoodsModel();
                // An id above 0 updates in place; no success check is made on the update.
                if (goods.TypeId > 0)
                {
                    gc.UpdateGoodsType(goods);
                    OperateInfo1.SetInfo("", "商品类型更新成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_goodsType.aspx\">点此直接返回</a>。");
                }
                else
                {
                    // A return above 0 counts as success; otherwise the failure message is set,
                    // and the view switch and redirect below still follow.
                    if (gc.CreateGoodsType(goods) > 0)
                    {
                        OperateInfo1.SetInfo("", "商品类型添加成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_goodsType.aspx\">点此直接返回</a>。");
                    }
                    else
                    {
                        OperateInfo1.SetInfo("", "商品类型添加失败，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_goodsType.aspx\">点此直接返回</a>。");
                    }
                }
                // Shows the result view, and a client-side timer goes back to the type list after
                // 2000 ms.
                MultiView1.ActiveViewIndex = 1;
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_goodsType.aspx'\",2000);</script>");
            }
        }
        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_goodsType.aspx");
        }
    }
}
