<%@ Page Language="C#" MasterPageFile="~/admincp/MasterPage.master" AutoEventWireup="true" CodeFile="Gallery.aspx.cs" Inherits="admincp_Gallery" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Label ID="lbl_GallaryName" runat="server" />
    <asp:Label ID="lbl_Error" runat="server" />
    <asp:GridView ID="grd_Gallery" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
        OnRowDataBound="grd_Gallery_RowDataBound" OnPageIndexChanging="grd_Gallery_PageIndexChanging">
        <Columns>
            <asp:ImageField DataImageUrlField="G_Image" DataImageUrlFormatString="~/uploads/{0}" />
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:ImageButton ID="btn_Delete" runat="server" AlternateText="Delete" OnClick="btn_Delete_Click" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
