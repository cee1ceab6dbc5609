<%@ Page Language="C#" MasterPageFile="~/admincp/MasterPage.master" AutoEventWireup="true" CodeFile="ViewContactus.aspx.cs" Inherits="admincp_ViewContactus" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Label ID="lbl_Title" runat="server" />
    <asp:Label ID="lblMsg" runat="server" />
    <asp:GridView ID="grd_ContactUs" runat="server" AutoGenerateColumns="false" DataKeyNames="CU_ID" AllowPaging="true" PageSize="10"
        OnRowDataBound="grd_ContactUs_RowDataBound" OnPageIndexChanging="grd_ContactUs_PageIndexChanging" OnRowDeleting="grd_ContactUs_RowDeleting">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:Label ID="lbl_CU_FullName" runat="server" />
                    <asp:Label ID="lbl_CU_Email" runat="server" />
                    <a id="A_Read" runat="server"></a>
                    <asp:ImageButton ID="btn_Delete" runat="server" AlternateText="Delete" CommandName="Delete" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
