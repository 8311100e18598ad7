/*
 * Adds or edits one currency. The query id, read when the page object is built, decides the mode:
 * a positive id fills the form on first load and makes the save an update, otherwise the save
 * creates a record. After saving, the second view shows a message and a script returns to the list
 * after two seconds.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.manager.payment
{
    /// <summary>
    /// 货币设置
    /// </summary>
    public partial class edit_currency : AdminPage
    {
        /// <summary>
        /// Cast to short before widening back, so an id outside the short range wraps, e.g. 70000
        /// becomes 4464.
        /// </summary>
        int id = (short)SYMEVIKRequest.GetInt("id", 0);
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!Page.IsPostBack)
            {
                if (id > 0)
                {
                    CurrencyInfo ci = Currency.GetCurrencyById(id);
                    if (ci != null)
                    {
                        nametb.Text = ci.Name;
                        isdefaultcb.Checked = ci.IsDefault == 1 ? true : false;
                        codetb.Text = ci.Code;
                        symboltb.Text = ci.Symbol;
                        exchangeRatetb.Text = ci.ExchangeRate.ToString();
                        addbtn.Text = "更新";
                    }
                    else
                    {
                        // An id with no record sends the user back to the list instead of showing
                        // an empty edit form.
                        Response.Redirect("admin_currency.aspx");
                    }
                }
            }
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                // double.Parse throws on non-numeric text, so this relies on the page validators
                // having rejected such input. IsDefault goes in as 1 or 0.
                CurrencyInfo ci = new CurrencyInfo()
                {
                    Name = nametb.Text.Trim(),
                    IsDefault = (byte)(isdefaultcb.Checked == true ? 1 : 0),
                    Code = codetb.Text.Trim(),
                    Symbol = symboltb.Text.Trim(),
                    ExchangeRate = double.Parse(exchangeRatetb.Text.Trim()),
                    CId = (short)id

                };
                Currency c = new Currency();
                if (ci.CId > 0)
                {
                    c.UpdateCurrency(ci);
                    OperateInfo1.SetInfo("", "货币更新成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_currency.aspx\">点此直接返回</a>。");
                }
                else
                {
                    // Only a positive result from CreateCurrency counts as success.
                    if (c.CreateCurrency(ci) > 0)
                        OperateInfo1.SetInfo("", "货币添加成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_currency.aspx\">点此直接返回</a>。");
                    else
                        OperateInfo1.SetInfo("", "货币添加失败，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_currency.aspx\">点此直接返回</a>。");
                }
                MultiView1.ActiveViewIndex = 1;
                // The script navigates to the list after 2000 ms; the message holds a link in case
                // it does not run.
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_currency.aspx'\",2000);</script>");
            }

        }
        /// <summary>
        /// 返回列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_currency.aspx");
        }
    }
}
