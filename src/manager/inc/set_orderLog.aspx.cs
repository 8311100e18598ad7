/*
 * Adds one "ORDERTRACK" log entry with the same remark to each order id in the comma-separated
 * "ids" query value. Each entry is stamped with the current time and the admin's userid and
 * username. It writes "1" when the remark is non-empty and "0" otherwise; a postback writes
 * nothing.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.manager.inc
{
    public class set_orderLog : AdminPage
    {
        string ids = SYMEVIKRequest.GetString("ids");
        string remark = SYMEVIKRequest.GetString("remark");
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The remark is URL-decoded before the empty check, so a remark that decodes to
                // nothing answers "0".
                remark = Server.UrlDecode(remark);
                if (remark != String.Empty)
                {
                    OrderCenter _service = new OrderCenter();
                    // Non-numeric or non-positive parts are skipped. For example, "3,x,0,5" logs
                    // orders 3 and 5.
                    string[] ls = ids.Split(',');
                    foreach (string i in ls)
                    {
                        int oid = Utils.StrToInt(i, 0);
                        if (oid > 0)
                        {
                            OrderLogInfo log = new OrderLogInfo()
                            {
                                ActionCode = "ORDERTRACK",
                                ActionTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                ItemId = oid,
                                ItemType = (byte)OrderType.Sales,
                                Remark = remark,
                                UserId = userid,
                                UserName = username
                            };
                            _service.CreateLog(log);
                        }
                    }
                    // "1" is written even when no id in the list was valid and nothing was logged.
                    Response.Write("1");

                    return;
                }

                Response.Write("0");
            }
        }
    }
}
