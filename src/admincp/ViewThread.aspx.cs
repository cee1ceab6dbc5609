/*
 * Lists records of one type, given by the type query value, in a paged grd_Events. Each row has
 * edit and view links, a show-in-home checkbox and a delete button. Page_Load sets the master
 * page's Add and Refresh links with the same type and titles the page from fn.GetETypeName. Every
 * handler reloads the grid through fn.Events_SelectAll with "-1", the type and "2", so the type
 * must be present on each request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admincp_ViewThread : System.Web.UI.Page
{
    Functions fn = new Functions();
    /// <summary>
    /// Runs on every request. Request.QueryString["type"].ToString() throws a
    /// NullReferenceException when the type value is missing, and Convert.ToInt32 throws on a
    /// non-numeric one.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        ((HyperLink)this.Page.Master.FindControl("HL_Add")).NavigateUrl = "AddThread.aspx?type=" + Request.QueryString["type"].ToString();
        ((HyperLink)this.Page.Master.FindControl("HL_Add")).Attributes.Add("c", "c");
        ((HyperLink)this.Page.Master.FindControl("HL_Add")).Attributes.Add("h", "600");
        ((HyperLink)this.Page.Master.FindControl("HL_Add")).Attributes.Add("w", "950px");
        ((HyperLink)this.Page.Master.FindControl("HL_Refresh")).NavigateUrl = "ViewThread.aspx?type=" + Request.QueryString["type"].ToString();
        ((HyperLink)this.Page.Master.FindControl("HL_Add")).Visible = true;
        ((HyperLink)this.Page.Master.FindControl("HL_Refresh")).Visible = true;
        ((System.Web.UI.WebControls.Image)this.Page.Master.FindControl("img_Reafrsh")).Visible = true;
        ((System.Web.UI.WebControls.Image)this.Page.Master.FindControl("img_Add")).Visible = true;
        lbl_Title.Text = Title = "View " + fn.GetETypeName(Convert.ToInt32(Request.QueryString["type"]));
        // The grid is bound only on first load; the handlers rebind after their changes.
        if (!IsPostBack)
        {
            grd_Events.DataSource = fn.Events_SelectAll("-1", Request.QueryString["type"].ToString(), "2");
            grd_Events.DataBind();
        }
    }
    protected void grd_Events_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Cell 3 is replaced with E_Date in yyyy/MM/dd form, so single-digit months and days
            // get a leading zero.
            e.Row.Cells[3].Text = Convert.ToDateTime(DataBinder.Eval(e.Row.DataItem, "E_Date")).ToString("yyyy/MM/dd");
            ((HyperLink)e.Row.FindControl("HL_Edit")).NavigateUrl = "AddThread.aspx?id=" + DataBinder.Eval(e.Row.DataItem, "E_ID").ToString() + "&type=" + DataBinder.Eval(e.Row.DataItem, "E_Type").ToString();
            ((HyperLink)e.Row.FindControl("HL_View")).NavigateUrl = "~/ThreadDetails.aspx?id=" + DataBinder.Eval(e.Row.DataItem, "E_ID").ToString() + "&type=" + DataBinder.Eval(e.Row.DataItem, "E_Type").ToString();
            ((CheckBox)e.Row.FindControl("chk_E_ShowInHome")).Attributes.Add("ID", DataBinder.Eval(e.Row.DataItem, "E_ID").ToString());
            // Only the string "1" checks the box; any other value, including 0, unchecks it
            // explicitly.
            if (DataBinder.Eval(e.Row.DataItem, "E_ShowInHome").ToString() == "1")
            {
                ((CheckBox)e.Row.FindControl("chk_E_ShowInHome")).Checked = true;
            }
            else
            {
                ((CheckBox)e.Row.FindControl("chk_E_ShowInHome")).Checked = false;
            }
            ((ImageButton)e.Row.FindControl("btn_Delete")).Attributes.Add("ID", DataBinder.Eval(e.Row.DataItem, "E_ID").ToString());
        }
    }
    protected void grd_Events_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // Setting PageIndex before binding makes DataBind render the requested page.
        grd_Events.PageIndex = e.NewPageIndex;
        grd_Events.DataSource = fn.Events_SelectAll("-1", Request.QueryString["type"].ToString(), "2");
        grd_Events.DataBind();
    }
    protected void ddl_Lang_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The dropdown's value is not passed, so the same list is reloaded.
        grd_Events.DataSource = fn.Events_SelectAll("-1", Request.QueryString["type"].ToString(), "2");
        grd_Events.DataBind();
    }
    protected void chk_E_ShowInHome_CheckedChanged(object sender, EventArgs e)
    {
        CheckBox chk = (CheckBox)sender;
        // Checked writes "1" and unchecked writes "0", and the grid is then reloaded so each row
        // reflects the stored value.
        string show = "0";
        if (chk.Checked)
        {
            show = "1";
        }
        fn.Events_UpdateShowinHome(chk.Attributes["ID"].ToString(), show);
        grd_Events.DataSource = fn.Events_SelectAll("-1", Request.QueryString["type"].ToString(), "2");
        grd_Events.DataBind();
    }
    protected void btn_Delete_Click(object sender, ImageClickEventArgs e)
    {
        lbl_Error.Text = "";
        ImageButton btn = (ImageButton)sender;
        // The record id comes from the ID attribute set in RowDataBound.
        fn.Delete_Events(btn.Attributes["ID"].ToString());
        grd_Events.DataSource = fn.Events_SelectAll("-1", Request.QueryString["type"].ToString(), "2");
        grd_Events.DataBind();
        lbl_Error.Text = "Record deleted successfully";
    }
}
