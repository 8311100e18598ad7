/*
 * Creates a top-up or withdrawal record for a member, or edits an existing one when the id query
 * value is positive. On first load the payment dropdown is filled; when editing, the form is
 * populated from the stored record with most fields locked, and only an unpaid record's status can
 * change. On submit the amount is signed by the chosen process type and saved. When the record is
 * marked paid, an account log is written and, if that insert succeeds, the member's balance detail
 * is updated. View2 then shows the outcome, and a client script returns to the list page after two
 * seconds.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Symevik.Common;
using Symevik.Config;

using Symevik.Core;
using Symevik.Entity;
using Symevik.Cache;

namespace Symevik.WebSite.manager.member
{
    public class AdvancePaymentAdd : Symevik.Core.AdminPage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.MultiView MultiView1;
        protected System.Web.UI.WebControls.View View1;
        protected System.Web.UI.HtmlControls.HtmlTableRow tb1;
        protected Symevik.Control.TextBox nametb;
        protected System.Web.UI.WebControls.CustomValidator CustomValidator1;
        protected Symevik.Control.TextBox amounttb;
        protected System.Web.UI.HtmlControls.HtmlTableRow tb3;
        protected Symevik.Control.DropDownList paymentdpl;
        protected System.Web.UI.HtmlControls.HtmlTableRow tb4;
        protected System.Web.UI.WebControls.RadioButtonList typecb;
        protected Symevik.Control.TextBox adminNotetb;
        protected System.Web.UI.HtmlControls.HtmlTableRow tb5;
        protected Symevik.Control.TextBox usernotetb;
        protected System.Web.UI.WebControls.RadioButtonList ispayedrb;
        protected Symevik.Control.Button addbtn;
        protected Symevik.Control.Button backbtn;
        protected System.Web.UI.WebControls.View View2;
        protected Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;

        private UserCenter uc = new UserCenter();
        /// <summary>
        /// A positive id selects edit mode. addbtn_Click reads the same query value again to decide
        /// between update and insert.
        /// </summary>
        private int id = SYMEVIKRequest.GetInt("id", 0);
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // The dropdown must be filled before the edit branch below looks for the stored
                // payment among its items.
                PaymentLoad();
                //编辑记录
                if (id > 0)
                {
                    AcountInfo acii = uc.GetAcountById(id);
                    if (acii != null)
                    {
                        nametb.Text = UserCenter.GetUserName(acii.UserId);
                        amounttb.Text = acii.Amount.ToString();
                        paymentdpl.ClearSelection();
                        foreach (ListItem li in paymentdpl.Items)
                        {
                            // The record stores the payment name rather than the id, so items are
                            // matched on Text; if no item matches, none is selected.
                            if (li.Text == acii.Payment)
                            {
                                li.Selected = true;
                                break;
                            }
                        }
                        nametb.Enabled = amounttb.Enabled = false;
                        typecb.ClearSelection();
                        // ProcessType and IsPaid are used directly as item indexes, so the order
                        // of the radio items must match the stored codes, starting at 0.
                        typecb.Items[acii.ProcessType].Selected = true;
                        typecb.Enabled = false;
                        adminNotetb.Text = acii.AdminNote;
                        usernotetb.Text = acii.UserNote;
                        usernotetb.Enabled = false;
                        ispayedrb.ClearSelection();
                        ispayedrb.Items[acii.IsPaid].Selected = true;

                        // For an unpaid record, the first status item is preselected and the third
                        // is removed, leaving only codes 0 and 1 with unchanged indexes. Leaving
                        // ispayedrb enabled is what later lets addbtn_Click apply the balance
                        // change.
                        if (acii.IsPaid != 1)
                        {
                            tb1.Visible = tb3.Visible = tb4.Visible = false;
                            ispayedrb.ClearSelection();
                            ispayedrb.Items[0].Selected = true;
                            ispayedrb.Items.RemoveAt(2);
                            ispayedrb.Enabled = true;
                        }
                        else
                        {
                            // A paid record's status is locked. Because ispayedrb.Enabled is
                            // false, addbtn_Click skips the log and balance steps, so the record
                            // is not credited a second time.
                            ispayedrb.Enabled = false;

                        }
                    }
                    else
                    {
                        // An id that matches no record sends the admin back to the list.
                        Response.Redirect("AdvancePayment.aspx");
                    }
                }

            }
        }

        private void PaymentLoad()
        {
            paymentdpl.Items.Clear();
            Payments pay = new Payments();
            // Loads at most 100 payments, highest PaymentId first. The item value is the id, but
            // only the item text is saved on the record.
            IList<PaymentInfo> pi = pay.GetPayment(0, 100, string.Empty, "ORDER BY [PaymentId] DESC", true);

            foreach (PaymentInfo p in pi)
            {
                paymentdpl.Items.Add(new ListItem(p.PaymentName, p.PaymentId.ToString()));
            }

        }


        protected void addbtn_Click(object sender, EventArgs e)
        {

            if (Page.IsValid)
            {
                // The same lookup backs CustomValidator1; if the account does not exist, the error
                // message is shown in View2.
                if (UserCenter.GetUserId(nametb.Text.Trim()) > 0)
                {
                    decimal amount = decimal.Parse(this.amounttb.Text.Trim());
                    // The second type option is a withdrawal, so a typed 50 becomes -50. That
                    // signed value is written to the record, the log's UserMoney and the balance
                    // detail's AddIn.
                    if (this.typecb.SelectedIndex == 1)
                    {
                        amount = -amount;
                    }


                    // IsPaid and ProcessType come from the selected indexes, not item values. Both
                    // timestamps are set to now even when the record is left unpaid.
                    AcountInfo ai = new AcountInfo
                    {
                        AddTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        AdminNote = this.adminNotetb.Text.Trim(),
                        AdminUser = this.userid,
                        Amount = amount,
                        Id = SYMEVIKRequest.GetInt("id", 0),
                        IsPaid = (byte)this.ispayedrb.SelectedIndex,
                        PaidTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        Payment = this.paymentdpl.SelectedItem.Text,
                        ProcessType = (short)this.typecb.SelectedIndex,
                        UserId = UserCenter.GetUserId(this.nametb.Text.Trim()),
                        UserNote = this.usernotetb.Text.Trim()
                    };

                    //编辑记录
                    if (ai.Id > 0)
                    {
                        // The record itself is always updated on edit; the balance is touched only
                        // in the branch below.
                        uc.UpdateAcount(ai);

                        if (ispayedrb.Enabled && ai.IsPaid == 1)//改变状态从未收到款改到已收到款,需要处理结余
                        {


                            uc.UpdateAcountStatus(ai.Id, 1);

                            //生成资料log

                            AcountLogInfo ali = new AcountLogInfo
                            {
                                UserId = ai.UserId,
                                UserMoney = amount,
                                FrozenMoney = 0M,
                                RankPoints = 0M,
                                PayPoints = 0M,
                                ChangeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                ChangeDesc = ai.ProcessType == 0 ? "充值" : "提现",
                                ChangeType = ai.ProcessType,
                                LogId = 0,
                                ActionCode = ai.ProcessType == 0 ? "ADDIN" : "SETCANCEL",
                                ItemId = 0,
                                ItemNo = "",
                                OldFrozenMoney = 0M,
                                OldPayPoints = 0M,
                                OldRankPoints = 0M,
                                OldUserMoney = 0M
                            };

                            // A non-empty admin note is appended to the change description after a
                            // full-width colon.
                            if (this.adminNotetb.Text.Trim() != string.Empty)
                            {
                                ali.ChangeDesc = ali.ChangeDesc + "：" + this.adminNotetb.Text.Trim();
                            }


                            // The balance detail is updated only when the log insert returns a
                            // positive value. The success message below is shown either way.
                            if (uc.CreateAcountLog(ali) > 0)
                            {
                                // AddIn carries the signed amount, so a withdrawal is passed as a
                                // negative value.
                                AcountDetail ad = new AcountDetail
                                {
                                    AddIn = amount,
                                    AddInPoints = 0,
                                    Earn = 0M,
                                    Promotion = 0M,
                                    PromotionPoints = 0,
                                    UpPoints = 0,
                                    UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                    UserId = ai.UserId
                                };



                                uc.UpdateUserAcount(ad);
                            }

                            OperateInfo1.SetInfo(string.Empty, "充值/提现信息已成功更新！现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"AdvancePayment.aspx\">点此直接返回</a>。");

                        }
                        else//没有改变状态
                        {
                            OperateInfo1.SetInfo(string.Empty, "充值/提现信息未进行任何更新！现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"AdvancePayment.aspx\">点此直接返回</a>。");

                        }


                    }
                    else
                    {
                        // A positive result from the insert is treated as success; otherwise only
                        // the failure message is shown.
                        int result = uc.CreateAcount(ai);
                        if (result > 0)
                        {

                            // A new record created as already paid goes through the same
                            // log-then-balance steps as an edited record whose status changes to
                            // paid.
                            if (ai.IsPaid == 1)//已收到款,需要处理结余
                            {

                                AcountLogInfo ali = new AcountLogInfo
                                {
                                    UserId = ai.UserId,
                                    UserMoney = amount,
                                    FrozenMoney = 0M,
                                    RankPoints = 0M,
                                    PayPoints = 0M,
                                    ChangeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                    ChangeDesc = ai.ProcessType == 0 ? "充值" : "提现",
                                    ChangeType = ai.ProcessType,
                                    LogId = 0,
                                    ActionCode = ai.ProcessType == 0 ? "ADDIN" : "SETCANCEL",
                                    ItemId = 0,
                                    ItemNo = "",
                                    OldFrozenMoney = 0M,
                                    OldPayPoints = 0M,
                                    OldRankPoints = 0M,
                                    OldUserMoney = 0M
                                };

                                if (uc.CreateAcountLog(ali) > 0)
                                {
                                    AcountDetail ad = new AcountDetail
                                    {
                                        AddIn = amount,
                                        AddInPoints = 0,
                                        Earn = 0M,
                                        Promotion = 0M,
                                        PromotionPoints = 0,
                                        UpPoints = 0,
                                        UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                        UserId = ai.UserId
                                    };



                                    uc.UpdateUserAcount(ad);
                                }


                            }
                            OperateInfo1.SetInfo(string.Empty, "充值/提现信息已成功添加！现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"AdvancePayment.aspx\">点此直接返回</a>。");

                        }
                        else
                        {

                            OperateInfo1.SetInfo(string.Empty, "充值/提现信息添加失败！现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"AdvancePayment.aspx\">点此直接返回</a>。");
                        }
                    }

                }
                else
                {

                    OperateInfo1.SetInfo(string.Empty, "指定的帐号信息不存在！<br/>如果长时间没有响应，请<a href=\"AdvancePayment.aspx\">点此直接返回</a>。");
                }

                // Every outcome, including an unknown account, switches to View2, where
                // OperateInfo1 shows the message.
                MultiView1.ActiveViewIndex = 1;

                // The script is written straight into the response and navigates to the list after
                // 2000 ms; the message includes a link for when it does not run.
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='AdvancePayment.aspx'\",2000);</script>");
            }
        }

        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("AdvancePayment.aspx");
        }

        /// <summary>
        /// Valid only when the entered name resolves to a positive user id. The Page.IsValid check
        /// in addbtn_Click depends on this result.
        /// </summary>
        protected void CustomValidator1_ServerValidate(object source, ServerValidateEventArgs args)
        {
            if (UserCenter.GetUserId(this.nametb.Text.Trim()) > 0)
                args.IsValid = true;
            else
                args.IsValid = false;
        }
    }
}
