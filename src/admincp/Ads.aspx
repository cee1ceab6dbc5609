<%@ Page Language="C#" MasterPageFile="~/admincp/MasterPage.master" AutoEventWireup="true" CodeFile="Ads.aspx.cs" Inherits="admincp_Ads" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Label ID="lbl_Error" runat="server" />
    <asp:GridView ID="Ads" runat="server" AutoGenerateColumns="false" OnRowDataBound="Ads_RowDataBound">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:Label ID="lbl_url" runat="server" />
                    <asp:Image ID="img" runat="server" />
                    <asp:HyperLink ID="HL_Edit" runat="server" Text="Edit" />
                    <asp:ImageButton ID="btn_Delete" runat="server" AlternateText="Delete" OnClick="btn_Delete_Click" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
