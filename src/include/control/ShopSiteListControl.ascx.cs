/*
 * Lists shop sites ordered by SortId and then SiteId, both descending, with Number as the count
 * argument and CategoryId as an optional class filter. Both properties must be set before
 * Page_Load runs.
 */
using System;
using System.Text;
using System.Web.UI;
using Symevik.Core;

namespace Symevik.WebSite.include.control
{
    public partial class ShopSiteListControl : UserControl
    {
        private int cid;
        private int number = 10;

        protected void Page_Load(object sender, EventArgs e)
        {
            StringBuilder where = new StringBuilder();
            // A zero or negative CategoryId falls back to every site with a positive ClassId; for
            // example, 0 gives "[ClassId] > 0".
            if (cid > 0)
                where.Append("[ClassId] = " + cid);
            else
                where.Append("[ClassId] > 0");

            siteRp.DataSource = ShopSiteCenter.GetShopSite(number, where.ToString(), " ORDER BY [SortId] DESC,[SiteId] DESC");
            siteRp.DataBind();
        }

        public int CategoryId
        {
            set { cid = value; }
            get { return cid; }
        }

        public int Number
        {
            set { number = value; }
            get { return number; }
        }
    }
}
