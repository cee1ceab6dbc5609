/*
 * Lists contact messages from fn.SP_ContactUs_SelectAll("1") in a paged grid. Each row shows the
 * sender's name and the CU_Email value, a Read link to MessageDetail.aspx and a delete button.
 * Deletion takes the row's key from the grid's DataKeys, removes that record and then rebinds the
 * same list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admincp_ViewContactus : System.Web.UI.Page
{
    Functions fn = new Functions();
    protected void Page_Load(object sender, EventArgs e)
    {
        ((HyperLink)this.Page.Master.FindControl("HL_Refresh")).NavigateUrl = "ViewContactus.aspx?type=1";
        ((HyperLink)this.Page.Master.FindControl("HL_Refresh")).Visible = true;
        ((System.Web.UI.WebControls.Image)this.Page.Master.FindControl("img_Reafrsh")).Visible = true;
        lbl_Title.Text = Title = "Contact Messages";
        if (!IsPostBack)
        {
            // EmptyDataText makes the grid show "No data" when the list has no rows.
            grd_ContactUs.EmptyDataText = "No data";
            grd_ContactUs.DataSource = fn.SP_ContactUs_SelectAll("1");
            grd_ContactUs.DataBind();
        }
    }

    protected void grd_ContactUs_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        grd_ContactUs.PageIndex = e.NewPageIndex;
        grd_ContactUs.DataSource = fn.SP_ContactUs_SelectAll("1");
        grd_ContactUs.DataBind();
    }
    protected void grd_ContactUs_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        lblMsg.Text = "";
        // e.RowIndex is the row's position on the current page, and DataKeys maps it to that row's
        // stored key.
        fn.SP_ContactUs_Delete(Convert.ToInt32(grd_ContactUs.DataKeys[e.RowIndex].Value));
        grd_ContactUs.DataSource = fn.SP_ContactUs_SelectAll("1");
        grd_ContactUs.DataBind();
        lblMsg.Text = "The record has been deleted successfully";
    }
    protected void grd_ContactUs_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            ((ImageButton)e.Row.FindControl("btn_Delete")).OnClientClick = "return confirm('Are you sure you want delete this record?');";
            ((Label)e.Row.FindControl("lbl_CU_FullName")).Text = "Name: " + HttpUtility.HtmlEncode(DataBinder.Eval(e.Row.DataItem, "CU_FullName").ToString());
            ((Label)e.Row.FindControl("lbl_CU_Email")).Text = "Number: " + HttpUtility.HtmlEncode(DataBinder.Eval(e.Row.DataItem, "CU_Email").ToString());

            HtmlAnchor aread = (HtmlAnchor)e.Row.FindControl("A_Read");
            aread.InnerText = "Read";
            aread.HRef = "MessageDetail.aspx?id=" + DataBinder.Eval(e.Row.DataItem, "CU_ID").ToString();

        }
    }
}
