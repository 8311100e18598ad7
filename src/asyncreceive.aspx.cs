/*
 * Logs an asynchronous action call. It reads the query string through the session from GetSession,
 * and if the query string has an action key, it passes the action name and its other parameters to
 * AsyncHelper.WriteAsyncLog. Without that key nothing is written.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Discuz.Toolkit;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;
using System.Collections.Generic;

namespace Symevik.WebSite
{
    public partial class asyncreceive : PageBase
    {
        /// <summary>
        /// 当前页装载过程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            DiscuzSession discuzSession = GetSession();

            Dictionary<string, string> queryString = discuzSession.GetQueryString();
            if (queryString.ContainsKey("action"))
            {
                AsyncHelper.WriteAsyncLog(queryString["action"], GetActionParams(queryString));
            }

        }

        //获取action的参数
        private string GetActionParams(Dictionary<string, string> dic)
        {
            string result = "";

            foreach (var key in dic)
            {
                if (key.Key != "action")
                {
                    // Each other pair becomes key=value; in enumeration order, so uid 3 and t 9
                    // give uid=3;t=9;, while a query with only action gives an empty string.
                    result += key.Key + "=" + key.Value + ";";
                }
            }

            return result;
        }
    }
}
