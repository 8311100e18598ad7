/*
 * Adds or edits the configuration of a partner site used for gathering: site details, fields such
 * as title, price and cover image, a type, status, category, encoding and a free flag. With a
 * positive id, the first load copies every stored field into its control and an unknown id goes
 * back to the list. On submit the controls are read back into a GatherConfigInfo, numbers are
 * narrowed to short or byte, and the record is updated or created. The result view then shows,
 * followed by a timed return to the list.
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
namespace Symevik.WebSite.manager.global
{
    public partial class edit_gatherconfig : Symevik.Core.AdminPage
    {
        /// <summary>
        /// Query-string id read for each request; 0 means a new configuration.
        /// </summary>
        private int gatherid=SYMEVIKRequest.GetInt("id",0);
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (gatherid > 0)
                {
                    this.addbtn.Text = "更新";
                    GatherConfigInfo info = GatherConfig.GetGatherConfigById(gatherid);
                    if (info != null)
                    {
                        sitenametb.Text = info.SiteName;
                        domaintb.Text = info.Domain;
                        logotb.Text = info.SiteLogo;
                        descriptiontb.Text = info.Description;
                        sortidtb.Text = info.SortId.ToString();
                        statusidcb.ClearSelection();
                        // Status is matched by value, and the first matching radio item is
                        // selected.
                        foreach (ListItem li in statusidcb.Items)
                        {
                            if (li.Value == info.StatusId.ToString())
                            {
                                li.Selected = true;
                                break;
                            }
                        }
                        shopkeepertb.Text = info.Shopkeeper;
                        titletb.Text = info.Title;
                        pricetb.Text = info.Price;
                        coverimagetb.Text = info.CoverImage;
                        shippingPricetb.Text = info.ShippingPrice;
                        productUrltb.Text = info.ProductUrl;
                        currentDisttb.Text = info.CurrentDist;
                        typeidcb.ClearSelection();
                        // TypeId is used directly as a position in typeidcb, which matches how it
                        // is saved below as SelectedIndex. A stored value must therefore be less
                        // than the number of type options.
                        typeidcb.Items[info.TypeId].Selected = true;
                        encodingtb.Text = info.Encoding;
                        catedpl.ClearSelection();
                        // Category is matched by value; if none matches, nothing in catedpl is
                        // selected.
                        foreach (ListItem li in catedpl.Items)
                        {
                            if (li.Value == info.CategoryId.ToString())
                            {
                                li.Selected = true;break;
                            }
                        }
                        isfreecb.Checked = info.IsFree;
                    }
                    else
                        Response.Redirect("admin_gatherconfig.aspx");
                }
            }
        }

        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                GatherConfigInfo info = new GatherConfigInfo();
                // The id is narrowed to short, so only ids in the short range match their record.
                info.GatherId = (short)SYMEVIKRequest.GetInt("id",0);
                info.Domain = domaintb.Text.Trim();
                info.Description = descriptiontb.Text.Trim();
                info.CoverImage = coverimagetb.Text.Trim();
                info.Message = string.Empty;
                info.ShippingPrice = shippingPricetb.Text.Trim();
                info.Price = pricetb.Text.Trim();
                info.Shopkeeper = shopkeepertb.Text.Trim();
                info.SiteLogo = logotb.Text.Trim();
                info.SiteName = sitenametb.Text.Trim();
                // An empty or non-numeric sort order becomes 0. Under default unchecked
                // arithmetic, a number outside the short range wraps, for example 40000 becomes
                // -25536.
                info.SortId = (short)(Symevik.Common.Utils.StrToInt(sortidtb.Text.Trim(), 0));
                // Status and category come from the selected values; nothing selected gives 0.
                info.StatusId = (byte)(Symevik.Common.Utils.StrToInt(statusidcb.SelectedValue, 0));
                info.Title = titletb.Text.Trim();
                // The product URL is stored in lower case.
                info.ProductUrl = productUrltb.Text.ToLower().Trim();
                info.CurrentDist = currentDisttb.Text.Trim();
                info.CategoryId = (short)(Symevik.Common.Utils.StrToInt(catedpl.SelectedValue, 0));
                // The type is saved as the position of the selected radio item, so reordering
                // typeidcb's items changes the meaning of stored values.
                info.TypeId=(byte)typeidcb.SelectedIndex;
                info.IsFree = isfreecb.Checked;
                info.Encoding = encodingtb.Text.Trim();
                GatherConfig GCC = new GatherConfig();
                if (info.GatherId > 0)
                {
                    GCC.UpdateGatherConfig(info);
                    OperateInfo1.SetInfo("", "合作站点信息已成功更新，现在将返回用户管理页面！<br/>如果长时间没有响应，请<a href=\"admin_gatherconfig.aspx\">点此直接返回</a>。");
                }
                else
                {
                    // Only a positive return from CreateGagherConfig counts as a successful add.
                    if (GCC.CreateGagherConfig(info) > 0)
                        OperateInfo1.SetInfo("", "合作站点已成功添加，现在将返回用户管理页面！<br/>如果长时间没有响应，请<a href=\"admin_gatherconfig.aspx\">点此直接返回</a>。");
                    else
                        OperateInfo1.SetInfo("", "合作站点添加失败！<br/>如果长时间没有响应，请<a href=\"admin_position.aspx\">点此直接返回</a>。");
                }
                // Switches to the result view and records the index 1 under view-state key "v".
                this.ViewState["v"] = this.MultiView1.ActiveViewIndex = 1;
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_gatherconfig.aspx'\",2000);</script>");
            }
        }
        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_gatherconfig.aspx");
        }
    }
}
