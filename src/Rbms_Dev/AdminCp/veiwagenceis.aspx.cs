/*
 * Shows agencies in a paged grid where each row has an active checkbox, an edit link and a delete
 * button, and it turns on the master page's Add and Refresh controls. Row binding copies each
 * agency's Company_ID into the checkbox and delete button attributes and into the edit link's
 * query string, so postback handlers can identify the row from the sender alone. Deleting an
 * agency or toggling a checkbox writes the change through fn, then reloads the whole list from
 * fn.selectallagen and rebinds the grid.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class admincp_veiwagenceis : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected Label Label1;
    protected GridView grd_CompanyData;

    Functions fn = new Functions();
    protected void Page_Load(object sender, EventArgs e)
    {
        ((HyperLink)this.Page.Master.FindControl("HL_Add")).NavigateUrl = "AddAgencies.aspx";
        ((HyperLink)this.Page.Master.FindControl("HL_Add")).Attributes.Add("c", "c");
        ((HyperLink)this.Page.Master.FindControl("HL_Add")).Attributes.Add("h", "600");
        ((HyperLink)this.Page.Master.FindControl("HL_Add")).Attributes.Add("w", "970px");
        ((HyperLink)this.Page.Master.FindControl("HL_Add")).Visible = true;

        ((HyperLink)this.Page.Master.FindControl("HL_Refresh")).NavigateUrl = "veiwagenceis.aspx";
        ((HyperLink)this.Page.Master.FindControl("HL_Refresh")).Visible = true;
        ((Image)this.Page.Master.FindControl("img_Reafrsh")).Visible = true; 
        ((Image)this.Page.Master.FindControl("img_Add")).Visible = true;
        Title = "View Agenceis";
        
        // Rows are rebuilt from view state on postback, so the list is loaded only on the first
        // request.
        if (!IsPostBack)
        {
            grd_CompanyData.DataSource = fn.selectallagen();
            grd_CompanyData.DataBind();
        }
    }
    protected void grd_CompanyData_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            ((CheckBox)e.Row.FindControl("chk_E_Active")).Attributes.Add("Company_ID", DataBinder.Eval(e.Row.DataItem, "Company_ID").ToString());
            // Only the exact string "1" checks the box; any other E_Active value, such as "0",
            // leaves it unchecked.
            if (DataBinder.Eval(e.Row.DataItem, "E_Active").ToString() == "1")
            {
                ((CheckBox)e.Row.FindControl("chk_E_Active")).Checked = true;
            }
            else
            {
                ((CheckBox)e.Row.FindControl("chk_E_Active")).Checked = false;
            }
            ((Label)e.Row.FindControl("lbl_Company_name")).Text = HttpUtility.HtmlEncode(DataBinder.Eval(e.Row.DataItem, "Company_name").ToString());
            ((HyperLink)e.Row.FindControl("HL_Edit")).NavigateUrl = "AddAgencies.aspx?id=" + DataBinder.Eval(e.Row.DataItem, "Company_ID").ToString();
            ((ImageButton)e.Row.FindControl("btn_Delete")).Attributes.Add("Comp_ID", DataBinder.Eval(e.Row.DataItem, "Company_ID").ToString());
        }
    }
    protected void btn_Delete_Click(object sender, ImageClickEventArgs e)
    {
        ImageButton btn_Delete = (ImageButton)sender;
        fn.Agenciey_Delete(Convert.ToInt32(btn_Delete.Attributes["Comp_ID"]));       
        grd_CompanyData.DataSource = fn.selectallagen();
        grd_CompanyData.DataBind();
        // After the delete and the rebind, write_agency_xml_file is called once for each of the
        // arguments 1, 2 and 3.
        fn.write_agency_xml_file(1);
        fn.write_agency_xml_file(2);
        fn.write_agency_xml_file(3);
    }
    protected void grd_CompanyData_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        grd_CompanyData.PageIndex = e.NewPageIndex;
        grd_CompanyData.DataSource = fn.selectallagen();
        grd_CompanyData.DataBind();
    }
    protected void chk_E_Active_CheckedChanged(object sender, EventArgs e)
    {
        CheckBox chk_E_Active = (CheckBox)sender;
        // The checkbox state is sent as "1" when checked and "0" otherwise, the same values that
        // row binding compares against E_Active.
        string IsActive = "0";
        if (chk_E_Active.Checked)
        {
            IsActive = "1";
        }
        // Company_ID was stored on the checkbox during row binding and is read back from the
        // sender's attributes on postback.
        fn.Agenciey_UpdateHome(chk_E_Active.Attributes["Company_ID"].ToString(), IsActive);        
        grd_CompanyData.DataSource = fn.selectallagen();
        grd_CompanyData.DataBind();
    }
}
