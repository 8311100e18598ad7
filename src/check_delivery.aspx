<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.check_delivery" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<div id="track_list">
<%= html %>
</div>
<script type="text/javascript">
(function () {
    var divs = document.getElementById("track_list").getElementsByTagName("div");
    function load(div, url, none) {
        var x = new XMLHttpRequest();
        x.onreadystatechange = function () { if (x.readyState == 4) div.innerHTML = x.responseText != "" ? x.responseText : none; };
        x.open("GET", url, true);
        x.send(null);
    }
    for (var i = 0; i < divs.length; i++) {
        var d = divs[i], no = encodeURIComponent(d.getAttribute("rel") || "");
        if (d.id.indexOf("orderno-") == 0)
            load(d, "/tools/get_orderTrack.aspx?t=1&orderno=" + no, "未能查询到该订单记录！");
        else if (d.id.indexOf("o-") == 0)
            load(d, "/tools/get_track.aspx?delivery=" + no, "未能查询到该运单记录！");
    }
})();
</script>
</body>
</html>
