<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.admin_left" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>菜单</title>
<script type="text/javascript">
// Sections that are not open load their links from inc/get_menu.aspx when clicked.
function menuChange(id) {
    var box = document.getElementById(id).getElementsByTagName("div")[0];
    if (box.innerHTML.replace(/\s/g, "") == "") {
        var xhr = new XMLHttpRequest();
        xhr.open("GET", "inc/get_menu.aspx?menuid=" + id + "&t=" + new Date().getTime(), false);
        xhr.send(null);
        box.innerHTML = xhr.responseText;
        box.style.display = "block";
        return;
    }
    box.style.display = box.style.display == "none" ? "block" : "none";
}
function initMenu(ids) {
    for (var i = 0; i < ids.length; i++) {
        document.getElementById(ids[i]).getElementsByTagName("div")[0].style.display = "none";
    }
}
</script>
</head>
<body>
<%= menu %>
</body>
</html>
