/*
 * Lists blog comments filtered by the active-state drop-down, with paging, a delete button and an
 * active checkbox on each row. Each handler rebinds through sp_Comments_SelectAll(-1, selected
 * value), so the filter survives every action. RowDataBound formats the date, builds the read
 * link, and stores the comment id as an ID attribute on both the checkbox and the delete button.
 * The checkbox and delete handlers read that id back to change the active flag or delete the
 * comment.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admincp_ViewReplys : System.Web.UI.Page
{
    Functions fn = new Functions();
    protected void Page_Load(object sender, EventArgs e)
    {
        Title = "View Blog Replies";
        ((HyperLink)Page.Master.FindControl("HL_Refresh")).NavigateUrl = "ViewReplys.aspx";
        ((HyperLink)Page.Master.FindControl("HL_Refresh")).Visible = true;
        ((Image)Page.Master.FindControl("img_Reafrsh")).Visible = true;
        if (!IsPostBack)
        {
            // Every call on this page passes -1 as the first argument. Only the second argument
            // follows the drop-down.
            grd_Comments.DataSource = fn.sp_Comments_SelectAll(-1, Convert.ToInt32(ddl_C_Active.SelectedValue));
            grd_Comments.DataBind();
        }
    }
    protected void ddl_C_Active_SelectedIndexChanged(object sender, EventArgs e)
    {
        grd_Comments.DataSource = fn.sp_Comments_SelectAll(-1, Convert.ToInt32(ddl_C_Active.SelectedValue));
        grd_Comments.DataBind();
    }
    protected void grd_Comments_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Cell 3's text is replaced by the date in yyyy/MM/dd form. A null C_Date makes
            // Convert.ToDateTime throw.
            e.Row.Cells[3].Text = Convert.ToDateTime(DataBinder.Eval(e.Row.DataItem, "C_Date")).ToString("yyyy/MM/dd");
            ((HyperLink)e.Row.FindControl("HL_View")).NavigateUrl = "ReadReply.aspx?id=" + DataBinder.Eval(e.Row.DataItem, "C_ID").ToString();
            ((CheckBox)e.Row.FindControl("chk_C_Active")).Attributes.Add("ID", DataBinder.Eval(e.Row.DataItem, "C_ID").ToString());
            // The active flag is compared as the string "1". Any other value, null included,
            // leaves the box unchecked.
            if (DataBinder.Eval(e.Row.DataItem, "C_Active").ToString() == "1")
            {
                ((CheckBox)e.Row.FindControl("chk_C_Active")).Checked = true;
            }
            else
            {
                ((CheckBox)e.Row.FindControl("chk_C_Active")).Checked = false;
            }
            ((ImageButton)e.Row.FindControl("btn_Delete")).Attributes.Add("ID", DataBinder.Eval(e.Row.DataItem, "C_ID").ToString());
        }
    }
    protected void grd_Comments_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        grd_Comments.PageIndex = e.NewPageIndex;
        grd_Comments.DataSource = fn.sp_Comments_SelectAll(-1, Convert.ToInt32(ddl_C_Active.SelectedValue));
        grd_Comments.DataBind();
    }
    protected void btn_Delete_Click(object sender, ImageClickEventArgs e)
    {
        lbl_Error.Text = "";
        ImageButton img = (ImageButton)sender;
        fn.Delete_Comment(img.Attributes["ID"].ToString());
        grd_Comments.DataSource = fn.sp_Comments_SelectAll(-1, Convert.ToInt32(ddl_C_Active.SelectedValue));
        grd_Comments.DataBind();
        lbl_Error.Text = "Record deleted successfully";
    }
    protected void chk_C_Active_CheckedChanged(object sender, EventArgs e)
    {
        CheckBox chk = (CheckBox)sender;
        string active = "0";
        // Checked maps to "1" and unchecked to "0", which matches the "1" test in RowDataBound.
        if (chk.Checked)
        {
            active = "1";
        }
        fn.Comment_UpdateShowinHome(chk.Attributes["ID"].ToString(), active);
        // Rebinding after the change drops the row from view when it no longer matches the
        // selected active filter.
        grd_Comments.DataSource = fn.sp_Comments_SelectAll(-1, Convert.ToInt32(ddl_C_Active.SelectedValue));
        grd_Comments.DataBind();
    }
}
