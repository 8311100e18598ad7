<%@ Page Language="C#" %>
<%-- Where login and register send the user after the forum login ("?next=default"): goes on to the home page. --%>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Redirect("/");
    }
</script>
