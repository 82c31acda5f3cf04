<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" CodeFile="index.aspx.cs" Inherits="index" %>
<asp:Content ContentPlaceHolderID="body" runat="server">
    user id <asp:TextBox ID="uid" runat="server" />
    password <asp:TextBox ID="pwd" runat="server" TextMode="Password" />
    <asp:Button ID="login" runat="server" Text="Log in" OnClick="login_Click" />
    <asp:Label ID="msg" runat="server" />
</asp:Content>
