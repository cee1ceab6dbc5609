<%@ Page Language="C#" MasterPageFile="~/admincp/MasterPage.master" AutoEventWireup="true" CodeFile="ViewThread.aspx.cs" Inherits="admincp_ViewThread" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Label ID="lbl_Title" runat="server" />
    <asp:DropDownList ID="ddl_Lang" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Lang_SelectedIndexChanged" />
    <asp:Label ID="lbl_Error" runat="server" />
    <asp:GridView ID="grd_Events" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
        OnRowDataBound="grd_Events_RowDataBound" OnPageIndexChanging="grd_Events_PageIndexChanging">
        <Columns>
            <asp:BoundField DataField="E_ID" HeaderText="#" />
            <asp:BoundField DataField="E_Title" HeaderText="Title" />
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:HyperLink ID="HL_Edit" runat="server" Text="Edit" />
                    <asp:HyperLink ID="HL_View" runat="server" Text="View" />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="E_Date" HeaderText="Date" />
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:CheckBox ID="chk_E_ShowInHome" runat="server" AutoPostBack="true" OnCheckedChanged="chk_E_ShowInHome_CheckedChanged" />
                    <asp:ImageButton ID="btn_Delete" runat="server" AlternateText="Delete" OnClick="btn_Delete_Click" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
