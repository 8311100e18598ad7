<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.creditCard" MasterPageFile="~/usercenter/User.master" Title="我的信用卡" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<h2>我的信用卡</h2>
<asp:GridView ID="dataView" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand" EmptyDataText="您还没有添加信用卡">
<Columns>
<asp:BoundField HeaderText="卡类型" DataField="CardType" />
<asp:BoundField HeaderText="卡号" DataField="CardNo" />
<asp:BoundField HeaderText="持卡人" DataField="Cardholder" />
<asp:BoundField HeaderText="有效期" DataField="ExpirationDate" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="edit_creditCard.aspx?id=<%# Eval("CardId") %>">编辑</a>
<asp:LinkButton ID="delbtn" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("CardId") %>' CausesValidation="false" OnClientClick="return confirm('确定删除该信用卡吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<sym:Button ID="addcardbtn" runat="server" Text="添加信用卡" OnClick="addcardbtn_Click" />
</asp:Content>
