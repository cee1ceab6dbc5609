/*
 * Manages a video list. Page_Load binds fn.sp_Vidio_SelectAll into a paged grd_Vidio.
 * btn_Add_Click rewrites the pasted embed text in txt_V_Link and stores it with its title, and row
 * deletion uses the grid's data key. Errors from loading and adding are caught and their message
 * is shown in lbl_Error instead of failing the page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admincp_video : System.Web.UI.Page
{
    Functions fn = new Functions();
    protected void Page_Load(object sender, EventArgs e)
    {
        ((HyperLink)this.Page.Master.FindControl("HL_Refresh")).NavigateUrl = "video.aspx";
        ((HyperLink)this.Page.Master.FindControl("HL_Refresh")).Visible = true;
        ((System.Web.UI.WebControls.Image)this.Page.Master.FindControl("img_Reafrsh")).Visible = true;
        Title = "Video Album";
        try
        {
            if (!IsPostBack)
            {
                grd_Vidio.DataSource = fn.sp_Vidio_SelectAll();
                grd_Vidio.DataBind();
            }
        }
        catch (Exception ex)
        {
            lbl_Error.Text = ex.Message;
        }
    }
    protected void btn_Add_Click(object sender, EventArgs e)
    {
        try
        {
            string link = txt_V_Link.Text;
            string constant;
            // The test ignores case because the link is lowercased first.
            if (link.ToLower().Contains("color"))
            {
                // Each step takes the characters at a fixed offset, and Replace swaps every
                // occurrence of that text in the link, not just the one at the offset.
                constant = link.Substring(15, 3);
                link = link.Replace(constant, "640");
                constant = link.Substring(28, 3);
                link = link.Replace(constant, "385");
                // The replacements keep the length unchanged, so a link shorter than 154
                // characters in this branch makes Substring throw ArgumentOutOfRangeException. The
                // catch then shows the message, and nothing is added.
                constant = link.Substring(126, 8);
                link = link.Replace(constant, "0x3a2c21");
                constant = link.Substring(146, 8);
                link = link.Replace(constant, "0x3a2c21");
            }
            else
            {
                constant = link.Substring(15, 3);
                link = link.Replace(constant, "640");
                constant = link.Substring(28, 3);
                link = link.Replace(constant, "385");
                constant = link.Substring(126, 8);
                // Instead of using a second offset, this branch appends the color parameters after
                // every "fs=1"; a link without that text is left unchanged by this step.
                link = link.Replace("fs=1", "fs=1?color1=0x3a2c21&amp;color2=0x3a2c21");
            }
            lbl_Error.Text = "";
            fn.sp_Vidio_Add(link, txt_V_Title.Text);
            // The inputs are cleared only after the store call succeeds, so on an exception they
            // keep their text.
            txt_V_Link.Text = txt_V_Title.Text = "";
            lbl_Error.Text = "video has been added successfully";
            grd_Vidio.DataSource = fn.sp_Vidio_SelectAll();
            grd_Vidio.DataBind();
        }
        catch (Exception ex)
        {
            lbl_Error.Text = ex.Message;
        }
    }
    protected void grd_Vidio_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        grd_Vidio.PageIndex = e.NewPageIndex;
        grd_Vidio.DataSource = fn.sp_Vidio_SelectAll();
        grd_Vidio.DataBind();
    }
    protected void grd_Vidio_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        lbl_Error.Text = "";
        fn.sp_Vidio_Delete(grd_Vidio.DataKeys[e.RowIndex].Value.ToString());
        grd_Vidio.DataSource = fn.sp_Vidio_SelectAll();
        grd_Vidio.DataBind();
    }
    protected void grd_Vidio_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            ((ImageButton)e.Row.FindControl("btn_Delete")).OnClientClick = "return window.confirm('Do you want delete this record?');";
        }
    }
}
