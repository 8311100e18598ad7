/*
 * Lets an admin view, create and save a single template file under the template root, located by
 * the dir, folder and file query values. On first load Page_Load builds the path and reads the
 * file into the editor if it exists inside the root. When no file is named, it creates the folder
 * instead. It also stores the referring page in ViewState for later returns. ShowTemplateLanguage
 * returns the placeholder tags for the current folder as HTML and also adds them to the tag list
 * box. setbtn_Click writes the edited text back under a name ending in htm, then shows the second
 * view and schedules a browser redirect to the page Backstring returns. IsInTemplateFolder gates
 * every read, folder creation and write.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Common;
using System.Text;

namespace Symevik.WebSite.manager.templates
{
    public partial class edit_template : AdminPage
    {
        protected TemplateFile tf;
        /// <summary>
        /// Built per request in Page_Load and not kept across postbacks, so setbtn_Click builds its
        /// own save path from the query string.
        /// </summary>
        private string path = string.Empty;
        /// <summary>
        /// Stays null when the requested file is missing or resolves outside the template root, and
        /// fileInfo then shows an empty modification time.
        /// </summary>
        protected FileInfo file;
        /// <summary>
        /// HTML fragment holding either a link to the file plus its last write time, or the plain
        /// folder path when no file is named.
        /// </summary>
        protected string fileInfo = string.Empty;
        /// <summary>
        /// Read from the request when the page object is constructed; ShowTemplateLanguage switches
        /// on folder to choose its tag set.
        /// </summary>
        private string dir = SYMEVIKRequest.GetString("dir");
        private string folder = SYMEVIKRequest.GetString("folder");
        
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on first render. On postback the editor text comes from the posted form,
            // and loading the file again here would replace the admin's edits.
            if (!IsPostBack)
            {
                // Captured once so Backstring can return to the calling page after a save or
                // cancel. With no referrer, Backstring falls back to admin_template.aspx.
                if (Request.UrlReferrer != null)
                {
                    ViewState["retu"] = Request.UrlReferrer.ToString();
                }
                // Both dir and folder are required; if either is empty, nothing is loaded or
                // created and the page binds with empty fields.
                if (SYMEVIKRequest.GetString("dir") != string.Empty && SYMEVIKRequest.GetString("folder") != string.Empty)
                {
                    if (SYMEVIKRequest.GetString("file") != string.Empty)
                    {
                        // Example: dir=default, folder=delivery, file=a.htm gives
                        // Templates.path\default\delivery\a.htm. The segments are joined as given,
                        // so any '..' parts stay in the string until IsInTemplateFolder resolves
                        // the full path.
                        path = Templates.path + "\\" + SYMEVIKRequest.GetString("dir") + "\\" + SYMEVIKRequest.GetString("folder") + "\\" + SYMEVIKRequest.GetString("file");
                        // The file is read only when its full path lies under the template root
                        // and it exists; otherwise the editor stays blank and file stays null.
                        if (IsInTemplateFolder(path) && Utils.FileExists(path))
                        {
                            file = new FileInfo(path);
                            this.filenametb.Text = file.Name;
                            templatecnttb.Text = ShopUtils.Read_File(path, Encoding.UTF8);
                        }
                        // Each query value is HTML-encoded both in the href and in the link text.
                        // The time part is empty when file is null.
                        fileInfo = "<a href='/template/" + Server.HtmlEncode(SYMEVIKRequest.GetString("dir")) + "/" + Server.HtmlEncode(SYMEVIKRequest.GetString("folder")) + "/" + Server.HtmlEncode(SYMEVIKRequest.GetString("file")) + "' title=\"查看\" target=\"_blank\">/template/" + Server.HtmlEncode(SYMEVIKRequest.GetString("dir")) + "/" + Server.HtmlEncode(SYMEVIKRequest.GetString("folder")) + "/" + Server.HtmlEncode(SYMEVIKRequest.GetString("file")) + "</a>(上次修改时间：" + (file != null ? file.LastWriteTime.ToString() : string.Empty) + ")";
                    }
                    else
                    {
                        // No file named means a new template in this folder, so the folder is
                        // created if missing and a later save has somewhere to write.
                        path = Templates.path + "\\" + SYMEVIKRequest.GetString("dir") + "\\" + SYMEVIKRequest.GetString("folder");
                        if (IsInTemplateFolder(path) && !Utils.ExistDir(path))
                        {
                            Utils.CreateDir(path);
                        }
                        fileInfo = "/template/" + Server.HtmlEncode(SYMEVIKRequest.GetString("dir")) + "/" + Server.HtmlEncode(SYMEVIKRequest.GetString("folder"));
                    }
                }
                
                // Page-level binding evaluates the page's data-binding expressions; it runs only
                // on first load, after fileInfo and the text boxes are set.
                Page.DataBind();
            }
        }
        /// <summary>
        /// Returns an HTML list of placeholders for the current folder and, as a side effect,
        /// appends matching items to the tag list box. Only the folder value delivery, compared
        /// case-insensitively, has entries. Any other folder yields an empty ul and adds no items.
        /// Each call appends to tag again, so the list box grows with every call.
        /// </summary>
        protected string ShowTemplateLanguage()
        {
            StringBuilder sb = new StringBuilder("<ul class=\"template_language\">");
            switch (folder.ToLower())
            {
                case "delivery":                    
                    // Each li holds the token text in rel, with braces and the trailing space,
                    // followed by a display label.
                    sb.Append("<li rel=\"{$delivery.DeliveryNo }\">{$delivery.DeliveryNo }：运单号</li>");
                    sb.Append("<li rel=\"{$delivery.OrderNo }\">{$delivery.OrderNo }：订单号</li>");
                    sb.Append("<li rel=\"{$delivery.BuyerName }\">{$delivery.BuyerName }：买家/寄件人姓名</li>");
                    sb.Append("<li rel=\"{$delivery.BuyerPhone }\">{$delivery.BuyerPhone }：买家电话</li>");
                    sb.Append("<li rel=\"{$delivery.BuyerCellPhone }\">{$delivery.BuyerCellPhone }：买家手机</li>");
                    sb.Append("<li rel=\"{$delivery.BuyerCityName }\">{$delivery.BuyerProvinceName }：买家所在省</li>");
                    sb.Append("<li rel=\"{$delivery.BuyerCityName }\">{$delivery.BuyerCityName }：买家城市</li>");
                    sb.Append("<li rel=\"{$delivery.BuyerCountryName }\">{$delivery.BuyerCountryName }：买家所在国</li>");
                    sb.Append("<li rel=\"{$delivery.BuyerAddress }\">{$delivery.BuyerAddress }：买家地址</li>");
                    sb.Append("<li rel=\"{$delivery.BuyerPostalcode }\">{$delivery.BuyerPostalcode }：买家邮编</li>");
                    sb.Append("<li rel=\"{$delivery.StorageNo }\">{$delivery.StorageNo }：买家库位号</li>");
                    sb.Append("<li rel=\"{$delivery.ShipTo }\">{$delivery.ShipTo }：收件人</li>");                 
                    sb.Append("<li rel=\"{$delivery.CountryName }\">{$delivery.CountryName }：国家</li>");
                    sb.Append("<li rel=\"{$delivery.CountryName }\">{$delivery.ProvinceName }：省</li>");
                    sb.Append("<li rel=\"{$delivery.ShippingRegion }\">{$delivery.ShippingRegion }：城市</li>");
                    sb.Append("<li rel=\"{$delivery.Address }\">{$delivery.Address }：地址</li>");
                    sb.Append("<li rel=\"{$delivery.ZipCode }\">{$delivery.ZipCode }：邮编</li>");
                    sb.Append("<li rel=\"{$delivery.Tel }\">{$delivery.Tel }：电话</li>");
                    sb.Append("<li rel=\"{$delivery.Mobile }\">{$delivery.Mobile }：手机</li>");
                    sb.Append("<li rel=\"{$delivery.Length }\">{$delivery.Length }：包裹长</li>");
                    sb.Append("<li rel=\"{$delivery.Width }\">{$delivery.Width }：包裹宽</li>");
                    sb.Append("<li rel=\"{$delivery.Height }\">{$delivery.Height }：包裹高</li>");
                    sb.Append("<li rel=\"{$delivery.Volume }\">{$delivery.Volume }：包裹体积</li>");
                    sb.Append("<li rel=\"{$delivery.Length }\">{$delivery.LengthCM }：包裹长（厘米）</li>");
                    sb.Append("<li rel=\"{$delivery.Width }\">{$delivery.WidthCM }：包裹宽（厘米）</li>");
                    sb.Append("<li rel=\"{$delivery.Height }\">{$delivery.HeightCM }：包裹高（厘米）</li>");
                    sb.Append("<li rel=\"{$delivery.VolumeCM }\">{$delivery.VolumeCM }：包裹体积（厘米）</li>");
                    sb.Append("<li rel=\"{$delivery.Value }\">{$delivery.Value }：货值</li>");
                    sb.Append("<li rel=\"{$delivery.DeliveryWeightKg }\">{$delivery.DeliveryWeightKg }：公斤重量</li>");
                    sb.Append("<li rel=\"{$delivery.DeliveryWeight }\">{$delivery.DeliveryWeight }：重量（磅）</li>");
                    sb.Append("<li rel=\"{$delivery.Remark }\">{$delivery.Remark }：运单备注（包裹内容）</li>");
                    sb.Append("<li rel=\"{$delivery.CodeImage }\">{$delivery.CodeImage }：条形码（Code93）</li>");
                    sb.Append("<li rel=\"{$delivery.CodeImage }\">{$delivery.CodeImage128 }：条形码（Code128）</li>");
                    // List items use the token without braces as their text and the full braced
                    // token as their value.
                    tag.Items.Add(new ListItem("$delivery.DeliveryNo", "{$delivery.DeliveryNo }"));
                    tag.Items.Add(new ListItem("$delivery.OrderNo", "{$delivery.OrderNo }"));
                    tag.Items.Add(new ListItem("$delivery.BuyerName", "{$delivery.BuyerName }"));
                    tag.Items.Add(new ListItem("$delivery.BuyerPhone", "{$delivery.BuyerPhone }"));
                    tag.Items.Add(new ListItem("$delivery.BuyerCellPhone", "{$delivery.BuyerCellPhone }"));
                    tag.Items.Add(new ListItem("$delivery.BuyerProvinceName", "{$delivery.BuyerProvinceName }"));
                    tag.Items.Add(new ListItem("$delivery.BuyerCityName", "{$delivery.BuyerCityName }"));
                    tag.Items.Add(new ListItem("$delivery.BuyerCountryName", "{$delivery.BuyerCountryName }"));
                    tag.Items.Add(new ListItem("$delivery.BuyerAddress", "{$delivery.BuyerAddress }"));
                    tag.Items.Add(new ListItem("$delivery.BuyerPostalcode", "{$delivery.BuyerPostalcode }"));
                    tag.Items.Add(new ListItem("$delivery.StorageNo", "{$delivery.StorageNo }"));
                    tag.Items.Add(new ListItem("$delivery.ShipTo", "{$delivery.ShipTo }"));                    
                    tag.Items.Add(new ListItem("$delivery.CountryName", "{$delivery.CountryName }"));
                    tag.Items.Add(new ListItem("$delivery.ProvinceName", "{$delivery.ProvinceName }"));
                    tag.Items.Add(new ListItem("$delivery.ShippingRegion", "{$delivery.ShippingRegion }"));
                    tag.Items.Add(new ListItem("$delivery.Address", "{$delivery.Address }"));
                    tag.Items.Add(new ListItem("$delivery.ZipCode", "{$delivery.ZipCode }"));
                    tag.Items.Add(new ListItem("$delivery.Tel", "{$delivery.Tel }"));
                    tag.Items.Add(new ListItem("$delivery.Mobile", "{$delivery.Mobile }"));
                    tag.Items.Add(new ListItem("$delivery.Length", "{$delivery.Length }"));
                    tag.Items.Add(new ListItem("$delivery.Width", "{$delivery.Width }"));
                    tag.Items.Add(new ListItem("$delivery.Height", "{$delivery.Height }"));
                    tag.Items.Add(new ListItem("$delivery.Volume", "{$delivery.Volume }"));
                    tag.Items.Add(new ListItem("$delivery.LengthCM", "{$delivery.LengthCM }"));
                    tag.Items.Add(new ListItem("$delivery.WidthCM", "{$delivery.WidthCM }"));
                    tag.Items.Add(new ListItem("$delivery.HeightCM", "{$delivery.HeightCM }"));
                    tag.Items.Add(new ListItem("$delivery.VolumeCM", "{$delivery.VolumeCM }"));
                    tag.Items.Add(new ListItem("$delivery.Value", "{$delivery.Value }"));
                    tag.Items.Add(new ListItem("$delivery.DeliveryWeightKg", "{$delivery.DeliveryWeightKg }"));
                    tag.Items.Add(new ListItem("$delivery.DeliveryWeight", "{$delivery.DeliveryWeight }"));
                    tag.Items.Add(new ListItem("$delivery.Remark", "{$delivery.Remark }"));
                    tag.Items.Add(new ListItem("$delivery.CodeImage", "{$delivery.CodeImage }"));
                    tag.Items.Add(new ListItem("$delivery.CodeImage128", "{$delivery.CodeImage128 }"));
                    break;
            }
            sb.Append("</ul>");
            return sb.ToString();
        }
        /// <summary>
        /// Saves the editor text. The view switch and the timed redirect at the end sit outside the
        /// IsValid check, so they run even when validation fails.
        /// </summary>
        protected void setbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                // The extension is the text after the last dot. For example, 'a.HTM' gives 'htm'
                // and passes, while 'a.html' gives 'html' and is rejected. A name with no dot is
                // its own last segment, so a bare 'htm' also passes.
                string[] cnt = filenametb.Text.Trim().Split('.');
                if (cnt[cnt.Length - 1].ToLower() == "htm")
                {
                    // The file is saved under the dir and folder from the query string with the
                    // typed name, so changing the name writes a new file and leaves the old one in
                    // place.
                    string savePath = Templates.path + "\\" + SYMEVIKRequest.GetString("dir") + "\\" + SYMEVIKRequest.GetString("folder") + "\\" + filenametb.Text.Trim();
                    // The root check runs first, so Save_File is not called for a path that
                    // resolves outside the root. A failed check and a failed write both lead to
                    // the failure message.
                    if (IsInTemplateFolder(savePath) && ShopUtils.Save_File(savePath, templatecnttb.Text, Encoding.UTF8))
                    {
                        // Whether the query named a file decides between the edit wording and the
                        // add wording of the success message.
                        if (SYMEVIKRequest.GetString("file") != string.Empty)
                        {
                            OperateInfo1.SetInfo("", "模板编辑成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"" + Backstring() +"\">点此直接返回</a>。");
                        }
                        else
                        {
                            OperateInfo1.SetInfo("", "模板添加成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"" + Backstring() +"\">点此直接返回</a>。");
                        }
                    }
                    else
                    {
                        OperateInfo1.SetInfo("", "模板编辑失败！现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"" + Backstring() + "\">点此直接返回</a>。");
                    }
                }
                else
                {
                    // Writes an alert script that goes back in history; execution still continues
                    // to the view switch below.
                    Response.Write("<script langeuage=\"javascript\">alert('模板编辑失败！保存文件类型只能为htm格式（扩展名为htm)!');history.go(-1);</script>");
                }
            }
            // Switches to the second view and records its index in ViewState under the key 'v'.
            ViewState["v"] = MultiView1.ActiveViewIndex = 1;
            // Client-side redirect to Backstring's target after 2000 ms.
            Response.Write("<script language=\"javascript\">setTimeout(\"location.href='" + Backstring() + "'\",2000);</script>");
        }
        /// <summary>
        /// Normalizes both the template root and the candidate with Path.GetFullPath, so '..'
        /// segments are resolved before comparing. The root is forced to end in a separator so that
        /// a sibling such as root-backup does not match root by prefix. The comparison ignores
        /// case. Example: with root C:\t\, the path C:\t\d\..\..\x resolves to C:\x and returns
        /// false.
        /// </summary>
        private static bool IsInTemplateFolder(string p)
        {
            string root = Path.GetFullPath(Templates.path + "\\");
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            return Path.GetFullPath(p).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns the referrer captured on first load, or the listing page if there was none.
        /// ViewState carries the value across postbacks, so it is still available inside the button
        /// handlers.
        /// </summary>
        private string Backstring()
        {
            if (ViewState["retu"] != null)
            {
                return ViewState["retu"].ToString();
            }
            return "admin_template.aspx";
        }

        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect(Backstring());
        }
    }
}
