/*
 * Backs up the configured database to a file under the configured backup folder and reports the
 * outcome. On first load, Page_Load proposes a timestamped file name in a disabled text box. The
 * backup handler reads the database name and folder from appSettings, runs the backup and switches
 * the MultiView to its result view, while bkbtn_Click makes a fresh name and returns to the form
 * view.
 */
namespace Symevik.WebSite.manager.@global
{
    using Symevik.Control;
    using Symevik.Core;
    using System;
    using System.Configuration;
    using System.Runtime.CompilerServices;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class DataBackup : AdminPage
    {
        protected Symevik.Control.Button backbtn;
        protected Symevik.Control.Button bkbtn;
        protected HtmlForm form1;
        protected HtmlHead Head1;
        protected Symevik.Control.TextBox backuppath;
        protected MultiView MultiView1;
        protected Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
        protected View View1;
        protected View View2;

        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (base.Page.IsValid)
            {
                DataOperator @operator = new DataOperator();
                try
                {
                    // Brackets are stripped and then added back, so both "shop" and "[shop]" in
                    // DbName become "[shop]".
                    string str = ConfigurationManager.AppSettings["DbName"].TrimStart(new char[] { '[' });
                    string dbName = str.TrimEnd(new char[] { ']' });
                    @operator.BackupDataBase("[" + dbName + "]", base.Server.MapPath(ConfigurationManager.AppSettings["BackupPath"] + this.backuppath.Text.Trim()));
                    this.OperateInfo1.SetInfo("", "备份成功！");
                }
                catch
                {
                    // Any exception from the steps above, including a missing appSettings key,
                    // ends here and only shows the failure message.
                    this.OperateInfo1.SetInfo("", "备份失败！");
                }
                this.MultiView1.ActiveViewIndex = 1;
            }
        }

        protected void bkbtn_Click(object sender, EventArgs e)
        {
            // The "hh" pattern is the 12-hour clock hour, so 2 PM and 2 AM both give 02.
            this.backuppath.Text = "bak-" + DateTime.Now.ToString("yyyyMMddhhmmss") + ".config";
            this.MultiView1.ActiveViewIndex = 0;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                this.backuppath.Text = "bak-" + DateTime.Now.ToString("yyyyMMddhhmmss") + ".config";
                this.backuppath.Enabled = false;
            }
        }
    }
}
