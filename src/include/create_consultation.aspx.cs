/*
 * Saves a consultation message about an item. For a signed-in user with a non-empty message, it
 * builds an unreplied ConsultationInfo from the tit, message and pid parameters plus the client IP
 * and the current time, saves it, and writes 1 on success or 0 on failure.
 */
using System;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.include
{
    public partial class create_consultation : PageBase
    {
        /// <summary>
        /// These request values are read when the page object is constructed, before Page_Load.
        /// </summary>
        private string title = SYMEVIKRequest.GetString("tit");
        private string msg = SYMEVIKRequest.GetString("message");
        private int goodsId = SYMEVIKRequest.GetInt("pid", 0);
        protected void Page_Load(object sender, EventArgs e)
        {
            // Guests and empty messages get nothing written by this code.
            if (userid > 0 && msg !=string.Empty)
            {
                ConsultationInfo model = new ConsultationInfo
                {
                    AddTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    CommentId = 0,
                    ItemId = goodsId,
                    Message = msg,
                    Reply = false,
                    ReplyMessage = string.Empty,
                    ReplyTime = string.Empty,
                    Title = title,
                    TypeId = 0,
                    UserId = userid,
                    UserIp = SYMEVIKRequest.GetIP()
                };
                Consultations cs = new Consultations();
                // A positive return from CreateYpComment counts as saved; zero or below writes 0.
                if (cs.CreateYpComment(model) > 0)
                {
                    Response.Write("1");
                    return;
                }
                else
                {
                    Response.Write("0");
                }
            }
        }
    }
}
