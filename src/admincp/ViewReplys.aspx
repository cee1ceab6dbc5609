<%@ Page Language="C#" MasterPageFile="~/admincp/MasterPage.master" AutoEventWireup="true" CodeFile="ViewReplys.aspx.cs" Inherits="admincp_ViewReplys" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:DropDownList ID="ddl_C_Active" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_C_Active_SelectedIndexChanged">
        <asp:ListItem Value="-1" Text="All" />
        <asp:ListItem Value="1" Text="Active" />
        <asp:ListItem Value="0" Text="Not active" />
    </asp:DropDownList>
    <asp:Label ID="lbl_Error" runat="server" />
    <asp:GridView ID="grd_Comments" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
        OnRowDataBound="grd_Comments_RowDataBound" OnPageIndexChanging="grd_Comments_PageIndexChanging">
        <Columns>
            <asp:BoundField DataField="C_Name" HeaderText="Name" />
            <asp:BoundField DataField="C_Text" HeaderText="Reply" />
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:HyperLink ID="HL_View" runat="server" Text="View" />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="C_Date" HeaderText="Date" />
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:CheckBox ID="chk_C_Active" runat="server" AutoPostBack="true" OnCheckedChanged="chk_C_Active_CheckedChanged" />
                    <asp:ImageButton ID="btn_Delete" runat="server" AlternateText="Delete" OnClick="btn_Delete_Click" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
