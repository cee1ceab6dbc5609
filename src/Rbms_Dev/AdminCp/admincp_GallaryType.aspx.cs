/*
 * Lists gallery types in a paged grid and lets an admin delete a type, rename it inline or cancel
 * an edit, and it turns on the master page's Add and Refresh links and images. During data
 * binding, each row's buttons get the row's GT_ID and row index as attributes, and the click
 * handlers read them back from the sending button on postback. Every handler that changes paging,
 * edit state or data re-fetches the full list from fn.sp_GallaryType_SelectAll and rebinds, so the
 * grid shows current rows after each action.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class admincp_GallaryType : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected Label Label1;
    protected Label lbl_Error;
    protected GridView grd_GallaryType;

    /// <summary>
    /// Data helper that every query and change on this page goes through.
    /// </summary>
    Functions fn = new Functions();

    protected void Page_Load(object sender, EventArgs e)
    {
        Title = "Photo Gallery";
        ((HyperLink)this.Page.Master.FindControl("HL_Add")).NavigateUrl = "AddGalaryType.aspx";
        ((HyperLink)this.Page.Master.FindControl("HL_Add")).Attributes.Add("c", "c");
        ((HyperLink)this.Page.Master.FindControl("HL_Add")).Attributes.Add("h", "600");
        ((HyperLink)this.Page.Master.FindControl("HL_Add")).Attributes.Add("w", "950px");
        ((HyperLink)this.Page.Master.FindControl("HL_Add")).Visible = true;

        ((HyperLink)this.Page.Master.FindControl("HL_Refresh")).NavigateUrl = "GallaryType.aspx";
        ((HyperLink)this.Page.Master.FindControl("HL_Refresh")).Visible = true;
        ((Image)this.Page.Master.FindControl("img_Reafrsh")).Visible = true;
        ((Image)this.Page.Master.FindControl("img_Add")).Visible = true;
        
       
        // On postback the grid rebuilds its rows from view state, so the list is fetched only on
        // the first request; the handlers below rebind when something changes.
        if (!IsPostBack)
        {
            grd_GallaryType.DataSource = fn.sp_GallaryType_SelectAll();
            grd_GallaryType.DataBind();
        }
    }
    protected void grd_GallaryType_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // The new page index must be set before rebinding so that the grid renders that page of
        // the freshly fetched list.
        grd_GallaryType.PageIndex = e.NewPageIndex;
        grd_GallaryType.DataSource = fn.sp_GallaryType_SelectAll();
        grd_GallaryType.DataBind();
    }
    protected void btn_Delete_Click(object sender, ImageClickEventArgs e)
    {
        lbl_Error.Text = "";
        ImageButton btn_Delete = (ImageButton)sender;
        // GT_ID was attached to this button in grd_GallaryType_RowDataBound and is passed on here
        // as a string.
        fn.sp_GallaryType_Delete(btn_Delete.Attributes["GT_ID"].ToString());
        grd_GallaryType.DataSource = fn.sp_GallaryType_SelectAll();
        grd_GallaryType.DataBind();
        lbl_Error.Text = "Photo Gallery deleted successfully";
    }
    protected void btn_Edit_Click(object sender, ImageClickEventArgs e)
    {
        lbl_Error.Text = "";
        ImageButton btn_Edit = (ImageButton)sender;
        // The "index" attribute is the row's position on the current grid page, so "2" means the
        // third visible row; setting EditIndex before DataBind makes that row render in edit mode.
        grd_GallaryType.EditIndex = Convert.ToInt32(btn_Edit.Attributes["index"]);
        grd_GallaryType.DataSource = fn.sp_GallaryType_SelectAll();
        grd_GallaryType.DataBind();
        ((ImageButton)grd_GallaryType.Rows[Convert.ToInt32(btn_Edit.Attributes["index"])].FindControl("btn_Update")).Visible = true;
        ((ImageButton)grd_GallaryType.Rows[Convert.ToInt32(btn_Edit.Attributes["index"])].FindControl("btn_Cancel")).Visible = true;
    }
    protected void btn_Update_Click(object sender, ImageClickEventArgs e)
    {
        lbl_Error.Text = "";
        ImageButton btn_Update = (ImageButton)sender;
        // The key comes from the grid's DataKeys at the row position, not from the GT_ID attribute
        // on the button.
        string ID = grd_GallaryType.DataKeys[Convert.ToInt32(btn_Update.Attributes["index"])].Value.ToString();
        GridViewRow row = grd_GallaryType.Rows[Convert.ToInt32(btn_Update.Attributes["index"])];
        string type_name = ((TextBox)row.Cells[2].Controls[0]).Text;
        // An empty name returns here and leaves the row in edit mode, so the user can correct it.
        if (type_name == "")
        {
            lbl_Error.Text = "Please enter Gallery name.";
            return;
        }
        fn.sp_GallaryType_Update(Convert.ToInt64(ID), type_name);
        // -1 leaves edit mode; it is set before rebinding so that every row renders read-only
        // again.
        grd_GallaryType.EditIndex = -1;
        grd_GallaryType.DataSource = fn.sp_GallaryType_SelectAll();
        grd_GallaryType.DataBind();
        lbl_Error.Text = "The record has been updated successfully";
    }
    protected void btn_Cancel_Click(object sender, ImageClickEventArgs e)
    {
        grd_GallaryType.EditIndex = -1;
        grd_GallaryType.DataSource = fn.sp_GallaryType_SelectAll();
        grd_GallaryType.DataBind();
    }
    protected void grd_GallaryType_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Header, footer and pager rows have no data item, so only data rows get the attributes.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            ((ImageButton)e.Row.FindControl("btn_Delete")).Attributes.Add("GT_ID", DataBinder.Eval(e.Row.DataItem, "GT_ID").ToString());
            ((ImageButton)e.Row.FindControl("btn_Update")).Attributes.Add("GT_ID", DataBinder.Eval(e.Row.DataItem, "GT_ID").ToString());
            ((ImageButton)e.Row.FindControl("btn_Edit")).Attributes.Add("GT_ID", DataBinder.Eval(e.Row.DataItem, "GT_ID").ToString());
            ((ImageButton)e.Row.FindControl("btn_Update")).Attributes.Add("index", e.Row.RowIndex.ToString());
            ((ImageButton)e.Row.FindControl("btn_Edit")).Attributes.Add("index", e.Row.RowIndex.ToString());
        }
    }
}
