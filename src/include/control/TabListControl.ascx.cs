/*
 * On first load fills three repeaters from CategoryId 7 articles with StatusId 99, newest first.
 * The count arguments are 9, 2 and 1, and the last query also requires a title image.
 */
using System;
using System.Web.UI;
using Symevik.Core;

namespace Symevik.WebSite.include.control
{
    public partial class TabListCtrl : UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                discountRp.DataSource = Contents.GetArticle(0, 9, "[CategoryId] = 7 AND [StatusId] = 99", " ORDER BY [CntId] DESC", true);
                discountRp.DataBind();

                yhRp.DataSource = Contents.GetArticle(0, 2, "[CategoryId] = 7 AND [StatusId] = 99", " ORDER BY [CntId] DESC", true);
                yhRp.DataBind();

                // The TitleImage filter skips articles without an image, so this repeater can be
                // empty while the others are not.
                imgYhRp.DataSource = Contents.GetArticle(0, 1, "[CategoryId] = 7 AND [TitleImage] != '' AND [StatusId] = 99", " ORDER BY [CntId] DESC", true);
                imgYhRp.DataBind();
            }
        }
    }
}
