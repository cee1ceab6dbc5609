/*
 * Lists ads in a grid for the admin panel and lets each row's delete button remove one ad.
 * Page_Load sets up the master page's refresh and add links on every request, but it fills the
 * grid only on the first load. Ads_RowDataBound stores each row's id on that row's delete button.
 * btn_Delete_Click reads the id back, deletes the ad and rebinds the grid from a fresh getAds("")
 * query.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admincp_Ads : System.Web.UI.Page
{
    Functions fun = new Functions();
    protected void Page_Load(object sender, EventArgs e)
    {
        Title = "List Ads";
        ((HyperLink)Page.Master.FindControl("HL_Refresh")).NavigateUrl = "Ads.aspx";
        ((HyperLink)Page.Master.FindControl("HL_Refresh")).Visible = true;
        ((Image)Page.Master.FindControl("img_Reafrsh")).Visible = true;
        ((Image)Page.Master.FindControl("img_Add")).Visible = true;
        ((HyperLink)Page.Master.FindControl("HL_Add")).NavigateUrl = "InsertAds.aspx";
        ((HyperLink)Page.Master.FindControl("HL_Add")).Attributes.Add("c", "c");
        ((HyperLink)Page.Master.FindControl("HL_Add")).Attributes.Add("h", "600px");
        ((HyperLink)Page.Master.FindControl("HL_Add")).Attributes.Add("w", "900px");
        ((HyperLink)Page.Master.FindControl("HL_Add")).Visible = true;
        if (!IsPostBack)
        {
            // The grid is bound only on the first request. Later requests rely on the grid's view
            // state, and the delete handler rebinds after its own change.
            Ads.DataSource = fun.getAds("");
            Ads.DataBind();
        }
    }
    protected void Ads_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            ((ImageButton)e.Row.FindControl("btn_Delete")).Attributes.Add("ID", DataBinder.Eval(e.Row.DataItem, "id").ToString());
            ((Label)e.Row.FindControl("lbl_url")).Text = "http://" + DataBinder.Eval(e.Row.DataItem, "url").ToString();
            // When the image value is empty or null, the image control is hidden instead of being
            // pointed at the bare uploads folder.
            string image = DataBinder.Eval(e.Row.DataItem, "image").ToString();
            if (!string.IsNullOrEmpty(image))
            {
                ((Image)e.Row.FindControl("img")).ImageUrl = "../uploads/" + DataBinder.Eval(e.Row.DataItem, "image").ToString();
            }
            else
            {
                ((Image)e.Row.FindControl("img")).Visible = false;
            }
            ((HyperLink)e.Row.FindControl("HL_Edit")).NavigateUrl = "InsertAds.aspx?id=" + DataBinder.Eval(e.Row.DataItem, "id").ToString();
        }
    }
    protected void btn_Delete_Click(object sender, ImageClickEventArgs e)
    {
        ImageButton img = (ImageButton)sender;
        // The id comes from the custom ID attribute written in Ads_RowDataBound. A non-numeric
        // value makes Convert.ToInt32 throw.
        int id = Convert.ToInt32(img.Attributes["ID"].ToString());
        fun.DeleteAds(id);
        // Rebinding after the delete keeps the removed row from staying on screen.
        Ads.DataSource = fun.getAds("");
        Ads.DataBind();
        lbl_Error.Text = "An Ads has been deleted ..";
    }
}
