<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" CodeFile="admin_home.aspx.cs" Inherits="admin_admin_home" %>
<asp:Content ContentPlaceHolderID="body" runat="server">
    <asp:Button ID="pop_card" runat="server" Text="Popular cards" OnClick="pop_card_Click" />
    <asp:Button ID="mas_card" runat="server" Text="Master cards" OnClick="mas_card_Click" />
</asp:Content>
