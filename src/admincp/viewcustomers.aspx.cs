/*
 * Lists clients in a paged grid with edit links and delete buttons, and sets up the master page's
 * add and refresh links on every request. RowDataBound HTML-encodes each client name into its
 * label, points the edit link at Addcustomers.aspx with the id, and stores the id on the delete
 * button. A delete removes the client, rebinds from select_all_customer, then calls
 * write_customers_xml_file.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admincp_viewcustomers : System.Web.UI.Page
{
    Functions fn = new Functions();
    protected void Page_Load(object sender, EventArgs e)
    {
        ((HyperLink)Page.Master.FindControl("HL_Add")).NavigateUrl = "Addcustomers.aspx";
        ((HyperLink)Page.Master.FindControl("HL_Add")).Attributes.Add("c", "c");
        ((HyperLink)Page.Master.FindControl("HL_Add")).Attributes.Add("h", "600");
        ((HyperLink)Page.Master.FindControl("HL_Add")).Attributes.Add("w", "970px");
        ((HyperLink)Page.Master.FindControl("HL_Add")).Visible = true;

        ((HyperLink)Page.Master.FindControl("HL_Refresh")).NavigateUrl = "viewcustomers.aspx";
        ((HyperLink)Page.Master.FindControl("HL_Refresh")).Visible = true;
        ((Image)Page.Master.FindControl("img_Reafrsh")).Visible = true;
        ((Image)Page.Master.FindControl("img_Add")).Visible = true;
        Title = "View Clients";
        if (!IsPostBack)
        {
            grd_customerData.DataSource = fn.select_all_customer();
            grd_customerData.DataBind();
        }
    }
    protected void grd_customerData_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            ((Label)e.Row.FindControl("lbl_customer_name")).Text = HttpUtility.HtmlEncode(DataBinder.Eval(e.Row.DataItem, "customer_name").ToString());
            ((HyperLink)e.Row.FindControl("HL_Edit")).NavigateUrl = "Addcustomers.aspx?id=" + DataBinder.Eval(e.Row.DataItem, "customer_ID").ToString();
            ((ImageButton)e.Row.FindControl("btn_Delete")).Attributes.Add("Customer_ID", DataBinder.Eval(e.Row.DataItem, "customer_ID").ToString());
        }
    }
    protected void btn_Delete_Click(object sender, ImageClickEventArgs e)
    {
        ImageButton img = (ImageButton)sender;
        // If the attribute is missing, Convert.ToInt32 of a null string returns 0, so
        // Customer_Delete receives 0.
        fn.Customer_Delete(Convert.ToInt32(img.Attributes["Customer_ID"]));
        grd_customerData.DataSource = fn.select_all_customer();
        grd_customerData.DataBind();
        // This runs after the delete and the rebind. If the delete throws, the file is not
        // rewritten.
        fn.write_customers_xml_file();
    }
    protected void grd_customerData_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // The new page index only takes effect once the grid is bound again from a fresh query.
        grd_customerData.PageIndex = e.NewPageIndex;
        grd_customerData.DataSource = fn.select_all_customer();
        grd_customerData.DataBind();
    }
}
