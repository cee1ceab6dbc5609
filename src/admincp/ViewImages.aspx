<%@ Page Language="C#" MasterPageFile="~/admincp/MasterPage.master" AutoEventWireup="true" CodeFile="ViewImages.aspx.cs" Inherits="admincp_ViewImages" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:DropDownList ID="ddl_IG_ID" runat="server" />
    <asp:TextBox ID="txt_IM_Description" runat="server" />
    <asp:Button ID="btn_Search" runat="server" Text="Search" OnClick="btn_Search_Click" />
    <asp:Label ID="lbl_Error" runat="server" />
    <asp:GridView ID="grd_Images" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
        OnRowDataBound="grd_Images_RowDataBound" OnPageIndexChanging="grd_Images_PageIndexChanging">
        <Columns>
            <asp:BoundField DataField="IM_Description" HeaderText="Description" />
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:HyperLink ID="HL_Browse" runat="server" NavigateUrl="~/uploads/" Text="Browse" />
                    <asp:Label ID="link1" runat="server" />
                    <asp:ImageButton ID="btn_Delete" runat="server" AlternateText="Delete" OnClick="btn_Delete_Click" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
