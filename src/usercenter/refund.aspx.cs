/*
 * Lets the user submit a refund request and see earlier ones. The first request decides whether to
 * show the form or a once-per-day notice, using a session flag or a count of today's records. It
 * then sets the amount limits and binds the paged history. A valid submit, which includes a
 * case-insensitive code check, creates the record, sets the flag and redirects back, so the reload
 * shows the notice. The DelItem command cancels an unpaid request instead of removing it.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Symevik.Core;
using Symevik.Common;

namespace Symevik.WebSite.usercenter
{
    /// <summary>
    /// 帐户操作--退款申请页面
    /// </summary>
    public class refund : UserPage
    {
        UserCenter uc = new UserCenter();

        protected GridView cgv;
        protected Symevik.Control.Pager Pager1;
        protected MultiView MultiView1;
        protected View View1;
        protected Symevik.Control.TextBox amounttb;
        protected RangeValidator RangeVd;
        protected Symevik.Control.TextBox usernotetb;
        protected Symevik.Control.TextBox check_codetb;
        protected CustomValidator CodeValidator;
        protected Button addbtn;
        protected View View2;
        protected Symevik.WebSite.include.control.OperateControl OperateControl1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // addbtn_Click sets this flag, and while it is present the database count is
                // skipped.
                if (Session["refund"] != null)
                {
                    this.OperateControl1.SetInfo("","今天您已经提交过提现申请，如仍需申请其它提现请求，请于次日再次提交。 ");
                    MultiView1.ActiveViewIndex = 1;
                }
                else
                {
                    // Counts this user's records of any ProcessType whose AddTime falls on the
                    // database's current day; view 1 holds the notice and view 0 the form.
                    int cout = uc.GetAcountCount("[UserId] = " + this.userid + " AND DateDiff([AddTime],NOW()) = 0 ");
                    if (cout > 0)
                    {
                        this.OperateControl1.SetInfo("", "今天您已经提交过提现申请，如仍需申请其它提现请求，请于次日再次提交。 ");
                        MultiView1.ActiveViewIndex = 1;
                    }
                    else
                    {
                        MultiView1.ActiveViewIndex = 0;
                    }
                }


                amounttb.MinimumValue = config.Cash.ToString();

                //设置最大提现金额
                if (oluserinfo.UserMoney >= 0 && oluserinfo.UserMoney >= config.Cash)
                {
                    RangeVd.MaximumValue = oluserinfo.UserMoney.ToString();
                }
                else
                {
                    RangeVd.MaximumValue = config.Cash.ToString();
                }

                CgvGridBind();
            }

            Title = "申请退款-" + pagetitle;
        }

        private void CgvGridBind()
        {
            // Only ProcessType 1 records are listed, twelve per page, from a zero-based index
            // while the pager keeps the raw page value.
            string wherestr = "[UserId] = " + this.userid + " AND [ProcessType] = 1";
            cgv.DataSource = uc.GetAcount(SYMEVIKRequest.GetInt("page", 1) - 1, 12, wherestr, "order by [Id] DESC");
            cgv.DataBind();

            this.Pager1.RecoardCount = uc.GetAcountCount(wherestr);
            Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 1);
        }

        protected string Ispayed(object ispayed)
        {
            // 0, 1 and 2 map to processing, processed and cancelled, and any other value shows an
            // error marker.
            switch (Utils.StrToInt(ispayed, 0))
            {
                case 0:
                    return "处理中";
                case 1:
                    return "已处理";
                case 2:
                    return "已取消";
                default:
                    return "EROOR";
            }
        }

        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            switch (e.CommandName)
            {
                // Sets status 2, which Ispayed shows as cancelled, only for a record owned by this
                // user whose IsPaid is not 1, so paid requests stay as they are; the grid is
                // rebound after any command.
                case "DelItem":
                    int id = Utils.StrToInt(e.CommandArgument,0);

                    //变更状态
                    Symevik.Entity.AcountInfo ainfo = uc.GetAcountById(id);
                    if (ainfo != null && ainfo.UserId == this.userid)
                    {
                        if (ainfo.IsPaid != 1)
                        {
                            uc.UpdateAcountStatus(id, (byte)2);
                        }
                    }

                    break;
            } 

            CgvGridBind();
        }

        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                // Amount is parsed from the trimmed text only after the validators have passed.
                Symevik.Entity.AcountInfo entity = new Symevik.Entity.AcountInfo()
                {
                    AddTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    AdminNote = string.Empty,
                    AdminUser = -1,
                    Amount = decimal.Parse(amounttb.Text.Trim()),
                    Id = 0,
                    IsPaid = 0,
                    PaidTime = string.Empty,
                    Payment = string.Empty,
                    ProcessType = (short)1,
                    UserId = this.userid,
                    UserNote = usernotetb.Text.Trim()
                };

                // The flag makes the redirected reload show the notice without a database query.
                Session["refund"] = true;
                uc.CreateAcount(entity);
                Response.Redirect("refund.aspx");
            }
        }

        protected void CodeValidator_ServerValidate(object source, ServerValidateEventArgs args)
        {
            if (Session["VerifyCode"] == null)
            {
                args.IsValid = false;
                return;
            }

            // The entered code is trimmed and both sides are lower-cased, and a missing session
            // code always fails.
            if (check_codetb.Text.Trim().ToLower() != Session["VerifyCode"].ToString().ToLower())
            {
                args.IsValid = false;
                return;
            }

            args.IsValid = true;
        }
    }
}
