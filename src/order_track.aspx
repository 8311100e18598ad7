<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.order_track" %>
<%@ Register Src="~/include/control/FooterControl.ascx" TagName="FooterControl" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<div id="track_list">
<%= html %>
</div>
<script type="text/javascript">
(function () {
    var divs = document.getElementById("track_list").getElementsByTagName("div");
    function load(div, url) {
        var x = new XMLHttpRequest();
        x.onreadystatechange = function () { if (x.readyState == 4) div.innerHTML = x.responseText != "" ? x.responseText : "未能查询到该订单记录！"; };
        x.open("GET", url, true);
        x.send(null);
    }
    for (var i = 0; i < divs.length; i++) {
        if (divs[i].id.indexOf("orderno-") == 0)
            load(divs[i], "/tools/get_orderTrack.aspx?t=1&orderno=" + encodeURIComponent(divs[i].getAttribute("rel") || ""));
    }
})();
</script>
<uc:FooterControl ID="FooterControl1" runat="server" />
</form>
</body>
</html>
