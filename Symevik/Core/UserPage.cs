using System;
using System.Web;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>
    /// Base of the pages for signed-in users (the user centre and the user's tools): a visitor
    /// without a valid user cookie is sent to /login.aspx?url=&lt;this page&gt;.
    /// </summary>
    public class UserPage : PageBase
    {
        private AcountDetail accountDetail;

        protected override void OnPreInit(EventArgs e)
        {
            if (userid <= 0 || oluserinfo == null)
            {
                Response.Redirect("/login.aspx?url=" + HttpUtility.UrlEncode(Request.RawUrl), true);
                return;
            }
            base.OnPreInit(e);
        }

        /// <summary>The signed-in user's point and money totals (an empty one when the user has no row yet).</summary>
        protected internal AcountDetail acountDetail
        {
            get
            {
                if (accountDetail == null)
                {
                    accountDetail = DbHelper.Single<AcountDetail>("SELECT * FROM " + DbHelper.Table("AcountDetail") + " WHERE [UserId]=@p0", userid)
                        ?? new AcountDetail { UserId = userid };
                }
                return accountDetail;
            }
        }
    }
}
