/*
 * Loads nine general-data descriptions into nine text boxes on the first request and saves them
 * back by position. Row i of SP_General_Data_SelectAll fills txt_(i+1), and the save handler
 * writes txt_n under key n. The query's row order must therefore line up with keys 1 to 9.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admincp_SiteSetting : System.Web.UI.Page
{
    Functions fn = new Functions();
    protected void Page_Load(object sender, EventArgs e)
    {
        Title = "Site Settings";
        if (!IsPostBack)
        {
            DataTable dt = fn.SP_General_Data_SelectAll();
            // Rows 0 to 8 map to txt_1 to txt_9. A result with fewer than nine rows makes one of
            // these Rows lookups throw.
            txt_1.Text = dt.Rows[0]["GD_Description"].ToString();
            txt_2.Text = dt.Rows[1]["GD_Description"].ToString();
            txt_3.Text = dt.Rows[2]["GD_Description"].ToString();
            txt_4.Text = dt.Rows[3]["GD_Description"].ToString();
            txt_5.Text = dt.Rows[4]["GD_Description"].ToString();
            txt_6.Text = dt.Rows[5]["GD_Description"].ToString();
            txt_7.Text = dt.Rows[6]["GD_Description"].ToString();
            txt_8.Text = dt.Rows[7]["GD_Description"].ToString();
            txt_9.Text = dt.Rows[8]["GD_Description"].ToString();
            // The six cells are hidden only on the first load.
            TD3.Visible = TD4.Visible = TD5.Visible = TD6.Visible = TD7.Visible = TD8.Visible = false;
        }
    }
    protected void btn_MetaTages_Click(object sender, EventArgs e)
    {
        lbl_Error.Text = "";
        // Each call saves one setting, and its key matches the text box number. The calls are
        // separate, so if one fails partway through, the earlier settings stay saved.
        fn.SP_General_Data_Save(1, txt_1.Text);
        fn.SP_General_Data_Save(2, txt_2.Text);
        fn.SP_General_Data_Save(3, txt_3.Text);
        fn.SP_General_Data_Save(4, txt_4.Text);
        fn.SP_General_Data_Save(5, txt_5.Text);
        fn.SP_General_Data_Save(6, txt_6.Text);
        fn.SP_General_Data_Save(7, txt_7.Text);
        fn.SP_General_Data_Save(8, txt_8.Text);
        fn.SP_General_Data_Save(9, txt_9.Text);
        lbl_Error.Text = "Data have been updated successfully.";
    }
}
