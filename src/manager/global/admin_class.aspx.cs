/*
 * Lists the classes of one module, named by the "module" request value and defaulting to "majshop"
 * when that value is empty. Row commands reorder through ClassCenter.SwapOrder or delete through
 * DeleteClass with the module. The grid is then rebound from ClassCenter.GetClass for that module.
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

    public class admin_class : AdminPage
    {
        protected GridView cgv;
        protected HtmlForm form1;
        protected HtmlHead Head1;
        /// <summary>
        /// Read when the page object is constructed, before Page_Load, which replaces an empty
        /// value with the default.
        /// </summary>
        protected string module = SYMEVIKRequest.GetString("module");

        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            ClassCenter center = new ClassCenter();
            string commandName = e.CommandName;
            if (commandName != null)
            {
                if (!(commandName == "upOrder"))
                {
                    if (commandName == "downOrder")
                    {
                        // Unlike deletion, reordering takes no module argument.
                        center.SwapOrder(int.Parse(e.CommandArgument.ToString()), false);
                    }
                    else if (commandName == "DelItem")
                    {
                        center.DeleteClass(int.Parse(e.CommandArgument.ToString()), this.module);
                    }
                }
                else
                {
                    center.SwapOrder(int.Parse(e.CommandArgument.ToString()), true);
                }
            }
            this.CgvGridBind();
        }

        private void CgvGridBind()
        {
            this.cgv.DataSource = ClassCenter.GetClass(this.module);
            this.cgv.DataBind();
        }

        /// <summary>
        /// Splits s on commas and returns piece p, or an empty string when p is beyond the last
        /// piece.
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
            // Runs on every request, postbacks included, so row-command handlers, which fire after
            // Page_Load, also see the default module.
            if (this.module == string.Empty)
            {
                this.module = "majshop";
            }
            if (!base.IsPostBack)
            {
                this.CgvGridBind();
            }
        }
    }
}
