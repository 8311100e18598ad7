/*
 * Lists goods with StatusId 99, newest GoodsId first. Its public properties can narrow the list to
 * a category subtree and a recommendation flag, and must be set before Page_Load runs.
 */
using System;
using System.Web.UI;
using Symevik.Core;

namespace Symevik.WebSite.include.control
{
    public partial class GoodsListCtrl3 : UserControl
    {
        private int cid;
        /// <summary>
        /// Default count argument, used unless Number is set.
        /// </summary>
        private int number = 14;
        private byte elite;
        private string whereStr = "[StatusId] = 99";

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // ParentPath is matched as a comma-separated id list, with the id at the end, at
                // the start or between commas. For example, cid 5 matches '3,5', '5,8' and '3,5,8'
                // but not '15' or '3,15'.
                if (cid > 0)
                    whereStr += " AND ([CategoryId] = " + cid + " OR [ParentPath] LIKE '%," + cid + "' OR [ParentPath] LIKE '" + cid + ",%' OR [ParentPath] LIKE '%," + cid + ",%')";
                // Any nonzero Elite value is written into the filter as the IsRecommand value
                // itself.
                if (elite > 0)
                    whereStr += " AND [IsRecommand] = " + elite;
                GoodsListRp.DataSource = GoodsCenter.GetGoods(0, number, whereStr, "ORDER BY [GoodsId] DESC", true);
                GoodsListRp.DataBind();
            }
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

        public byte Elite
        {
            set { elite = value; }
            get { return elite; }
        }

    }
}
