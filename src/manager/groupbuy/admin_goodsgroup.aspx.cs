/*
 * Lists group-buy goods in a grid, 12 rows per page, with a pager. The page number is read from
 * the query string on every bind. The grid's DelItem row command deletes the row's group purchase
 * by id and rebinds. GetShopInfo renders each row's store link.
 */
using System;
using Symevik.Common;
using Symevik.Core;
namespace Symevik.WebSite.manager.groupbuy
{
    /// <summary>
    /// 商品团购管理
    /// </summary>
    public partial class admin_goodsgroup : AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                CgvGridBind();
            }
        }


        /// <summary>
        /// 根据申请团购的店铺或商家
        /// </summary>
        /// <param name="shopid"></param>
        /// <param name="typeid"></param>
        /// <returns></returns>
        protected string GetShopInfo(object shopid,object typeid)
        {
            // A type of 0, or one that does not parse, yields empty text, as does an unknown store
            // id; otherwise the URL is attribute-encoded and the name HTML-encoded before they are
            // put into the link markup.
            int type = Utils.StrToInt(typeid, 0);
            if (type == 0) { return string.Empty; }
            var x = GroupStoreCenter.GetStoreById(Utils.StrToInt(shopid, 0));
            if (x != null)
            {
                return "<a href=\"" + System.Web.HttpUtility.HtmlAttributeEncode(x.StoreUrl) + "\" target=\"_blank\">" + System.Web.HttpUtility.HtmlEncode(x.StoreName) + "</a>";
            }
            return string.Empty;
        } 

        /// <summary>
        /// 绑定数据
        /// </summary>
        private void CgvGridBind()
        {
            // The same empty filter goes to the row query and the count, so the pager's total
            // matches the rows listed.
            string where = string.Empty;
            cgv.DataSource = GroupPurchasingCenter.GetSiteGoodsGroup(SYMEVIKRequest.GetInt("page", 0), 12, where, string.Empty,true);
            cgv.DataBind();
            Pager1.RecoardCount = GroupPurchasingCenter.GetSiteGoodsGroupCount(where);
            Pager1.PageIndex= SYMEVIKRequest.GetInt("page", 0);
        }
        protected void cgv_RowCommand(object sender, System.Web.UI.WebControls.GridViewCommandEventArgs e)
        {
            var gp = new GroupPurchasingCenter();
            // CommandArgument carries the id, and text that does not parse becomes 0; every
            // command, known or not, ends in a rebind so the grid shows current data.
            switch (e.CommandName)
            {
                case "DelItem":
                    gp.DeleteGroupPurchasing(Utils.StrToInt(e.CommandArgument, 0));
                    break;
            }
            CgvGridBind();
        }
    }
}
