/*
 * Sends a test email using the SMTP settings given in the request and writes a one-line success or
 * failure text as the response. Any exception from SendSMTPEMail becomes the failure text, so no
 * error detail reaches the caller.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using Symevik.Core;
using Symevik.Common;

namespace Symevik.WebSite.tools
{
    public partial class send_mail : AdminPage
    {
        private string host = SYMEVIKRequest.GetString("host");
        private string from = SYMEVIKRequest.GetString("from");
        private string name = SYMEVIKRequest.GetString("name");
        private string pwd = SYMEVIKRequest.GetString("pwd");
        private int port = SYMEVIKRequest.GetInt("port", 0);
        private string mailto = SYMEVIKRequest.GetString("mailto");
        private int check = SYMEVIKRequest.GetInt("check", 0);
        
        protected void Page_Load(object sender, EventArgs e)
        {
            MailCenter system = new MailCenter();
            string result = string.Empty;
            try
            {
                // The subject is the site's WebTitle in brackets followed by fixed text. The final
                // argument is true only when check equals 1.
                system.SendSMTPEMail(host, from, pwd, mailto, "[" + config.WebTitle + "]测试邮件", "如果您能正常查看本邮件，说明您的SMTP服务已成功设置。", string.Empty, check == 1);
                result = "发送成功！";
            }
            catch
            {
                result = "发送失败，请检查设置是否正确！";
            }
            Response.Write(result);
        }
    }
}
