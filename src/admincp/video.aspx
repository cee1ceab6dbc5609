<%@ Page Language="C#" MasterPageFile="~/admincp/MasterPage.master" AutoEventWireup="true" ValidateRequest="false" CodeFile="video.aspx.cs" Inherits="admincp_video" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:TextBox ID="txt_V_Link" runat="server" TextMode="MultiLine" />
    <asp:TextBox ID="txt_V_Title" runat="server" />
    <asp:Button ID="btn_Add" runat="server" Text="Add" OnClick="btn_Add_Click" />
    <asp:Label ID="lbl_Error" runat="server" />
    <asp:GridView ID="grd_Vidio" runat="server" AutoGenerateColumns="false" DataKeyNames="V_ID" AllowPaging="true" PageSize="5"
        OnRowDeleting="grd_Vidio_RowDeleting" OnRowDataBound="grd_Vidio_RowDataBound" OnPageIndexChanging="grd_Vidio_PageIndexChanging">
        <Columns>
            <asp:BoundField DataField="V_Title" HeaderText="Title" />
            <asp:BoundField DataField="V_Link" HtmlEncode="false" />
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:ImageButton ID="btn_Delete" runat="server" AlternateText="Delete" CommandName="Delete" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
