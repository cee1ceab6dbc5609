/*
 * Lists company data pages from fn.E_CompanyData_SelectAll(1) in grd_CompanyData. Each row has
 * edit and browse links, up and down ordering buttons, an active checkbox and a delete button.
 * RowDataBound tags the buttons and the checkbox with the row's CD_ID, which the handlers read
 * back to call fn.SP_Menu_Move, fn.sp_Menu_UpdateActive or fn.sp_delete_static_page. Moves and
 * deletes rebind the grid afterwards, but the checkbox handler does not.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admincp_ViewStaticPages : System.Web.UI.Page
{
    Functions fn = new Functions();
    protected void Page_Load(object sender, EventArgs e)
    {
        ((HyperLink)this.Page.Master.FindControl("HL_Refresh")).NavigateUrl = "ViewStaticPages.aspx";
        ((HyperLink)this.Page.Master.FindControl("HL_Refresh")).Visible = true;
        ((System.Web.UI.WebControls.Image)this.Page.Master.FindControl("img_Reafrsh")).Visible = true;
        
        Title = "View Company Data";
        // The grid is filled only on the first request, and postbacks keep its rows from saved
        // state until a handler rebinds.
        if (!IsPostBack)
        {
            grd_CompanyData.DataSource = fn.E_CompanyData_SelectAll(1);
            grd_CompanyData.DataBind();
        }
    }
    protected void grd_CompanyData_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Only the exact string "1" in CD_Active checks the box; any other value leaves it
        // unchecked.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            ((Label)e.Row.FindControl("lbl_CD_EDataTypeName")).Text = HttpUtility.HtmlEncode(DataBinder.Eval(e.Row.DataItem, "CD_EDataTypeName").ToString());
            ((HyperLink)e.Row.FindControl("HL_Edit")).NavigateUrl = "UpdateStaticPage.aspx?id=" + DataBinder.Eval(e.Row.DataItem, "CD_ID").ToString();
            ((HyperLink)e.Row.FindControl("HL_Browse")).NavigateUrl = "~/Page.aspx?id=" + DataBinder.Eval(e.Row.DataItem, "CD_ID").ToString();
            ((ImageButton)e.Row.FindControl("btn_Delete")).Attributes.Add("CD_ID", DataBinder.Eval(e.Row.DataItem, "CD_ID").ToString());
            ((ImageButton)e.Row.FindControl("btn_Up")).Attributes.Add("CD_ID", DataBinder.Eval(e.Row.DataItem, "CD_ID").ToString());
            ((ImageButton)e.Row.FindControl("btn_Down")).Attributes.Add("CD_ID", DataBinder.Eval(e.Row.DataItem, "CD_ID").ToString());
            ((CheckBox)e.Row.FindControl("chk_CD_Active")).Attributes.Add("CD_ID", DataBinder.Eval(e.Row.DataItem, "CD_ID").ToString());
            ((CheckBox)e.Row.FindControl("chk_CD_Active")).Checked = DataBinder.Eval(e.Row.DataItem, "CD_Active").ToString() == "1";
        }
    }
    protected void ddl_Type_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The call passes the fixed value 1, so the dropdown's selection is not read here.
        grd_CompanyData.DataSource = fn.E_CompanyData_SelectAll(1);
        grd_CompanyData.DataBind();
    }
    protected void btn_Down_Click(object sender, ImageClickEventArgs e)
    {
        ImageButton btn = (ImageButton)sender;
        // Down passes true and btn_Up passes false; rebinding afterwards shows the new order.
        fn.SP_Menu_Move(Convert.ToInt32(btn.Attributes["CD_ID"]), true);
        grd_CompanyData.DataSource = fn.E_CompanyData_SelectAll(1);
        grd_CompanyData.DataBind();
    }
    protected void btn_Up_Click(object sender, ImageClickEventArgs e)
    {
        ImageButton btn = (ImageButton)sender;
        fn.SP_Menu_Move(Convert.ToInt32(btn.Attributes["CD_ID"]), false);
        grd_CompanyData.DataSource = fn.E_CompanyData_SelectAll(1);
        grd_CompanyData.DataBind();
    }
    protected void chk_CD_Active_CheckedChanged(object sender, EventArgs e)
    {
        CheckBox chk = (CheckBox)sender;
        // A checked box stores 1 and an unchecked one stores 0.
        int active = 0;
        if (chk.Checked)
        {
            active = 1;
        }
        // The grid is not rebound here, because the checkbox already shows the new state.
        fn.sp_Menu_UpdateActive(Convert.ToInt32(chk.Attributes["CD_ID"].ToString()), active);
    }
    protected void btn_Delete_Click(object sender, ImageClickEventArgs e)
    {
        ImageButton btn = (ImageButton)sender;
        fn.sp_delete_static_page(btn.Attributes["CD_ID"].ToString());
        grd_CompanyData.DataSource = fn.E_CompanyData_SelectAll(1);
        grd_CompanyData.DataBind();
    }
}
