/*
 * Edits one partner record. On the first request, a positive id from the query string loads the
 * record into the form. On submit, addbtn_Click turns the form back into a PartnerInfo, which is
 * updated when that id is positive and created otherwise. ActionUrl and ParamList are stored
 * URL-encoded and the text fields HTML-encoded; loading decodes with the matching method and
 * saving encodes again, so values round-trip unchanged. After a save, the page shows the result
 * view and returns to the partner list after two seconds.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Core;
using Symevik.Control;
using Symevik.Common;
using Symevik.Entity;

namespace Symevik.WebSite.manager.global
{
    public partial class edit_partner : AdminPage
    {
        /// <summary>
        /// The id is read when the page is created, so Page_Load and addbtn_Click see the same
        /// value, and 0 stands for a new partner.
        /// </summary>
        private int id = SYMEVIKRequest.GetInt("id", 0);
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (id > 0)
                {
                    // The caption changes before the lookup; if the record is missing, the
                    // redirect below leaves the page anyway.
                    addbtn.Text = "更新";
                    Symevik.Entity.PartnerInfo pi = Symevik.Core.PartnerCenter.GetPartnerById(id);
                    if (pi != null)
                    {
                        partnernametb.Text = pi.PartnerName;
                        partnercodetb.Text = pi.PartnerCode;
                        descriptiontb.Text = pi.Description;
                        // UrlDecode reverses the encoding done on save. For example, "a=1&b=2" is
                        // stored as "a%3d1%26b%3d2" and shown again as "a=1&b=2".
                        actionurltb.Text = this.Server.UrlDecode(pi.ActionUrl);
                        methodcb.ClearSelection();
                        // Only the first item whose value equals the stored method is selected,
                        // and an unknown value leaves nothing selected.
                        foreach (ListItem li in this.methodcb.Items)
                        {
                            if (li.Value == pi.Method)
                            {
                                li.Selected = true;
                                break;
                            }
                        }
                        paramlisttb.Text = this.Server.UrlDecode(pi.ParamList);
                        encodingcb.ClearSelection();
                        foreach (ListItem li in this.encodingcb.Items)
                        {
                            if (li.Value == pi.Encoding)
                            {
                                li.Selected = true;
                                break;
                            }
                        }
                        fromwheretb.Text = Utils.HtmlDecode(pi.FromWhere);
                        towheretb.Text = Utils.HtmlDecode(pi.ToWhere);
                        quantitytb.Text = Utils.HtmlDecode(pi.Quantity);
                        statustb.Text = Utils.HtmlDecode(pi.Status);
                        deliverytb.Text = Utils.HtmlDecode(pi.Delivery);
                        signedtb.Text = Utils.HtmlDecode(pi.Signed);
                        itemlisttb.Text = Utils.HtmlDecode(pi.ItemList);
                    }
                    else
                    {
                        this.Response.Redirect("admin_Partner.aspx");
                    }
                }
            }
            // Data-binding expressions on the page are evaluated on postbacks too, after the form
            // has been filled.
            this.Page.DataBind();
        }

        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                // StatusId is always set to 99, and PartnerId takes the query id, so an edit
                // overwrites the record with the form contents and that fixed status.
                Symevik.Entity.PartnerInfo pi = new Symevik.Entity.PartnerInfo()
                {
                    PartnerName = partnernametb.Text.Trim(),
                    PartnerCode = partnercodetb.Text.Trim(),
                    Description = descriptiontb.Text.Trim(),
                    ActionUrl = this.Server.UrlEncode(actionurltb.Text.Trim()),
                    Method = methodcb.SelectedValue,
                    ParamList = this.Server.UrlEncode(paramlisttb.Text.Trim()),
                    Encoding = encodingcb.SelectedValue,
                    FromWhere = Utils.HtmlEncode(fromwheretb.Text.Trim()),
                    ToWhere = Utils.HtmlEncode(towheretb.Text.Trim()),
                    Quantity = Utils.HtmlEncode(quantitytb.Text.Trim()),
                    Status = Utils.HtmlEncode(statustb.Text.Trim()),
                    Delivery = Utils.HtmlEncode(deliverytb.Text.Trim()),
                    Signed = Utils.HtmlEncode(signedtb.Text.Trim()),
                    ItemList = Utils.HtmlEncode(itemlisttb.Text.Trim()),
                    StatusId = 99,
                    PartnerId = id
                };
                Symevik.Core.PartnerCenter partnerCenter = new Symevik.Core.PartnerCenter();
                if (pi.PartnerId > 0)
                {
                    partnerCenter.UpdatePartner(pi);
                    OperateInfo1.SetInfo("", "合作商更新成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_partner.aspx\">点此直接返回</a>。");
                }
                else
                {
                    // A return value above zero counts as success; otherwise the failure text is
                    // shown, still followed by the timed return.
                    if (partnerCenter.CreatePartner(pi) > 0)
                    {
                        OperateInfo1.SetInfo("", "合作商添加成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_partner.aspx\">点此直接返回</a>。");
                    }
                    else 
                    {
                        OperateInfo1.SetInfo("", "合作商添加失败，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_partner.aspx\">点此直接返回</a>。");
                    }
                }
                // View2 holds OperateInfo1 with the message, and the script moves the browser to
                // the list after 2000 ms.
                MultiView1.ActiveViewIndex = 1;
                this.Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_partner.aspx'\",2000);</script>");
            }
        }
        protected void backbtn_Click(object sender, EventArgs e)
        {
            this.Response.Redirect("admin_partner.aspx");
        }
    }
}
