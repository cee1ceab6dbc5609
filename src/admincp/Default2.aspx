<%@ Page Language="C#" MasterPageFile="~/admincp/MasterPage.master" AutoEventWireup="true" CodeFile="Default2.aspx.cs" Inherits="admincp_Default2" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Button ID="btn_Save" runat="server" Text="Refresh" OnClick="btn_Save_Click" />
    <asp:Label ID="lbl_Error" runat="server" />
    <asp:GridView ID="grd_ImageCategory" runat="server" AutoGenerateColumns="false" OnRowDataBound="grd_ImageCategory_RowDataBound">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:ImageButton ID="btn_Edit" runat="server" AlternateText="Edit" OnClick="btn_Edit_Click" />
                    <asp:ImageButton ID="btn_Update" runat="server" AlternateText="Update" Visible="false" OnClick="btn_Update_Click" />
                    <asp:ImageButton ID="btn_Cancel" runat="server" AlternateText="Cancel" Visible="false" OnClick="btn_Cancel_Click" />
                    <asp:ImageButton ID="btn_Delete" runat="server" AlternateText="Delete" OnClick="btn_Delete_Click" />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="Company_name" HeaderText="Name" />
            <asp:BoundField DataField="E_Active" HeaderText="Active" />
            <asp:BoundField DataField="Company_ID" HeaderText="#" />
        </Columns>
    </asp:GridView>
</asp:Content>
