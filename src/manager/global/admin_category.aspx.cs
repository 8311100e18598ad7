/*
 * Lists categories in a grid on an admin page and handles row commands that move a category up or
 * down in order or delete it, always passing the fixed "majcms" key. Each command takes the row's
 * command argument as an integer id and applies it through a new Category instance. The grid is
 * then rebound from Category.GetShortCategory so it shows the result. The first request binds
 * once, and later postbacks rebind only through row commands. GetModelName and GetNum are string
 * helpers exposed to the page.
 */
namespace Symevik.WebSite.manager.@global
{
    using Symevik.Common;
    using Symevik.Core;
    using System;
    using System.Runtime.CompilerServices;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class admin_category : AdminPage
    {
        protected GridView cgv;
        protected HtmlForm form1;
        protected HtmlHead Head1;

        /// <summary>
        /// "upOrder" calls SwapOrder with true and "downOrder" with false. Any other command name,
        /// null included, skips the data call but still rebinds. int.Parse throws on a non-numeric
        /// argument before the rebind is reached.
        /// </summary>
        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            Category category = new Category();
            string commandName = e.CommandName;
            if (commandName != null)
            {
                if (!(commandName == "upOrder"))
                {
                    if (commandName == "downOrder")
                    {
                        category.SwapOrder(int.Parse(e.CommandArgument.ToString()), false, "majcms");
                    }
                    else if (commandName == "DelItem")
                    {
                        category.DeleteCategory(int.Parse(e.CommandArgument.ToString()), "majcms");
                    }
                }
                else
                {
                    category.SwapOrder(int.Parse(e.CommandArgument.ToString()), true, "majcms");
                }
            }
            // Rebinding after every command, unknown ones included, keeps the grid in step with
            // the stored order.
            this.CgvGridBind();
        }

        private void CgvGridBind()
        {
            this.cgv.DataSource = Category.GetShortCategory("majcms");
            this.cgv.DataBind();
        }

        /// <summary>
        /// Builds an HTML span whose colour and label depend on the entry kind. typeId picks the
        /// group, and for groups 0 and 1 modelId picks the label. Non-numeric inputs become 0
        /// through StrToInt, so typeId "x" with modelId 2 yields the "#33f" label.
        /// </summary>
        protected string GetModelName(object modelId, object typeId)
        {
            string str = "<span style=\"color:{0}\">{1}</span>";
            int num2 = Utils.StrToInt(typeId, 0);
            switch (num2)
            {
                case 0:
                    {
                        int num = Utils.StrToInt(modelId, 0);
                        switch (num)
                        {
                            case 6:
                                {
                                    return string.Format(str, "#a10000", "相册");
                                }
                            case 99:
                                {
                                    return string.Format(str, "#f60", "商品");
                                }
                            case 2:
                                {
                                    return string.Format(str, "#33f", "产品");
                                }
                        }
                        // Any modelId other than 6, 99 or 2 falls through to the "#090" label.
                        return string.Format(str, "#090", "新闻");
                    }
                case 1:
                    {
                        switch (Utils.StrToInt(modelId, 0))
                        {
                            case 6:
                                {
                                    return string.Format(str, "#a10000", "相册频道");
                                }
                            case 99:
                                {
                                    return string.Format(str, "#f60", "商品频道");
                                }
                        }
                        // Group 1 has no case for modelId 2, so that id also gets the "#090" label
                        // here.
                        return string.Format(str, "#090", "新闻频道");
                    }
                case 2:
                    {
                        return string.Format(str, "#666", "外链");
                    }
            }
            // Any typeId other than 0, 1 or 2 gets the "#06c" label.
            return string.Format(str, "#06c", "单篇");
        }

        /// <summary>
        /// Returns piece p of the comma-separated s, or an empty string when p is past the last
        /// piece. For example, "3,7" with p 1 gives "7", and with p 2 gives "".
        /// </summary>
        protected string GetNum(string s, int p)
        {
            string[] strArray = s.Split(new char[] { ',' });
            if (p < strArray.Length)
            {
                return strArray[p];
            }
            return string.Empty;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                this.CgvGridBind();
            }
        }
    }
}
