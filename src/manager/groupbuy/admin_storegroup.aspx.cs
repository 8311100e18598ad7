/*
 * Lists voucher group buys, the group purchases whose GroupType is 1, in a grid of 12 rows per
 * page with a pager. GetShopInfo renders each row's store link. The DelItem row command deletes
 * the purchase by id and rebinds.
 */
using System;
using Symevik.Common;
using Symevik.Core;
namespace Symevik.WebSite.manager.groupbuy
{
    /// <summary>
    /// 代金券团购
    /// </summary>
    public partial class admin_storegroup : AdminPage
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
            // Empty text for type 0 or an unknown store; here both the URL and the name go through
            // Server.HtmlEncode before entering the link.
            int type = Utils.StrToInt(typeid, 0);
            if (type == 0) { return string.Empty; }
            var x = GroupStoreCenter.GetStoreById(Utils.StrToInt(shopid, 0));
            if (x != null)
            {
                return "<a href=\"" + Server.HtmlEncode(x.StoreUrl) + "\" target=\"_blank\">" + Server.HtmlEncode(x.StoreName) + "</a>";
            }
            return string.Empty;
        } 

        /// <summary>
        /// 绑定数据
        /// </summary>
        private void CgvGridBind()
        {
            // A SQL filter passed unchanged to the row query and the count, so only GroupType 1
            // rows are listed and the pager total matches them.
            string where = " [GroupType] = 1 ";
            cgv.DataSource = GroupPurchasingCenter.GetSitePurchasing(SYMEVIKRequest.GetInt("page", 0), 12, where, string.Empty,true);
            cgv.DataBind();
            Pager1.RecoardCount = GroupPurchasingCenter.GetSitePurchasingCount(where);
            Pager1.PageIndex= SYMEVIKRequest.GetInt("page", 0);
        }
        protected void cgv_RowCommand(object sender, System.Web.UI.WebControls.GridViewCommandEventArgs e)
        {
            var gp = new GroupPurchasingCenter();
            // The command argument holds the purchase id, 0 if it does not parse; every command
            // ends in a rebind.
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
