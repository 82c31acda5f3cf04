<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" CodeFile="mas_card.aspx.cs" Inherits="admin_mas_card" %>
<asp:Content ContentPlaceHolderID="body" runat="server">
    card id <asp:TextBox ID="cid" runat="server" />
    type <asp:TextBox ID="ctype" runat="server" />
    sub type <asp:TextBox ID="cstype" runat="server" />
    cover <asp:TextBox ID="cv" runat="server" />
    inside <asp:TextBox ID="ins" runat="server" />
    path <asp:TextBox ID="path" runat="server" />
    <asp:Button ID="insert" runat="server" Text="Insert" OnClick="insert_Click" />
    <asp:GridView ID="grid" runat="server" />
</asp:Content>
