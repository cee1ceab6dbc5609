<%@ Page Language="C#" MasterPageFile="~/admincp/MasterPage.master" AutoEventWireup="true" CodeFile="SiteSetting.aspx.cs" Inherits="admincp_SiteSetting" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <table>
        <tr>
            <td><asp:TextBox ID="txt_1" runat="server" /></td>
            <td><asp:TextBox ID="txt_2" runat="server" /></td>
            <td><asp:TextBox ID="txt_3" runat="server" /></td>
            <td><asp:TextBox ID="txt_4" runat="server" /></td>
            <td><asp:TextBox ID="txt_5" runat="server" /></td>
            <td><asp:TextBox ID="txt_6" runat="server" /></td>
            <td><asp:TextBox ID="txt_7" runat="server" /></td>
            <td><asp:TextBox ID="txt_8" runat="server" /></td>
            <td><asp:TextBox ID="txt_9" runat="server" /></td>
        </tr>
        <tr>
            <td id="TD3" runat="server"></td>
            <td id="TD4" runat="server"></td>
            <td id="TD5" runat="server"></td>
            <td id="TD6" runat="server"></td>
            <td id="TD7" runat="server"></td>
            <td id="TD8" runat="server"></td>
        </tr>
    </table>
    <asp:Button ID="btn_MetaTages" runat="server" Text="Save" OnClick="btn_MetaTages_Click" />
    <asp:Label ID="lbl_Error" runat="server" />
</asp:Content>
