<%@ Control Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.control.SideLoginControl" %>
<div id="sideLogin"></div>
<script type="text/javascript">
// The box is tools/login_status.aspx's: a greeting when signed in, else the login fields, which call doClick and CheckLogin.
function LoadLoginStatus() {
    var x = new XMLHttpRequest();
    x.onreadystatechange = function () { if (x.readyState == 4) document.getElementById("sideLogin").innerHTML = x.responseText; };
    x.open("GET", "/tools/login_status.aspx?t=" + new Date().getTime(), true);
    x.send(null);
}
// Enter in a field logs in (onkeyup) instead of sending the page's form.
function doClick(e) { return (e.keyCode || e.which) != 13; }
function CheckLogin() {
    var q = "username=" + encodeURIComponent(document.getElementById("usernametb").value)
        + "&password=" + encodeURIComponent(document.getElementById("pwdtb").value)
        + "&remember=" + document.getElementById("rembercb").checked;
    var x = new XMLHttpRequest();
    x.onreadystatechange = function () {
        if (x.readyState != 4) return;
        var r = parseInt(x.responseText, 10);
        if (r > 0) LoadLoginStatus();
        else alert(r == -1 ? "请输入会员帐户和密码" : r == -2 ? "用户信息不存在" : r == -4 ? "您的帐号尚未激活，请激活后重试" : "登录密码错误，请重新输入");
    };
    x.open("POST", "/tools/check_login.aspx", true);
    x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
    x.send(q);
}
LoadLoginStatus();
</script>
