/*
 * Admin form for adding or editing one promotion record, with the same load-then-save flow as the
 * product editor but built on PromotionInfo. On the first request it fills the category list. It
 * then either copies the stored promotion into the controls or, for a new one, sets a 30-day
 * window starting today. On submit, addbtn_Click builds a PromotionInfo from the controls,
 * including the category's parent path. It then calls UpdatePromotion for a positive id or
 * CreatePromotion otherwise, and shows the result view before returning to the list.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Control;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Symevik.WebSite.manager.content
{
    public partial class edit_promotion : AdminPage
    {
        /// <summary>
        /// Query id read when the page object is created; 0 means add mode and a positive value
        /// means edit mode.
        /// </summary>
        private int cntid = SYMEVIKRequest.GetInt("id", 0);
        protected void Page_Load(object sender, EventArgs e)
        {
            // Filled only on the first request, so that a postback keeps the user's edits for
            // addbtn_Click to read.
            if (!Page.IsPostBack)
            {
                categoryLoad();

                if (cntid > 0)
                {
                    addbtn.Text = "更新";
                    PromotionInfo info = Contents.GetPromotionById(cntid);
                    if (info != null)
                    {
                        titletb.Text = info.Title;
                        // Only attrcb position 0 is used here, for Elite, and addbtn_Click reads
                        // the same position.
                        this.attrcb.Items[0].Selected = info.Elite == 1;
                        this.titleimage.Text = info.TitleImage;
                        descriptiontb.Text = info.Description;
                        extlink.Text = info.ExtLink;
                        addusertb.Value = info.AddUser.ToString();
                        addtime.Text = info.AddTime;
                        catedpl.ClearSelection();
                        foreach (ListItem l in catedpl.Items)
                        {
                            if (l.Value == info.CategoryId.ToString())
                            {
                                l.Selected = true;
                                break;
                            }
                        }
                        this.contenttb.Value = Server.HtmlDecode(info.Message);
                        // Price is text on PromotionInfo, so it is copied as-is with no number
                        // conversion.
                        this.pricetb.Text = info.Price;
                        metadesctb.Text = info.MetaDesc;
                        metakeytb.Text = info.MetaKey;
                        statuscb.ClearSelection();
                        foreach (ListItem l in statuscb.Items)
                        {
                            if (l.Value == info.StatusId.ToString())
                            {
                                l.Selected = true;
                                break;
                            }
                        }
                        sitetb.Text = info.SiteName;
                        sitelinktb.Text = info.SiteLink;
                        // Dates are shown as yyyy-MM-dd and parsed back on save, so the time of
                        // day is lost; a start stored at 15:30 is saved back at midnight.
                        starttb.Text = info.StartTime.ToString("yyyy-MM-dd");
                        endtb.Text = info.EndTime.ToString("yyyy-MM-dd");
                    }
                    else
                    {
                        // No promotion has this id, so the user returns to the promotion list.
                        Response.Redirect("admin_promotion.aspx");
                    }
                }
                else
                {
                    // For a new promotion the add and start dates are today, and the end date is
                    // 30 days later.
                    starttb.Text = addtime.Text = DateTime.Now.ToString("yyyy-MM-dd");
                    endtb.Text = DateTime.Now.AddDays(30).ToString("yyyy-MM-dd");
                }
            }
            // Binding expressions are evaluated on every request, postbacks included.
            Page.DataBind();
        }

        

        /// <summary>
        /// Two leading entries with value 0 come first, so selecting either one saves CategoryId 0.
        /// </summary>
        private void categoryLoad()
        {
            IList<ShortCategory> cl = Category.GetShortCategory("majcms");
            catedpl.Items.Clear();
            catedpl.Items.Add(new ListItem("请选择", "0"));
            catedpl.Items.Add(new ListItem("尚未设定", "0"));
            foreach (ShortCategory item in cl)
            {
                catedpl.Items.Add(new ListItem(item.CategoryName, item.CategoryId.ToString()));
            }
        }

        protected void addbtn_Click(object sender, EventArgs e)
        {
            // Nothing is saved when validation fails. StartTime and EndTime use DateTime.Parse,
            // which throws FormatException on text it can't read. AllowReply is always 0 and
            // ModelId is always 3.
            if (Page.IsValid)
            {
                PromotionInfo info = new PromotionInfo()
                {
                    CntId = SYMEVIKRequest.GetInt("id", 0),
                    AddTime = addtime.Text.Trim(),
                    CategoryId = Utils.StrToInt(catedpl.SelectedValue, 0),
                    StatusId = (Byte)Utils.StrToInt(statuscb.SelectedValue, 0),
                    Description = descriptiontb.Text.Trim(),
                    Hits = 0,
                    Message = Server.HtmlEncode(contenttb.Value),
                    ParentPath = Category.GetParentPath(Utils.StrToInt(catedpl.SelectedValue, 0), "majcms"),
                    Title = titletb.Text.Trim(),
                    TypeId = 0,
                    UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    AddUser = 1,
                    AddUserName = "admin",
                    AllowReply = 0,
                    Elite = (byte)(attrcb.Items[0].Selected ? 1 : 0),
                    ExtLink = extlink.Text.Trim(),
                    Favorites = 0,
                    MetaDesc = metadesctb.Text.Trim(),
                    MetaKey = metakeytb.Text.Trim(),
                    ModelId = 3,
                    Replies = 0,
                    Style = string.Empty,
                    Template = string.Empty,
                    TitleImage = titleimage.Text.Trim(),
                    Price = pricetb.Text.Trim(),
                    SiteName= sitetb.Text.Trim(),
                    SiteLink=sitelinktb.Text.Trim(),
                    StartTime=DateTime.Parse(starttb.Text.Trim()),
                    EndTime=DateTime.Parse(endtb.Text.Trim())
                };

                Contents content = new Contents();
                // A positive CntId updates the record. Otherwise a new one is created, and only a
                // CreatePromotion return above 0 counts as success.
                if (info.CntId > 0)
                {
                    content.UpdatePromotion(info);
                    OperateInfo1.SetInfo(string.Empty, "促销更新成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_promotion.aspx\">点此直接返回</a>。");
                }
                else
                {
                    if (content.CreatePromotion(info) > 0)
                    {
                        OperateInfo1.SetInfo(string.Empty, "促销添加成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_promotion.aspx\">点此直接返回</a>。");
                    }
                    else
                    {
                        OperateInfo1.SetInfo(string.Empty, "促销添加失败，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_promotion.aspx\">点此直接返回</a>。");
                    }
                }
                // Index 1 replaces the form with View2 and its OperateInfo1 message.
                MultiView1.ActiveViewIndex = 1;
                // Browser script returns to the promotion list after 2000 ms.
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_promotion.aspx'\",2000);</script>");
            }
        }

       

        /// <summary>
        /// Leaves without reading or saving anything on the form.
        /// </summary>
        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_promotion.aspx");
        }
    }
}
