/*
 * Lists records from fn.selectallagen in grd_ImageCategory and handles in-grid edit, cancel,
 * update and delete through image buttons in each row. RowDataBound stamps each button with the
 * row's Company_ID as IG_ID and, for Edit and Update, with the row index. The click handlers read
 * those attributes back from the sender. Each handler rebinds the grid from fn.selectallagen after
 * changing EditIndex or data, because the grid is otherwise filled only on first load.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admincp_Default2 : System.Web.UI.Page
{
    Functions fn = new Functions();
    protected void Page_Load(object sender, EventArgs e)
    {
        Title = "Image Categories";
        ((HyperLink)this.Page.Master.FindControl("HL_Refresh")).NavigateUrl = "Default2.aspx";
        ((HyperLink)this.Page.Master.FindControl("HL_Refresh")).Visible = true;
        ((System.Web.UI.WebControls.Image)this.Page.Master.FindControl("img_Reafrsh")).Visible = true;
        // Binding only on the first request lets the grid's saved state carry the rows across
        // postbacks; the handlers rebind themselves.
        if (!IsPostBack)
        {
            grd_ImageCategory.DataSource = fn.selectallagen();
            grd_ImageCategory.DataBind();
        }
    }
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        // Only rebinds, so the grid reloads from the data source with its current EditIndex.
        grd_ImageCategory.DataSource = fn.selectallagen();
        grd_ImageCategory.DataBind();
    }
    protected void grd_ImageCategory_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            ((ImageButton)e.Row.FindControl("btn_Delete")).Attributes.Add("IG_ID", DataBinder.Eval(e.Row.DataItem, "Company_ID").ToString());
            ((ImageButton)e.Row.FindControl("btn_Update")).Attributes.Add("IG_ID", DataBinder.Eval(e.Row.DataItem, "Company_ID").ToString());
            ((ImageButton)e.Row.FindControl("btn_Edit")).Attributes.Add("IG_ID", DataBinder.Eval(e.Row.DataItem, "Company_ID").ToString());
            ((ImageButton)e.Row.FindControl("btn_Update")).Attributes.Add("index", e.Row.RowIndex.ToString());
            ((ImageButton)e.Row.FindControl("btn_Edit")).Attributes.Add("index", e.Row.RowIndex.ToString());
        }
    }
    protected void btn_Edit_Click(object sender, ImageClickEventArgs e)
    {
        ImageButton btn = (ImageButton)sender;
        // The index is the row's position within the rendered grid; for example, the third row
        // gives 2.
        grd_ImageCategory.EditIndex = Convert.ToInt32(btn.Attributes["index"]);
        grd_ImageCategory.DataSource = fn.selectallagen();
        // Update and Cancel are looked up only after DataBind, because binding rebuilds the rows
        // and would discard any visibility set earlier.
        grd_ImageCategory.DataBind();
        ((ImageButton)grd_ImageCategory.Rows[Convert.ToInt32(btn.Attributes["index"])].FindControl("btn_Update")).Visible = true;
        ((ImageButton)grd_ImageCategory.Rows[Convert.ToInt32(btn.Attributes["index"])].FindControl("btn_Cancel")).Visible = true;
    }
    protected void btn_Delete_Click(object sender, ImageClickEventArgs e)
    {
        lbl_Error.Text = "";
        ImageButton btn = (ImageButton)sender;
        // Convert.ToInt32 throws a FormatException if the IG_ID attribute is not numeric.
        fn.Agenciey_Delete(Convert.ToInt32(btn.Attributes["IG_ID"]));
        grd_ImageCategory.DataSource = fn.selectallagen();
        grd_ImageCategory.DataBind();
        lbl_Error.Text = "Category has been deleted successfully";
    }
    protected void btn_Cancel_Click(object sender, ImageClickEventArgs e)
    {
        grd_ImageCategory.EditIndex = -1;
        grd_ImageCategory.DataSource = fn.selectallagen();
        grd_ImageCategory.DataBind();
    }
    protected void btn_Update_Click(object sender, ImageClickEventArgs e)
    {
        lbl_Error.Text = "";
        ImageButton btn = (ImageButton)sender;
        // The first control of each edited column is taken as a TextBox, which holds only while
        // that row is the grid's edit row; cells 1 to 3 are read.
        TextBox txt_CName = (TextBox)(grd_ImageCategory.Rows[Convert.ToInt32(btn.Attributes["index"])].Cells[1].Controls[0]);
        TextBox txt_Mostnde = (TextBox)(grd_ImageCategory.Rows[Convert.ToInt32(btn.Attributes["index"])].Cells[2].Controls[0]);
        TextBox txt_Displayorder = (TextBox)(grd_ImageCategory.Rows[Convert.ToInt32(btn.Attributes["index"])].Cells[3].Controls[0]);
        string CName = txt_CName.Text.Trim();
        string CMoudeh = txt_Mostnde.Text.Trim();
        string CDisplayorder = txt_Displayorder.Text.Trim();
        // A name made only of spaces counts as empty after Trim, so the row stays in edit mode and
        // an error message is shown.
        if (CName != "")
        {
            grd_ImageCategory.EditIndex = -1;
            grd_ImageCategory.DataSource = fn.selectallagen();
            grd_ImageCategory.DataBind();
            lbl_Error.Text = "Category name has been updated successfully";
        }
        else
        {
            lbl_Error.Text = "Please fill Category name";
        }
    }
}
