/*
 * Admin page that creates or edits one prepaid card record, chosen by the id query value (0
 * meaning a new card). On the first request for an existing id, Page_Load fills the form from
 * PrepaidCenter.GetPrepaidById, or redirects to the list if no record comes back. addbtn_Click
 * builds a PrepaidInfo from the form, uploads an optional cover image, then updates or creates the
 * record. It then shows the result view and sends script that returns to the list. The three
 * othercb items map by position to the three byte flags in both directions.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.manager.member
{
    public partial class edit_prepaid : AdminPage
    {
        /// <summary>
        /// Read once when the page object is built, so it holds the same value on the first request
        /// and on postbacks.
        /// </summary>
        private int id = SYMEVIKRequest.GetInt("id", 0);
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (id > 0)
                {
                    addbtn.Text = "更新";
                    PrepaidInfo prepaidinfo = PrepaidCenter.GetPrepaidById(id);
                    if (prepaidinfo != null)
                    {
                        cardnametb.Text = prepaidinfo.CardName;
                        // The image URL is only filled in when a path is stored. Image keeps
                        // ImageUrl in view state, so addbtn_Click can pass it back as the existing
                        // path when no new file is uploaded.
                        if (prepaidinfo.CoverImage != string.Empty)
                        {
                            coverImg.ImageUrl = prepaidinfo.CoverImage;
                            coverImg.Visible = true;
                        }
                        pricetb.Text = prepaidinfo.Price.ToString();
                        parvaluetb.Text = prepaidinfo.ParValue.ToString();
                        descriptiontb.Text = prepaidinfo.Description;
                        // Item order is fixed: 0 is storage, 1 is package, 2 is service.
                        // addbtn_Click reads the same indexes, so reordering the list items would
                        // swap the flags.
                        if (prepaidinfo.IsFreeStorage == 1)
                        {
                            othercb.Items[0].Selected = true;
                        }
                        else
                        {
                            othercb.Items[0].Selected = false;
                        }
                        if (prepaidinfo.IsFreePackage == 1)
                        {
                            othercb.Items[1].Selected = true;
                        }
                        else
                        {
                            othercb.Items[1].Selected = false;
                        }
                        if (prepaidinfo.IsFreeService == 1)
                        {
                            othercb.Items[2].Selected = true;
                        }
                        else
                        {
                            othercb.Items[2].Selected = false;
                        }

                        sortidtb.Text = prepaidinfo.SortId.ToString();
                    }
                    else
                    {
                        // An id with no matching record sends the user back to the list instead of
                        // showing an empty form.
                        Response.Redirect("admin_Prepaid.aspx");
                    }
                }
            }
            // Runs on every request, postbacks included, not only when the form is first filled.
            Page.DataBind();
        }

        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                // Price and ParValue use decimal.Parse, which throws on text it cannot parse,
                // while SortId falls back to 0. Sales and Hits are always 0 in this object, on
                // update as well as create.
                PrepaidInfo prepaidinfo = new PrepaidInfo
                {
                    CardName = cardnametb.Text.Trim(),
                    CoverImage = UpLoadImage(coverImgUp, coverImg.ImageUrl),
                    Price = decimal.Parse(pricetb.Text.Trim()),
                    ParValue = decimal.Parse(parvaluetb.Text.Trim()),
                    Description = descriptiontb.Text.Trim(),
                    IsFreeStorage = (byte)(othercb.Items[0].Selected ? 1 : 0),
                    IsFreePackage = (byte)(othercb.Items[1].Selected ? 1 : 0),
                    IsFreeService = (byte)(othercb.Items[2].Selected ? 1 : 0),
                    Sales = 0,
                    Hits = 0,
                    SortId = Symevik.Common.Utils.StrToInt(sortidtb.Text.Trim(), 0),
                    PrepaidId = id
                };

                PrepaidCenter prepaidcenter = new PrepaidCenter();
                // A positive id chooses update. Only CreatePrepaid's return value is tested, and a
                // value above 0 counts as success.
                if (prepaidinfo.PrepaidId > 0)
                {
                    prepaidcenter.UpdatePrepaid(prepaidinfo);
                    OperateInfo1.SetInfo("", "预充值卡更新成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_prepaid.aspx\">点此直接返回</a>。");
                }
                else
                {
                    if (prepaidcenter.CreatePrepaid(prepaidinfo) > 0)
                    {
                        OperateInfo1.SetInfo("", "预充值卡添加成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_prepaid.aspx\">点此直接返回</a>。");
                    }
                    else
                    {
                        OperateInfo1.SetInfo("", "预充值卡添加失败，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_prepaid.aspx\">点此直接返回</a>。");
                    }
                }
                // Index 1 is View2, which holds OperateInfo1 with the message set above.
                MultiView1.ActiveViewIndex = 1;
                // The browser goes to the list after 2000 ms. The message's link covers the case
                // where the script does not run.
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_prepaid.aspx'\",2000);</script>");
            }
        }

        //图片上传
        private string UpLoadImage(FileUpload fileupload, string oldefile)
        {
            // GetFileName drops any client-side folder part. It is empty when no file was chosen,
            // and that case, like a name IsImgFilename rejects, keeps the old path.
            string filename = System.IO.Path.GetFileName(fileupload.FileName);
            if (filename != string.Empty && Symevik.Common.Utils.IsImgFilename(filename))
            {
                string extension = System.IO.Path.GetExtension(filename);
                // The new name is a 14-digit local timestamp to the second plus the original
                // extension, for example 14 digits followed by ".png".
                string newfilename = DateTime.Now.ToString("yyyyMMddHHmmss") + extension;
                string filepath = Server.MapPath("~/upfiles/images/");
                if (!System.IO.Directory.Exists(filepath))
                {
                    System.IO.Directory.CreateDirectory(filepath);
                }
                fileupload.SaveAs(filepath + newfilename);
                // The file is saved under the mapped physical folder, but a site-relative URL is
                // returned for storing in CoverImage.
                return "/upfiles/images/" + newfilename;
            }
            else
            {
                return oldefile;
            }
        }

        protected void backbtn_Click(object sender, EventArgs e)
        {
            // Leaves without saving anything entered in the form.
            Response.Redirect("admin_prepaid.aspx");
        }
    }
}
