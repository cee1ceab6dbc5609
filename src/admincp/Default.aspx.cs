/*
 * Admin dashboard that shows the master page's refresh link on every request. On the first request
 * only, it fills six labels with totals, each from its own Functions call.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admincp_Default : System.Web.UI.Page
{
    Functions fn = new Functions();
    protected void Page_Load(object sender, EventArgs e)
    {
        Title = "Admin Control Panel";
        ((HyperLink)Page.Master.FindControl("HL_Refresh")).NavigateUrl = "Default.aspx";
        ((HyperLink)Page.Master.FindControl("HL_Refresh")).Visible = true;
        ((Image)Page.Master.FindControl("img_Reafrsh")).Visible = true;
        if (!IsPostBack)
        {
            // The counts are read only on the first load. Postbacks keep the earlier values
            // through the labels' view state.
            lbl_ImageGallery.Text = fn.Total_PhotoGallery().ToString();
            lbl_Images.Text = fn.Total_Images().ToString();
            lbl_News.Text = fn.Total_News().ToString();
            lbl_Videos.Text = fn.Total_Vidio().ToString();
            Agencies.Text = fn.Total_Agencies().ToString();
            lbl_Ads.Text = fn.Total_Ads().ToString();
        }
    }
}
