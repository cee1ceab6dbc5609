/*
 * Browses uploaded images with a category filter, description search, paging and delete. The first
 * load fills the category list, puts an "All categories" entry with value -1 at the top, and binds
 * the grid. Paging, search and delete all re-run sp_Images_SelectAll with the current text and
 * selected category, so the filter holds. Each row's delete button carries the image id and file
 * name. A delete asks the database first and removes the two files only when it does not answer
 * "no".
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;

public partial class admincp_ViewImages : System.Web.UI.Page
{
    Functions fn = new Functions();
    protected void Page_Load(object sender, EventArgs e)
    {
        Title = "View Images";
        ((HyperLink)Page.Master.FindControl("HL_Add")).NavigateUrl = "ImageDepository.aspx";
        ((HyperLink)Page.Master.FindControl("HL_Add")).Attributes.Add("c", "c");
        ((HyperLink)Page.Master.FindControl("HL_Add")).Attributes.Add("h", "400");
        ((HyperLink)Page.Master.FindControl("HL_Add")).Attributes.Add("w", "680px");
        ((HyperLink)Page.Master.FindControl("HL_Refresh")).NavigateUrl = "ViewImages.aspx";
        ((HyperLink)Page.Master.FindControl("HL_Add")).Visible = true;
        ((HyperLink)Page.Master.FindControl("HL_Refresh")).Visible = true;
        ((Image)Page.Master.FindControl("img_Reafrsh")).Visible = true;
        ((Image)Page.Master.FindControl("img_Add")).Visible = true;
        if (!IsPostBack)
        {
            ddl_IG_ID.DataSource = fn.sp_ImageCategory_SelectAll();
            ddl_IG_ID.DataTextField = "IG_Name";
            ddl_IG_ID.DataValueField = "IG_ID";
            ddl_IG_ID.DataBind();
            // The entry is inserted after DataBind so binding does not remove it. Placed first,
            // its -1 value is the default selection on the first load.
            ddl_IG_ID.Items.Insert(0, new ListItem("All categories", "-1"));
            // On the first load the search box is empty, so the grid binds with an empty
            // description and category -1.
            grd_Images.DataSource = fn.sp_Images_SelectAll(txt_IM_Description.Text, Convert.ToInt32(ddl_IG_ID.SelectedValue));
            grd_Images.DataBind();
        }
    }
    protected void grd_Images_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            ((HyperLink)e.Row.FindControl("HL_Browse")).NavigateUrl += DataBinder.Eval(e.Row.DataItem, "IM_File").ToString();
            ((ImageButton)e.Row.FindControl("btn_Delete")).Attributes.Add("IM_ID", DataBinder.Eval(e.Row.DataItem, "IM_ID").ToString());
            ((ImageButton)e.Row.FindControl("btn_Delete")).Attributes.Add("IM_File", DataBinder.Eval(e.Row.DataItem, "IM_File").ToString());
            ((Label)e.Row.FindControl("link1")).Text = "http://www.site.example/uploads/BigThumb/" + DataBinder.Eval(e.Row.DataItem, "IM_File").ToString();
        }
    }
    /// <summary>
    /// Setting PageIndex alone shows nothing new, because the grid has no data on a postback until
    /// it is bound again.
    /// </summary>
    protected void grd_Images_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        grd_Images.PageIndex = e.NewPageIndex;
        grd_Images.DataSource = fn.sp_Images_SelectAll(txt_IM_Description.Text, Convert.ToInt32(ddl_IG_ID.SelectedValue));
        grd_Images.DataBind();
    }
    protected void btn_Delete_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            lbl_Error.Text = "";
            ImageButton img = (ImageButton)sender;
            string result = fn.sp_Images_Delete(img.Attributes["IM_File"].ToString());
            // The answer is lowered before comparing, so "No" or "NO" also blocks the delete.
            if (result.ToLower() == "no")
            {
                lbl_Error.Text = "This image is used, you can not delete it.";
            }
            else
            {
                // The file is removed from both uploads and uploads/BigThumb. File.Delete does
                // nothing when a file is already missing, but a path that cannot be deleted throws
                // and goes to the catch.
                System.IO.File.Delete(Server.MapPath("~/uploads/" + img.Attributes["IM_File"].ToString()));
                System.IO.File.Delete(Server.MapPath("~/uploads/BigThumb/" + img.Attributes["IM_File"].ToString()));
                lbl_Error.Text = "Image has been deleted successfully";
                grd_Images.DataSource = fn.sp_Images_SelectAll(txt_IM_Description.Text, Convert.ToInt32(ddl_IG_ID.SelectedValue));
                grd_Images.DataBind();
            }
        }
        catch (Exception ex)
        {
            // Any exception, from the database call or from removing files, is shown as its
            // message instead of failing the page. In that case the grid is not rebound.
            lbl_Error.Text = ex.Message;
        }
    }
    protected void btn_Search_Click(object sender, EventArgs e)
    {
        grd_Images.DataSource = fn.sp_Images_SelectAll(txt_IM_Description.Text, Convert.ToInt32(ddl_IG_ID.SelectedValue));
        grd_Images.DataBind();
    }
}
