<%@ Page Language="C#" MasterPageFile="~/admincp/MasterPage.master" AutoEventWireup="true" CodeFile="Default.aspx.cs" Inherits="admincp_Default" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p>Photo galleries: <asp:Label ID="lbl_ImageGallery" runat="server" /></p>
    <p>Images: <asp:Label ID="lbl_Images" runat="server" /></p>
    <p>News: <asp:Label ID="lbl_News" runat="server" /></p>
    <p>Videos: <asp:Label ID="lbl_Videos" runat="server" /></p>
    <p>Agencies: <asp:Label ID="Agencies" runat="server" /></p>
    <p>Ads: <asp:Label ID="lbl_Ads" runat="server" /></p>
</asp:Content>
