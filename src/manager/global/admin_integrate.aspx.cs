/*
 * Edits the Discuz!NT integration settings stored in config/integrate.config and lets the admin
 * fetch one forum topic as a test. Page_Load reads the file and, on the first request only, fills
 * the radio lists and text boxes from it. DiscuzNtLoad then shows or hides the related table rows
 * and sets the CanBeNull text to match the enable choice. setbtn_Click reads the file again,
 * copies the form values over it, writes it back and resets the admin cache, while getbtn_Click
 * calls the forum API and renders the reply with ShowTopic.
 */
namespace Symevik.WebSite.manager.@global
{
    using Discuz.Toolkit;
    using Symevik.Common;
    using Symevik.Config;
    using Symevik.Control;
    using Symevik.Core;
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class admin_integrate : AdminPage
    {
        protected Symevik.Control.TextBox APIKeytb;
        protected Symevik.Control.Button backbtn;
        protected Symevik.Control.TextBox discuzConnectstringtb;
        protected HtmlTableRow discuzNt01;
        protected HtmlTableRow discuzNt02;
        protected HtmlTableRow discuzNt03;
        protected HtmlTableRow discuzNt04;
        protected HtmlTableRow discuzNt05;
        protected HtmlTableRow discuzNt06;
        protected RadioButtonList discuzNtcb;
        protected RadioButtonList DiscuzNtdbtyp;
        protected Symevik.Control.TextBox DiscuzNTUrltb;
        protected HtmlForm form1;
        protected Symevik.Control.Button getbtn;
        protected HtmlHead Head1;
        /// <summary>
        /// Holds the markup for a fetched topic; it starts as a prompt asking for a topic id.
        /// </summary>
        protected string html = "输入主题Id以获取内容。";
        protected ScriptManager ScriptManager1;
        protected Symevik.Control.TextBox SecrectKeytb;
        protected Symevik.Control.Button setbtn;
        protected Symevik.Control.TextBox tablefixtb;
        protected Symevik.Control.TextBox topicIdtb;
        protected UpdatePanel UpdatePanel1;

        protected void backbtn_Click(object sender, EventArgs e)
        {
            base.Response.Redirect("../admin_main.aspx");
        }

        protected void discuzNtcb_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.DiscuzNtLoad();
        }

        private void DiscuzNtLoad()
        {
            // Item 0 of discuzNtcb is the enabled option; setbtn_Click saves the same test as the
            // DiscuzNT flag.
            if (this.discuzNtcb.Items[0].Selected)
            {
                // When enabled, all six rows appear and each of the five fields gets the required
                // text in CanBeNull, in the "set" validation group.
                this.discuzNt01.Visible = this.discuzNt02.Visible = this.discuzNt03.Visible = this.discuzNt04.Visible = this.discuzNt05.Visible = this.discuzNt06.Visible = true;
                this.APIKeytb.ValidationGroup = "set";
                this.APIKeytb.CanBeNull = "必填";
                this.SecrectKeytb.ValidationGroup = "set";
                this.SecrectKeytb.CanBeNull = "必填";
                this.DiscuzNTUrltb.ValidationGroup = "set";
                this.DiscuzNTUrltb.CanBeNull = "必填";
                this.discuzConnectstringtb.ValidationGroup = "set";
                this.discuzConnectstringtb.CanBeNull = "必填";
                this.tablefixtb.ValidationGroup = "set";
                this.tablefixtb.CanBeNull = "必填";
            }
            else
            {
                // When disabled, rows 01 to 05 are hidden and the fields get the may-be-empty
                // text; row 06 is not touched here, and the validation group stays "set" in both
                // branches.
                this.discuzNt01.Visible = this.discuzNt02.Visible = this.discuzNt03.Visible = this.discuzNt04.Visible = this.discuzNt05.Visible = false;
                this.APIKeytb.ValidationGroup = "set";
                this.APIKeytb.CanBeNull = "可为空";
                this.SecrectKeytb.ValidationGroup = "set";
                this.SecrectKeytb.CanBeNull = "可为空";
                this.DiscuzNTUrltb.ValidationGroup = "set";
                this.DiscuzNTUrltb.CanBeNull = "可为空";
                this.discuzConnectstringtb.ValidationGroup = "set";
                this.discuzConnectstringtb.CanBeNull = "可为空";
                this.tablefixtb.ValidationGroup = "set";
                this.tablefixtb.CanBeNull = "可为空";
            }
        }

        protected void getbtn_Click(object sender, EventArgs e)
        {
            // The session is built from IntegrateConfigs.GetConfig rather than from the form, so
            // unsaved edits to the key fields are not used.
            IntegrateInfo config = IntegrateConfigs.GetConfig();
            TopicGetResponse response = new DiscuzSession(config.APIKey, config.SecrectKey, config.DiscuzNTUrl).GetTopic(Discuz.Toolkit.Util.GetIntFromString(this.topicIdtb.Text), 1, 1);
            this.html = ShowTopic(response);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The file is read on every request, but its values are applied to the controls only
            // on the first one.
            IntegrateInfo info = IntegrateConfigs.Deserialize(base.Server.MapPath("../../config/integrate.config"));
            if (!base.IsPostBack)
            {
                this.discuzNtcb.ClearSelection();
                if (info.DiscuzNT)
                {
                    this.discuzNtcb.Items[0].Selected = true;
                }
                else
                {
                    this.discuzNtcb.Items[1].Selected = true;
                }
                // DiscuzNtLoad runs after the radio choice is set, so the row visibility and
                // CanBeNull text match the saved flag.
                this.DiscuzNtLoad();
                this.APIKeytb.Text = info.APIKey;
                this.SecrectKeytb.Text = info.SecrectKey;
                this.DiscuzNTUrltb.Text = info.DiscuzNTUrl;
                this.DiscuzNtdbtyp.ClearSelection();
                // The first item whose value equals the saved database type is selected; if none
                // matches, the list stays cleared.
                foreach (ListItem item in this.DiscuzNtdbtyp.Items)
                {
                    if (item.Value == info.DiscuzNTDbType)
                    {
                        item.Selected = true;
                        break;
                    }
                }
                this.discuzConnectstringtb.Text = info.DiscuzNTConnectString;
                this.tablefixtb.Text = info.DiscuzNTTablePrefix;
            }
        }

        protected void setbtn_Click(object sender, EventArgs e)
        {
            if (base.Page.IsValid)
            {
                // The file is read again, so any setting not on this form is written back
                // unchanged.
                IntegrateInfo configInfo = IntegrateConfigs.Deserialize(base.Server.MapPath("../../config/integrate.config"));
                configInfo.DiscuzNTUrl = this.DiscuzNTUrltb.Text.Trim();
                configInfo.DiscuzNT = this.discuzNtcb.Items[0].Selected;
                configInfo.APIKey = this.APIKeytb.Text.Trim();
                configInfo.SecrectKey = this.SecrectKeytb.Text.Trim();
                configInfo.DiscuzNTConnectString = this.discuzConnectstringtb.Text.Trim();
                configInfo.DiscuzNTDbType = this.DiscuzNtdbtyp.SelectedValue;
                configInfo.DiscuzNTTablePrefix = this.tablefixtb.Text.Trim();
                IntegrateConfigs.Serialiaze(configInfo, base.Server.MapPath("../../config/integrate.config"));
                // Resets the admin configuration cache after the file is written.
                AdminCaches.ReSetConfig();
            }
        }

        public static string ShowTopic(TopicGetResponse tgr)
        {
            // Text fields are HTML-encoded before insertion, while the two dates are formatted as
            // they are.
            string str = "Topictitle:{0}<br/>LastPostTime:{1}<br/>Author:{2}<br/>TypeName:{3}<br/>";
            string format = "User:{0}<br/>DateTime:{1}<br/>Message:{2}<br/>";
            str = string.Format(str, System.Web.HttpUtility.HtmlEncode(tgr.Title), tgr.LastPostTime, System.Web.HttpUtility.HtmlEncode(tgr.Author), System.Web.HttpUtility.HtmlEncode(tgr.TypeName));
            string str3 = "";
            if (tgr.Posts != null)
            {
                // Each post is followed by the names of the attachments whose Pid equals the
                // post's Pid, so the work grows with posts times attachments; a null Posts list
                // leaves only the topic header.
                foreach (Post post in tgr.Posts)
                {
                    string str4 = string.Format(format, System.Web.HttpUtility.HtmlEncode(post.PosterName), post.PostDateTime, System.Web.HttpUtility.HtmlEncode(post.Message));
                    if (tgr.Attachments != null)
                    {
                        foreach (AttachmentInfo info in tgr.Attachments)
                        {
                            if (info.Pid == post.Pid)
                            {
                                str4 = str4 + "Attachment:" + System.Web.HttpUtility.HtmlEncode(info.Filename) + "<br/>";
                            }
                        }
                    }
                    str4 = str4 + "<br/>";
                    str3 = str3 + str4;
                }
            }
            // An empty line separates the header from the posts.
            return (str + "<br/>" + str3);
        }
    }
}
