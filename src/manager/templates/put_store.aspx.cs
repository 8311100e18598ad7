/*
 * Registers a template folder that already exists on disk into the template store by reading its
 * about.config. There is no form: everything happens on page load from the folder query value. The
 * XML becomes a TemplateInfo passed to Templates.AddTemplate, and a positive return counts as
 * success. Each outcome writes an alert script that either moves to the listing or goes back.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;
using System.Xml.Linq;

namespace Symevik.WebSite.manager.templates
{
    public partial class put_store : AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // With no folder value, or when about.config is missing, the page writes nothing.
            if (SYMEVIKRequest.GetString("folder") != string.Empty)
            {
                string aboutFile = Server.MapPath("~/templates/" + SYMEVIKRequest.GetString("folder") + "/about.config");

                if (Symevik.Common.Utils.FileExists(aboutFile))
                {
                    // The catch covers malformed XML, missing elements, a failing date parse and
                    // any exception from AddTemplate, and reports all of them as the same read
                    // error.
                    try
                    {
                        XDocument xdoc = XDocument.Load(aboutFile);
                        TemplateInfo ti = new TemplateInfo
                        {
                            Name = xdoc.Element("TemplateInfo").Element("Name").Value,
                            Description = xdoc.Element("TemplateInfo").Element("Description").Value,
                            Copyright = xdoc.Element("TemplateInfo").Element("Copyright").Value,
                            Folder = SYMEVIKRequest.GetString("folder"),
                            Id = -1,
                            IsDefault = 0,
                            UpdateTime = DateTime.Parse(xdoc.Element("TemplateInfo").Element("UpTime").Value)
                        };

                        Templates tcore = new Templates();
                        // A return of zero or less is reported as already existing or a write
                        // error, without telling the two apart.
                        if (tcore.AddTemplate(ti) > 0)
                        {
                            Response.Write("<script language=\"javascript\">alert('指定的模板已入库！');window.location = 'admin_template.aspx';</script>");
                        }
                        else
                        {
                            Response.Write("<script language=\"javascript\">alert('指定的模板未能成功入库，模板可能已存在，或读写错误！');history.go(-1);</script>");
                        }
                    }
                    catch (Exception)
                    {
                        Response.Write("<script language=\"javascript\">alert('读取模板说明文档出错！');history.go(-1);</script>");
                    }
                }
            }
        }
    }
}
