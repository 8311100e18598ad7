/*
 * Lists answered consultations and lets a visitor post a new question. Page_Load binds the
 * repeater on every request, postbacks included, 12 items per page. The ask handler saves the
 * question as unanswered and sets a session flag, so each session can post only one question while
 * it lasts.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Core;
using Symevik.Common;
using Symevik.Entity;

namespace Symevik.WebSite
{
    public partial class consultations : PageBase
    {
        protected HtmlForm form1;
        protected Symevik.WebSite.include.control.AparentControl1 AparentControl11;
        protected Symevik.WebSite.include.control.HeaderControl HeaderControl1;
        protected Repeater ConRep;
        protected Symevik.Control.TextBox titletb;
        protected Label userInfo;
        protected Symevik.Control.TextBox msgtb;
        protected ImageButton askbtn;
        protected Symevik.WebSite.include.control.FooterControl FooterControl1;

        protected void Page_Load(object sender, EventArgs e)
        {
            Title = "在线咨询-" + pagetitle;
            SetMetaKey(config.WebKey);
            SetMetaDescription(config.WebDescription);
            SetMetaDate();
            SetMeta("author", "SampleWorks.Net");
            SetMeta("register", config.RegisterFor);
            // The 1-based "page" query value becomes a zero-based index (page=1 gives 0). Only
            // rows with Reply = 1 are shown, newest CommentId first.
            ConRep.DataSource = Consultations.GetConsultationInfo(SYMEVIKRequest.GetInt("page", 1) - 1, 12, "[Reply] = 1", " ORDER BY [CommentId] DESC", true);
            ConRep.DataBind();
        }
        protected void askbtn_Click(object sender, ImageClickEventArgs e)
        {
            // Once Session["ask"] is set, later clicks do nothing and give no message.
            if (Page.IsValid && Session["ask"] == null)
            {
                ConsultationInfo comment = new ConsultationInfo();
                comment.Title = titletb.Text.Trim();
                comment.AddTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                comment.CommentId = 0;
                comment.ItemId = 0;
                comment.Message = msgtb.Text.Trim();
                // Saved as unanswered with empty reply fields, so the list above does not show it
                // until a reply sets Reply.
                comment.Reply = false;
                comment.ReplyMessage = string.Empty;
                comment.ReplyTime = string.Empty;
                comment.TypeId = (byte)0;
                comment.UserId = userid;
                comment.UserIp = SYMEVIKRequest.GetIP();

                Consultations bc = new Consultations();

                // The boxes are cleared and the flag set only when CreateYpComment returns a
                // positive value.
                if (bc.CreateYpComment(comment) > 0)
                {
                    titletb.Text = string.Empty;
                    msgtb.Text = string.Empty;
                    Session["ask"] = true;
                    // Session.Timeout applies to the whole session, so this sets every session
                    // value's lifetime to 20 minutes, not just the flag's.
                    Session.Timeout = 20;
                }
            }
        }
    }
}
