<%@ WebService Language="C#" Class="VerifyStandIn" %>
// Stand-in for the licence web service that the back office asks (CheckSN, CheckVerify).
// The real service can't be had here; this one always refuses with "000" and logs each call to
// calls.log beside this file, so that a test can see the call arrived.
using System;
using System.IO;
using System.Web;
using System.Web.Services;

[WebService(Namespace = "http://tempuri.org/")]
public class VerifyStandIn : WebService
{
    [WebMethod]
    public string CheckSN(string sn, string domain, string salt)
    {
        Log("CheckSN");
        return "000";
    }

    [WebMethod]
    public string CheckVerify(string domain, string salt)
    {
        Log("CheckVerify");
        return "000";
    }

    private void Log(string call)
    {
        File.AppendAllText(HttpContext.Current.Server.MapPath("~/calls.log"), DateTime.Now.ToString("s") + " " + call + " 000\n");
    }
}
