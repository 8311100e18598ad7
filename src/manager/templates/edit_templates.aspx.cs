using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;
using System.Xml.Linq;

namespace Symevik.WebSite.manager.templates
{
    public partial class edit_templates : AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                TemplateInfo ti = null;
                // An id or a folder name means an existing template is being edited; the abc row
                // is hidden in that case, so it appears only when adding.
                if (SYMEVIKRequest.GetString("f") != string.Empty || SYMEVIKRequest.GetInt("id", 0) != 0)
                {
                    this.abc.Visible = false;
                    // A positive id loads from Templates. Otherwise f names a folder whose
                    // about.config is read from disk.
                    if (SYMEVIKRequest.GetInt("id", 0) > 0)
                    {
                        ti = Templates.GetTemplate(SYMEVIKRequest.GetInt("id", 0));
                    }
                    else
                    {
                        string aboutFile = Server.MapPath("~/templates/" + SYMEVIKRequest.GetString("f") + "/about.config");

                        if (Symevik.Common.Utils.FileExists(aboutFile))
                        {
                            XDocument xdoc = XDocument.Load(aboutFile);
                            // Id -1 marks a template known only from disk. setbtn_Click derives
                            // the same -1 from the query string and routes it to its file-only
                            // branch. A missing element makes Element return null, so .Value
                            // throws here with no catch.
                            ti = new TemplateInfo()
                            {
                                Name = xdoc.Element("TemplateInfo").Element("Name").Value,
                                Description = xdoc.Element("TemplateInfo").Element("Description").Value,
                                Copyright = xdoc.Element("TemplateInfo").Element("Copyright").Value,
                                Folder = SYMEVIKRequest.GetString("f"),
                                Id = -1,
                                IsDefault = 0,
                                UpdateTime = DateTime.Parse(xdoc.Element("TemplateInfo").Element("UpTime").Value)
                            };
                        }
                        else
                        {
                            // If the file is missing, ti stays null, so the alert below is written
                            // as well before returning.
                            Response.Write("<script language=\"javascript\">alert('读取模板说明文档出错！');history.go(-1);</script>");
                        }
                    }
                    if (ti == null)
                    {
                        Response.Write("<script language=\"javascript\">alert('非法访问，或指定的模板不存！');history.go(-1);</script>");
                        return;
                    }
                    this.nametb.Text = ti.Name;
                    this.foldertb.Text = ti.Folder;
                    // The folder box is locked when editing because its value names the directory
                    // on disk that every save writes to.
                    foldertb.Enabled = false;
                    this.desctb.Text = ti.Description;
                    this.copyrighttb.Text = ti.Copyright; 
                    // IsDefault round-trips through a hidden field so that saving does not reset
                    // it.
                    this.isdeftb.Value = ti.IsDefault.ToString();
                }
            }
        }

        protected void setbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                Templates tcore = new Templates();
                // Id rule: an id in the query is used as is; with no id but with f present, Id is
                // -1. For example, ?f=blue gives -1, ?id=5 gives 5, and neither gives 0, which
                // means a new template.
                TemplateInfo ti = new TemplateInfo
                {
                    Name = this.nametb.Text.Trim(),
                    Folder = this.foldertb.Text.Trim(),
                    Description = this.desctb.Text.Trim(),
                    Copyright = this.copyrighttb.Text.Trim(),
                    Id = (SYMEVIKRequest.GetInt("id", 0) == 0 && SYMEVIKRequest.GetString("f") != string.Empty) ? -1 : SYMEVIKRequest.GetInt("id", 0),
                    IsDefault = Utils.StrToInt(isdeftb.Value, 0),
                    UpdateTime = DateTime.Now
                };

                XDocument xdoc = new XDocument(
                     new XElement("TemplateInfo",
                         new XElement("Name", ti.Name),
                         new XElement("Description", ti.Description),
                         new XElement("Copyright", ti.Copyright),
                         new XElement("UpTime", ti.UpdateTime.ToString("yyyy-MM-dd HH:mm:ss"))
                     )
                 );

                // A positive Id is a stored template, so the record is updated and its
                // about.config rewritten.
                if (ti.Id > 0)
                {
                    tcore.UpdateTemplate(ti);
                    xdoc.Save(Server.MapPath("~/templates/" + ti.Folder + "/about.config"));
                    OperateInfo1.SetInfo("", "模板信息已成功更新！<br/>如果长时间没有响应，请<a href=\"admin_templates.aspx\">点此直接返回</a>。");
                }
                else
                {
                    string str = Server.MapPath("~/templates/" + ti.Folder + "/about.config");
                    // Id 0 creates a template. Both the file and the folder must be absent, so an
                    // existing folder blocks creation even if it has no about.config.
                    if (ti.Id == 0)
                    {
                        if (!Symevik.Common.Utils.FileExists(str)&&!Symevik.Common.Utils.ExistDir(Server.MapPath("~/templates/" + ti.Folder)))
                        {
                            if (Symevik.Common.Utils.CreateDir(Server.MapPath("~/templates/" + ti.Folder)))
                            {
                                xdoc.Save(Server.MapPath("~/templates/" + ti.Folder + "/about.config"));
                                // The record is added to the store only when the checkbox is
                                // ticked; otherwise the template exists only on disk.
                                if (this.putstorecb.Checked)
                                {
                                    tcore.AddTemplate(ti);
                                }
                                OperateInfo1.SetInfo("", "模板信息已成功添加！<br/>如果长时间没有响应，请<a href=\"admin_templates.aspx\">点此直接返回</a>。");
                            }
                            else
                            {
                                OperateInfo1.SetInfo("", "模板信息添加失败！原因：无法创建模板目录或文件。<br/>如果长时间没有响应，请<a href=\"admin_templates.aspx\">点此直接返回</a>。");
                            }
                        }
                        else
                        {
                            OperateInfo1.SetInfo("", "模板信息添加失败！原因：模板目录或文件已经存在，请确认是否重复添加？<br/>如果长时间没有响应，请<a href=\"admin_templates.aspx\">点此直接返回</a>。");
                        }
                    }
                    else
                    {
                        // A negative Id, including -1 from a folder-only edit, rewrites only the
                        // XML file.
                        xdoc.Save(Server.MapPath("~/templates/" + ti.Folder + "/about.config"));
                        OperateInfo1.SetInfo("", "模板信息已成功更新！<br/>如果长时间没有响应，请<a href=\"admin_templates.aspx\">点此直接返回</a>。");
                    }
                }
                // Shows the second view, stores its index under 'v', and schedules a browser
                // redirect to the listing after 2000 ms.
                ViewState["v"] = MultiView1.ActiveViewIndex = 1;
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_templates.aspx'\",2000);</script>");
            }
        }

        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_templates.aspx");
        }
    }
}
