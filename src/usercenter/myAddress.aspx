<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.myAddress" MasterPageFile="~/usercenter/User.master" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<div><a href="edit_address.aspx?type=<%= typeId %>">添加收货地址</a></div>
<asp:GridView ID="dataView" runat="server" AutoGenerateColumns="false" DataKeyNames="ShippingId" EmptyDataText="您还没有添加收货地址。">
<Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="addressid" value="<%# Eval("ShippingId") %>" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="AddressName" HeaderText="地址名称" />
<asp:BoundField DataField="ShipTo" HeaderText="收货人" />
<asp:TemplateField HeaderText="地区"><ItemTemplate><%# Eval("CountryName") %> <%# Eval("ProvinceName") %> <%# Eval("CityName") %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Address" HeaderText="详细地址" />
<asp:BoundField DataField="Zipcode" HeaderText="邮编" />
<asp:TemplateField HeaderText="电话/手机"><ItemTemplate><%# Eval("Tel") %> <%# Eval("Mobile") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="身份证"><ItemTemplate><%# Eval("IdNo") %> <%# ShowIdCardIco(Eval("IdPositive")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate><a href="edit_address.aspx?id=<%# Eval("ShippingId") %>&amp;type=<%# Eval("TypeId") %>">修改</a></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<asp:HiddenField ID="idstb" runat="server" ClientIDMode="Static" />
<div id="delDIV" runat="server">
<sym:Button ID="delbtn" runat="server" Text="删除所选地址" OnClick="delbtn_Click" OnClientClick="var ids=[];var boxes=document.getElementsByName('addressid');for(var i=0;i<boxes.length;i++){if(boxes[i].checked){ids.push(boxes[i].value);}}if(ids.length==0||!confirm('确定要删除所选地址吗？')){return false;}document.getElementById('idstb').value=ids.join(',');" />
</div>
</asp:Content>
