<%@ Page Language="C#" CodeFile="logout.aspx.cs" Inherits="logout" %>
