/*
 * Shows the images of one gallery, chosen by the id query value, in a paged grd_Gallery with a
 * delete button on each row. Page_Load sets up the master page's Add and Refresh links with the
 * same id, shows the gallery's GT_EName as a heading and binds the grid. Without an id it
 * redirects to GallaryType.aspx. Paging and deletion reload the list with the same id.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admincp_Gallery : System.Web.UI.Page
{
    Functions fn = new Functions();
    protected void Page_Load(object sender, EventArgs e)
    {
        Title = "Gallery Images";
        // The master links and the grid are set only on the first request, and later postbacks
        // rely on their saved state.
        if (!IsPostBack)
        {
            ((HyperLink)this.Page.Master.FindControl("HL_Add")).NavigateUrl = "AddGallery.aspx?id=" + Request.QueryString["id"];
            ((HyperLink)this.Page.Master.FindControl("HL_Add")).Attributes.Add("c", "c");
            ((HyperLink)this.Page.Master.FindControl("HL_Add")).Attributes.Add("h", "600");
            ((HyperLink)this.Page.Master.FindControl("HL_Add")).Attributes.Add("w", "970px"); 
            ((HyperLink)this.Page.Master.FindControl("HL_Add")).Visible = true;
            ((HyperLink)this.Page.Master.FindControl("HL_Refresh")).NavigateUrl = "Gallery.aspx?id=" + Request.QueryString["id"];
            ((HyperLink)this.Page.Master.FindControl("HL_Refresh")).Visible = true;
            ((System.Web.UI.WebControls.Image)this.Page.Master.FindControl("img_Reafrsh")).Visible = true;
            ((System.Web.UI.WebControls.Image)this.Page.Master.FindControl("img_Add")).Visible = true;
            if (Request.QueryString["id"] != null)
            {
                // Convert.ToInt64 throws on a non-numeric id, so only a missing id is redirected.
                DataRow dr = fn.sp_GallaryType_SelectOne(Convert.ToInt64(Request.QueryString["id"]));
                lbl_GallaryName.Text = dr["GT_EName"].ToString();
                grd_Gallery.DataSource = fn.sp_Gallery_SelectAll(Convert.ToInt64(Request.QueryString["id"]));
                grd_Gallery.DataBind();
            }
            else
            {
                Response.Redirect("GallaryType.aspx");
            }
        }
    }
    protected void grd_Gallery_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Each data row's delete button carries its G_ID, so the click handler knows which image
        // to remove.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            ((ImageButton)e.Row.FindControl("btn_Delete")).Attributes.Add("G_ID", DataBinder.Eval(e.Row.DataItem, "G_ID").ToString());
        }
    }
    protected void grd_Gallery_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // The new page index is set before rebinding so that DataBind shows the requested page.
        grd_Gallery.PageIndex = e.NewPageIndex;
        grd_Gallery.DataSource = fn.sp_Gallery_SelectAll(Convert.ToInt64(Request.QueryString["id"]));
        grd_Gallery.DataBind();
    }
    protected void btn_Delete_Click(object sender, ImageClickEventArgs e)
    {
        lbl_Error.Text = "";
        ImageButton btn = (ImageButton)sender;
        // The G_ID attribute set in RowDataBound identifies the image, and the grid is reloaded
        // for the same gallery id afterwards.
        fn.sp_Gallery_Delete(btn.Attributes["G_ID"].ToString());
        grd_Gallery.DataSource = fn.sp_Gallery_SelectAll(Convert.ToInt64(Request.QueryString["id"]));
        grd_Gallery.DataBind();
        lbl_Error.Text = "Image Deleted successfully.";
    }
}
