/*
 * Article list user control that binds up to Number newest articles from one category, or from all
 * positive categories when CategoryId is 0. It works like ArticleListControl without the "more"
 * link and rebinds on every load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Core;

namespace Symevik.WebSite.include.control
{
    /// <summary>
    /// 文章列表
    /// </summary>
    public partial class ArticleListControl2 : System.Web.UI.UserControl
    {
        private int number = 10;
        private int cid = 0;
        protected bool showTime = true;

        protected Repeater articleListRp;

        public int CategoryId
        {
            set
            {
                cid = value;
            }
            get
            {
                return cid;
            }
        }
        public int Number
        {
            set
            {
                number = value;
            }
            get
            {
                return number;
            }
        }
        public bool ShowTime
        {
            get
            {
                return showTime;
            }
            set
            {
                showTime = value;
            }
        }
        /// <summary>
        /// Properties set before load choose the filter; with the defaults it shows the 10 newest
        /// articles from any category.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            articleListRp.DataSource = Contents.GetArticle(0, number, cid > 0 ? "[CategoryId] = " + cid : "[CategoryId] > 0", " ORDER BY [CntId] DESC", true);
            articleListRp.DataBind();
        }
    }
}
