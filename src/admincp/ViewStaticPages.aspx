<%@ Page Language="C#" MasterPageFile="~/admincp/MasterPage.master" AutoEventWireup="true" CodeFile="ViewStaticPages.aspx.cs" Inherits="admincp_ViewStaticPages" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:DropDownList ID="ddl_Type" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Type_SelectedIndexChanged">
        <asp:ListItem Value="1" Text="Pages" />
    </asp:DropDownList>
    <asp:GridView ID="grd_CompanyData" runat="server" AutoGenerateColumns="false" OnRowDataBound="grd_CompanyData_RowDataBound">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:CheckBox ID="chk_CD_Active" runat="server" AutoPostBack="true" OnCheckedChanged="chk_CD_Active_CheckedChanged" />
                    <asp:Label ID="lbl_CD_EDataTypeName" runat="server" />
                    <asp:HyperLink ID="HL_Edit" runat="server" Text="Edit" />
                    <asp:HyperLink ID="HL_Browse" runat="server" Text="Browse" />
                    <asp:ImageButton ID="btn_Up" runat="server" AlternateText="Up" OnClick="btn_Up_Click" />
                    <asp:ImageButton ID="btn_Down" runat="server" AlternateText="Down" OnClick="btn_Down_Click" />
                    <asp:ImageButton ID="btn_Delete" runat="server" AlternateText="Delete" OnClick="btn_Delete_Click" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
