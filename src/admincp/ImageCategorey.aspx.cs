/*
 * Manages image categories in a grid with add, inline rename and delete.
 * grd_ImageCategory_RowDataBound writes each row's category id and row index onto its buttons as
 * custom attributes, and the click handlers read them back. Editing sets EditIndex to the row's
 * index and rebinds, then shows that row's update and cancel buttons. Update reads the new name
 * from the edited row, and cancel resets EditIndex to -1. Each change re-queries
 * sp_ImageCategory_SelectAll and rebinds so the grid matches the stored data.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admincp_ImageCategorey : System.Web.UI.Page
{
    Functions fn = new Functions();
    protected void Page_Load(object sender, EventArgs e)
    {
        Title = "Image Categories";
        ((HyperLink)Page.Master.FindControl("HL_Refresh")).NavigateUrl = "ImageCategorey.aspx";
        ((HyperLink)Page.Master.FindControl("HL_Refresh")).Visible = true;
        ((Image)Page.Master.FindControl("img_Reafrsh")).Visible = true;
        if (!IsPostBack)
        {
            grd_ImageCategory.DataSource = fn.sp_ImageCategory_SelectAll();
            grd_ImageCategory.DataBind();
        }
    }
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        lbl_Error.Text = "";
        // Saves the text box value together with the signed-in user's name, then clears the box so
        // the next add starts empty.
        fn.sp_ImageCategory_Add(txt_IG_Name.Text, User.Identity.Name);
        txt_IG_Name.Text = "";
        lbl_Error.Text = "Category has been added successfully";
        grd_ImageCategory.DataSource = fn.sp_ImageCategory_SelectAll();
        grd_ImageCategory.DataBind();
    }
    protected void grd_ImageCategory_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            ((ImageButton)e.Row.FindControl("btn_Update")).Attributes.Add("IG_ID", DataBinder.Eval(e.Row.DataItem, "IG_ID").ToString());
            ((ImageButton)e.Row.FindControl("btn_Update")).Attributes.Add("index", e.Row.RowIndex.ToString());
            ((ImageButton)e.Row.FindControl("btn_Delete")).Attributes.Add("IG_ID", DataBinder.Eval(e.Row.DataItem, "IG_ID").ToString());
            ((ImageButton)e.Row.FindControl("btn_Edit")).Attributes.Add("index", e.Row.RowIndex.ToString());
        }
    }
    protected void btn_Edit_Click(object sender, ImageClickEventArgs e)
    {
        ImageButton img = (ImageButton)sender;
        // The index attribute was taken from RowIndex in RowDataBound, so it is the row's position
        // on the current grid page. Rebinding with EditIndex set renders that row in edit mode.
        grd_ImageCategory.EditIndex = Convert.ToInt32(img.Attributes["index"]);
        grd_ImageCategory.DataSource = fn.sp_ImageCategory_SelectAll();
        grd_ImageCategory.DataBind();
        ((ImageButton)grd_ImageCategory.Rows[grd_ImageCategory.EditIndex].FindControl("btn_Update")).Visible = true;
        ((ImageButton)grd_ImageCategory.Rows[grd_ImageCategory.EditIndex].FindControl("btn_Cancel")).Visible = true;
    }
    protected void btn_Delete_Click(object sender, ImageClickEventArgs e)
    {
        lbl_Error.Text = "";
        ImageButton img = (ImageButton)sender;
        string result = fn.sp_ImageCategory_Delete(Convert.ToInt32(img.Attributes["IG_ID"]));
        // The delete procedure answers "no" when images still use the category. In that case the
        // grid is left as it is and only the warning is shown.
        if (result == "no")
        {
            lbl_Error.Text = "Warning: this category used by Images, You can not delete it.";
            return;
        }
        grd_ImageCategory.DataSource = fn.sp_ImageCategory_SelectAll();
        grd_ImageCategory.DataBind();
        lbl_Error.Text = "Category has been deleted successfully";
    }
    protected void btn_Cancel_Click(object sender, ImageClickEventArgs e)
    {
        // An EditIndex of -1 leaves no row in edit mode.
        grd_ImageCategory.EditIndex = -1;
        grd_ImageCategory.DataSource = fn.sp_ImageCategory_SelectAll();
        grd_ImageCategory.DataBind();
    }
    protected void btn_Update_Click(object sender, ImageClickEventArgs e)
    {
        lbl_Error.Text = "";
        ImageButton img = (ImageButton)sender;
        // The edited name is the first control in the second cell of the edited row, which edit
        // mode renders as a TextBox. For example, index "2" reads Rows[2].Cells[1].Controls[0]. A
        // different column layout would break this cast.
        string name = ((TextBox)grd_ImageCategory.Rows[Convert.ToInt32(img.Attributes["index"])].Cells[1].Controls[0]).Text.Trim();
        // Input made only of spaces trims to empty and is rejected, and the row stays in edit
        // mode.
        if (name != "")
        {
            // The category id comes from the update button's own IG_ID attribute. The row index
            // only locates the text box.
            fn.sp_ImageCategory_Update(Convert.ToInt32(img.Attributes["IG_ID"]), name, User.Identity.Name);
            grd_ImageCategory.EditIndex = -1;
            grd_ImageCategory.DataSource = fn.sp_ImageCategory_SelectAll();
            grd_ImageCategory.DataBind();
            lbl_Error.Text = "Category name has been updated successfully";
        }
        else
        {
            lbl_Error.Text = "Please fill Category name";
        }
    }
}
