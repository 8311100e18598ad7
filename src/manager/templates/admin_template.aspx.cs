/*
 * Shows the files of the default template in eight grids, one per template type: index, list,
 * content, system, other, tag, content tag and special. On first load, each loader fetches the
 * default template and binds that template folder's files of one type to its grid; postbacks do
 * not rebind. The add buttons redirect to the template editor, passing the default folder as dir
 * and a fixed folder name per type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Common;

namespace Symevik.WebSite.manager.templates
{
    public partial class admin_template : AdminPage
    {
        /// <summary>
        /// Holds the default template. Every loader overwrites it, so after the first load it keeps
        /// the result of the last call, the one in SpecialData. Being protected, it is reachable
        /// from the page's markup.
        /// </summary>
        protected TemplateInfo ti;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // The eight loaders do not depend on each other. Their order only decides which
                // call leaves its result in ti.
                IndexData();
                ListData();
                CntData();
                PageData();
                OtherData();
                TagData();
                CntTagData();
                SpecialData();
            }
        }

        private void IndexData()
        {
            // The default template's Folder picks the directory, and TemplateType.Index picks
            // which of its files go to dataView. The other loaders follow the same pattern with
            // their own type and grid.
            ti = Templates.GetDefTemplate();
            IList<TemplateFile> tlist = Templates.GetTemplateFiles(ti.Folder, TemplateType.Index);
            dataView.DataSource = tlist;
            dataView.DataBind();
        }
        private void ListData()
        {
            ti = Templates.GetDefTemplate();
            IList<TemplateFile> tlist = Templates.GetTemplateFiles(ti.Folder, TemplateType.List);
            listDataView.DataSource = tlist;
            listDataView.DataBind();
        }
        private void CntData()
        {
            ti = Templates.GetDefTemplate();
            IList<TemplateFile> tlist = Templates.GetTemplateFiles(ti.Folder, TemplateType.Content);
            cntDataView.DataSource = tlist;
            cntDataView.DataBind();
        }
        private void PageData()
        {
            ti = Templates.GetDefTemplate();
            // The page grid is fed TemplateType.System, which matches the "system" folder that
            // addpagebtn_Click opens.
            IList<TemplateFile> tlist = Templates.GetTemplateFiles(ti.Folder, TemplateType.System);
            pageDataView.DataSource = tlist;
            pageDataView.DataBind();
        }
        private void OtherData()
        {
            ti = Templates.GetDefTemplate();
            IList<TemplateFile> tlist = Templates.GetTemplateFiles(ti.Folder, TemplateType.Other);
            otherDataView.DataSource = tlist;
            otherDataView.DataBind();
        }
        private void TagData()
        {
            ti = Templates.GetDefTemplate();
            IList<TemplateFile> tlist = Templates.GetTemplateFiles(ti.Folder, TemplateType.Tag);
            tagDataView.DataSource = tlist;
            tagDataView.DataBind();
        }

        private void CntTagData()
        {
            ti = Templates.GetDefTemplate();
            // The content tag grid is cntTagView; its add button opens the "cnt_tag" folder.
            IList<TemplateFile> tlist = Templates.GetTemplateFiles(ti.Folder, TemplateType.CntTag);
            cntTagView.DataSource = tlist;
            cntTagView.DataBind();
        }

        private void SpecialData()
        {
            ti = Templates.GetDefTemplate();
            IList<TemplateFile> tlist = Templates.GetTemplateFiles(ti.Folder, TemplateType.Special);
            SpecialView.DataSource = tlist;
            SpecialView.DataBind();
        }

        protected void dataView_RowCommand(object sender, GridViewCommandEventArgs e)
        {

        }
        protected void listDataView_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            
        }
        protected void otherDataView_RowCommand(object sender, GridViewCommandEventArgs e)
        {

        }
        protected void pageDataView_RowCommand(object sender, GridViewCommandEventArgs e)
        {

        }
        protected void cntDataView_RowCommand(object sender, GridViewCommandEventArgs e)
        {

        }
        protected void addindexbtn_Click(object sender, EventArgs e)
        {
            // dir comes from Templates.GetDefFolder rather than ti.Folder. folder is the fixed
            // name for this type, here "index".
            Response.Redirect("edit_template.aspx?dir=" + Templates.GetDefFolder() + "&folder=index");
        }

        protected void delindexbtn_Click(object sender, EventArgs e)
        {

        }

        protected void addlistbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("edit_template.aspx?dir=" + Templates.GetDefFolder() + "&folder=list");
        }

        protected void dellistbtn_Click(object sender, EventArgs e)
        {

        }

        protected void addcntbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("edit_template.aspx?dir=" + Templates.GetDefFolder() + "&folder=content");
        }

        protected void delcntbtn_Click(object sender, EventArgs e)
        {

        }

        protected void addpagebtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("edit_template.aspx?dir=" + Templates.GetDefFolder() + "&folder=system");
        }

        protected void delpagebtn_Click(object sender, EventArgs e)
        {

        }

        protected void addotherbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("edit_template.aspx?dir=" + Templates.GetDefFolder() + "&folder=other");
        }

        protected void delotherbtn_Click(object sender, EventArgs e)
        {

        }
        protected void tagDataView_RowCommand(object sender, GridViewCommandEventArgs e)
        {

        }

        protected void addtagbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("edit_template.aspx?dir=" + Templates.GetDefFolder() + "&folder=tag");
        }

        protected void deltagbtn_Click(object sender, EventArgs e)
        {

        }

        protected void delcnttagbtn_Click(object sender, EventArgs e)
        {

        }
        protected void addcnttagbtn_Click(object sender, EventArgs e)
        {
            // The folder name is written with an underscore, "cnt_tag", unlike the CntTag enum
            // member used for listing.
            Response.Redirect("edit_template.aspx?dir=" + Templates.GetDefFolder() + "&folder=cnt_tag");
        }

        protected void addspecialbtn_Click(object sender, EventArgs e)
        {
            // Opens the editor on the "special" folder, the same type SpecialData lists.
            Response.Redirect("edit_template.aspx?dir=" + Templates.GetDefFolder() + "&folder=special");
        }

        protected void delspecialbtn_Click(object sender, EventArgs e)
        {

        }

        protected void SpecialDataView_RowCommand(object sender, GridViewCommandEventArgs e)
        {

        }
    }
}
