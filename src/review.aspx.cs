/*
 * Lists user reviews with StatusId 99, newest first, one page at a time, using the page query
 * value and Pager1's page size. It also gives the repeater template helpers that look up each
 * review's order for its area name and shipping number.
 */
namespace Symevik.WebSite
{
	using System;
	using System.Web;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.WebControls.WebParts;
	using System.Web.UI.HtmlControls;
	using Symevik.Cache;
	using Symevik.Common;
	using Symevik.Core;
	using Symevik.Entity;

	public class review : PageBase
	{
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected Symevik.WebSite.include.control.AparentControl1 AparentControl11;
		protected Symevik.WebSite.include.control.HeaderControl HeaderControl1;
		protected Symevik.WebSite.include.control.ArticleListControl ArticleListControl2;
		protected Symevik.WebSite.include.control.ArticleListControl ArticleListControl1;
		protected System.Web.UI.WebControls.Repeater appraiseRp;
		protected Symevik.Control.Pager Pager1;
		protected Symevik.WebSite.include.control.FooterControl FooterControl1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			Title = "用户评价-" + pagetitle;

			if (!IsPostBack)
			{
				// The page value in the query starts at 1 and becomes a zero-based index here, so
				// page=3 fetches index 2; a missing value defaults to 1, which fetches index 0.
				appraiseRp.DataSource = AppraiseCenter.GetAppraise(SYMEVIKRequest.GetInt("page", 1) - 1, Pager1.PageSize, "[StatusId] = 99", "ORDER BY [AppraiseId] DESC");
				appraiseRp.DataBind();
				Pager1.RecoardCount = AppraiseCenter.GetAppraiseCount("[StatusId] = 99");
				Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 0);
			}
		}

		/// <summary>
		/// Fetches the order for itemId once and keeps it in ViewState under "order-" plus itemId.
		/// This key is shared with GetShippingNo, so one order is read only once even when both
		/// helpers run. Returns empty when no order is found.
		/// </summary>
		protected string GetCityName(object itemId)
		{
			string key     = "order-" + itemId;
			OrderInfo info = null;
			if (ViewState[key] == null)
			{
				info = OrderCenter.GetOrderById(Utils.StrToInt(itemId,0));
				ViewState[key] = info;
			}
			else
			{
				info = ViewState[key] as Symevik.Entity.OrderInfo;
			}
			if (info != null)
			{
				return AreaCenter.GetAreaName((int)info.AreaId);
			}
			return string.Empty;
		}

		/// <summary>
		/// Uses the same cache key as GetCityName, so whichever helper runs first does the lookup
		/// and the other reuses it.
		/// </summary>
		protected string GetShippingNo(object itemId)
		{
			string key     = "order-" + itemId;
			OrderInfo info = null;
			if (ViewState[key] == null)
			{
				info = OrderCenter.GetOrderById(Utils.StrToInt(itemId,0));
				ViewState[key] = info;
			}
			else
			{
				info = ViewState[key] as Symevik.Entity.OrderInfo;
			}
			if (info != null)
			{
				return info.ShippingOrder;
			}
			return string.Empty;
		}
	}
}
