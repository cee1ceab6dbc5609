<%@ Page Language="C#" MasterPageFile="~/admincp/MasterPage.master" AutoEventWireup="true" Inherits="admincp_veiwagenceis" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:GridView ID="grd_CompanyData" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
        OnRowDataBound="grd_CompanyData_RowDataBound" OnPageIndexChanging="grd_CompanyData_PageIndexChanging">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:CheckBox ID="chk_E_Active" runat="server" AutoPostBack="true" OnCheckedChanged="chk_E_Active_CheckedChanged" />
                    <asp:Label ID="lbl_Company_name" runat="server" />
                    <asp:HyperLink ID="HL_Edit" runat="server" Text="Edit" />
                    <asp:ImageButton ID="btn_Delete" runat="server" AlternateText="Delete" OnClick="btn_Delete_Click" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
