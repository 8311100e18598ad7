/*
 * Bulletin list control. On first load only, it binds up to Numbers newest articles from
 * CategoryId whose StatusId is 99; BulletinTitle sets the heading text. Postbacks rely on the
 * repeater's view state.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.include.control
{
    /// <summary>
    /// 显示全部公告
    /// </summary>
    public partial class BulletinListCtrl : System.Web.UI.UserControl
    {
        protected string tt = "站点公告";
        /// <summary>
        /// Write-only through CategoryId; if never set it stays 0 and the filter becomes
        /// "[CategoryId] = 0".
        /// </summary>
        private int categoryId;
        /// <summary>
        /// Default count of 7 bulletins.
        /// </summary>
        private int numbers = 7;

        protected Repeater BulletinRp;

        public int CategoryId
        {
            set
            {

                categoryId = value;
            }
        }
        public string BulletinTitle
        {
            get
            {
                return tt;
            }
            set
            {
                tt = value;
            }
        }
        public int Numbers
        {
            get
            {
                return numbers;
            }
            set
            {
                numbers = value;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // For category 3 the filter reads "[CategoryId] = 3 AND [StatusId] = 99", sorted
                // by newest CntId.
                BulletinRp.DataSource = Contents.GetArticle(0, numbers, "[CategoryId] = " + categoryId + " AND [StatusId] = 99", " ORDER BY [CntId] DESC", true);
                BulletinRp.DataBind();
            }
        }
    }
}
