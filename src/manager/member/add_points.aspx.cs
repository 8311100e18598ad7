/*
 * Lets an administrator add pay points either to every account returned by
 * UserCenter.GetUsersInfo(-1) or to one account named in a text box. The click handler validates
 * the page and parses the point count. For each target it writes an AcountDetail with only
 * AddInPoints set, then an AcountLogInfo that records the same amount as PayPoints. Whatever the
 * outcome, the result view is then shown and a client script sends the browser back to this page
 * after three seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Common;
using Symevik.Config;


namespace Symevik.WebSite.manager.member
{
    public class add_points : AdminPage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected MultiView MultiView1;
        protected View View1;
        /// <summary>
        /// Index 0 of this list grants points to the whole list of users; any other index targets
        /// the single account named in userNametb.
        /// </summary>
        protected RadioButtonList typecb;
        protected Symevik.Control.TextBox userNametb;
        protected Symevik.Control.TextBox pointstb;
        protected RangeValidator RangeValidator1;
        protected Symevik.Control.TextBox desctb;
        protected Symevik.Control.Button setbtn;
        protected View View2;
        protected Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }


        protected void setbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                    // Non-numeric text parses to the default 0, so "abc", "0" and "-5" all go to
                    // the error branch, while "50" passes and each targeted account gets 50.
                    if (Symevik.Common.Utils.StrToInt(pointstb.Text.Trim(), 0) > 0)
                    {
                        UserCenter uc = new UserCenter();
                        switch (typecb.SelectedIndex)
                        {
                            case 0://赠送会员
                                IList<ShortUserInfo> userList = UserCenter.GetUsersInfo(-1);
                                foreach (ShortUserInfo users in userList)
                                {
                                    // Every other amount field stays 0, so only AddInPoints
                                    // changes; the text box is parsed again for each user but
                                    // gives the same value each time.
                                    AcountDetail acount = new AcountDetail { UpPoints = 0, Earn = 0, AddIn =0, AddInPoints = Symevik.Common.Utils.StrToInt(pointstb.Text.Trim(), 0), Promotion = 0, PromotionPoints = 0, UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), UserId = users.UserId };


                                    uc.UpdateUserAcount(acount);


                                    // The log mirrors the grant as PayPoints, with change type 5,
                                    // action code SYSTEM, and the description box as its text.
                                    AcountLogInfo logacount = new AcountLogInfo { UserId = users.UserId, UserMoney = 0, FrozenMoney = 0, RankPoints = 0, PayPoints = acount.AddInPoints, ChangeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ChangeDesc = desctb.Text.Trim(), ChangeType = 5, ActionCode = "SYSTEM", ItemId = 0, ItemNo = "", LogId = 0 }; uc.CreateAcountLog(logacount);
                                    // This is set inside the loop, so the success message is set
                                    // again for each user; with an empty user list it is never
                                    // set.
                                    OperateInfo1.SetInfo("", "积分赠送成功！");
                                }
                                break;
                            default://赠送指定会员
                                // An empty name leaves no message set, yet the result view below
                                // is still shown.
                                if (userNametb.Text.Trim() != string.Empty)
                                {
                                    // A return of 0 or less counts as no such account and is
                                    // reported as a failed grant.
                                    int userId = Symevik.Core.UserCenter.GetUserId(userNametb.Text.Trim());
                                    if (userId > 0)
                                    {
                                        AcountDetail acount = new AcountDetail { UpPoints = 0, Earn = 0, AddIn = 0, AddInPoints = Symevik.Common.Utils.StrToInt(pointstb.Text.Trim(), 0), Promotion = 0, PromotionPoints = 0, UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), UserId = userId };


                                        uc.UpdateUserAcount(acount);


                                        AcountLogInfo logacount = new AcountLogInfo { UserId = userId, UserMoney = 0, FrozenMoney = 0, RankPoints = 0, PayPoints = acount.AddInPoints, ChangeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ChangeDesc = desctb.Text.Trim(), ChangeType = 5, ActionCode = "SYSTEM", ItemId = 0, ItemNo = "", LogId = 0 }; uc.CreateAcountLog(logacount);
                                        OperateInfo1.SetInfo("", "积分赠送成功！");
                                    }
                                    else
                                    {
                                        OperateInfo1.SetInfo("", "指定的会员不存在，赠送失败！");
                                    }
                                }
                                break;
                        }
                    }
                    else
                    {
                        OperateInfo1.SetInfo("", "赠送积分点数不可小于等于0，赠送失败！");
                    }
                // Index 1 is View2, which holds OperateInfo1 with the message set above.
                MultiView1.ActiveViewIndex = 1;
                // The script hides the progress indicator and reloads this page after 3000 ms,
                // which returns the admin to the entry form.
                ClientScript.RegisterClientScriptBlock(GetType(), "back", "<script language=\"javascript\">HideProcess();setTimeout(\"location.href='add_points.aspx'\",3000);</script>");
            }
        }
    }
}
