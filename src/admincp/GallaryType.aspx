<%@ Page Language="C#" MasterPageFile="~/admincp/MasterPage.master" AutoEventWireup="true" Inherits="admincp_GallaryType" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Label ID="lbl_Error" runat="server" />
    <asp:GridView ID="grd_GallaryType" runat="server" AutoGenerateColumns="false" DataKeyNames="GT_ID" AllowPaging="true" PageSize="10"
        OnRowDataBound="grd_GallaryType_RowDataBound" OnPageIndexChanging="grd_GallaryType_PageIndexChanging">
        <Columns>
            <asp:BoundField DataField="GT_ID" HeaderText="#" ReadOnly="true" />
            <asp:HyperLinkField DataNavigateUrlFields="GT_ID" DataNavigateUrlFormatString="Gallery.aspx?id={0}" Text="Images" />
            <asp:BoundField DataField="GT_EName" HeaderText="Name" />
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:ImageButton ID="btn_Edit" runat="server" AlternateText="Edit" OnClick="btn_Edit_Click" />
                    <asp:ImageButton ID="btn_Update" runat="server" AlternateText="Update" Visible="false" OnClick="btn_Update_Click" />
                    <asp:ImageButton ID="btn_Cancel" runat="server" AlternateText="Cancel" Visible="false" OnClick="btn_Cancel_Click" />
                    <asp:ImageButton ID="btn_Delete" runat="server" AlternateText="Delete" OnClick="btn_Delete_Click" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
