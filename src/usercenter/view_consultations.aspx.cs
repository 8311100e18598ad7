/*
 * Shows one of the user's consultations, chosen by the "id" query value. The record is bound into
 * the page only when it belongs to the signed-in user. A missing or non-positive id, or someone
 * else's record, sends the user back to their consultation list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Core;
using Symevik.Common;
using Symevik.Entity;
namespace Symevik.WebSite.usercenter
{
    public partial class view_consultations : UserPage
    {
        /// <summary>
        /// The field is set when the page object is built, so a missing or non-numeric id becomes
        /// 0.
        /// </summary>
        private int id = SYMEVIKRequest.GetInt("id", 0);
        protected ConsultationInfo ci;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (id > 0)
                {
                    ci = Consultations.GetConsultationInfoById(id);
                   
                    if (ci.UserId != userid)
                    {
                        Response.Redirect("myConsultations.aspx");                        
                    }
                    else
                    {
                        // DataBind runs only after the owner check, so the page expressions bound
                        // to ci are filled only for the owner.
                        Page.DataBind();
                    }
                    
                }
                else
                {
                    Response.Redirect("myConsultations.aspx");
                }
            }
        }
    }
}
