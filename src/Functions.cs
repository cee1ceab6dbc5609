/*
 * Runs every database read and write of the admin panel against MySQL through one private helper,
 * Run, which opens a new connection per call, binds the arguments positionally as @p0, @p1 and so
 * on, and returns the rows as a DataTable. Count builds on Run for single-number queries, and
 * WriteXml builds on it to save a result set as a file under ~/xml. The public methods are grouped
 * by table, and each is one or two such calls. The only state between calls is the connection
 * string read when the object is constructed.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using MySqlConnector;

/// <summary>
/// The data of the admin control panel: every page creates one with new Functions().
/// </summary>
public class Functions
{
    /// <summary>
    /// Read once per instance from the "admincp" entry; if that entry is missing, the indexer gives
    /// null and construction throws NullReferenceException.
    /// </summary>
    string connectionString = ConfigurationManager.ConnectionStrings["admincp"].ConnectionString;

    DataTable Run(string sql, params object[] values)
    {
        using (MySqlConnection con = new MySqlConnection(connectionString))
        using (MySqlCommand cmd = new MySqlCommand(sql, con))
        {
            for (int i = 0; i < values.Length; i++)
            {
                // AddWithValue takes the database type from the .NET type, so an id passed as a
                // string is sent as text and MySQL converts it when comparing with a numeric
                // column.
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            }
            DataTable dt = new DataTable();
            // Fill opens the closed connection and closes it again; for UPDATE, INSERT or DELETE
            // statements the returned table is simply empty.
            new MySqlDataAdapter(cmd).Fill(dt);
            return dt;
        }
    }

    int Count(string sql, params object[] values)
    {
        // COUNT(*) always yields exactly one row, so Rows[0][0] exists; Convert.ToInt32 turns
        // MySQL's 64-bit count into an int.
        return Convert.ToInt32(Run(sql, values).Rows[0][0]);
    }

    void WriteXml(string sql, string rowName, string file)
    {
        DataTable dt = Run(sql);
        // The table name becomes the element for each row, e.g. "agency" gives one agency element
        // per active agency.
        dt.TableName = rowName;
        // MapPath needs a current request, because HttpContext.Current is null outside one.
        dt.WriteXml(HttpContext.Current.Server.MapPath("~/xml/" + file));
    }

    // Dashboard
    public int Total_PhotoGallery()
    {
        return Count("SELECT COUNT(*) FROM GallaryType");
    }
    public int Total_Images()
    {
        return Count("SELECT COUNT(*) FROM Images");
    }
    public int Total_News()
    {
        // News are the Events rows whose E_Type is 1.
        return Count("SELECT COUNT(*) FROM Events WHERE E_Type = 1");
    }
    public int Total_Vidio()
    {
        return Count("SELECT COUNT(*) FROM Vidio");
    }
    public int Total_Agencies()
    {
        return Count("SELECT COUNT(*) FROM Agencies");
    }
    public int Total_Ads()
    {
        return Count("SELECT COUNT(*) FROM Ads");
    }

    // Gallery types and their images
    public DataTable sp_GallaryType_SelectAll()
    {
        return Run("SELECT GT_ID, GT_EName FROM GallaryType ORDER BY GT_ID");
    }
    public DataRow sp_GallaryType_SelectOne(long id)
    {
        // Rows[0] throws IndexOutOfRangeException when no type has this id.
        return Run("SELECT GT_ID, GT_EName FROM GallaryType WHERE GT_ID = @p0", id).Rows[0];
    }
    public void sp_GallaryType_Update(long id, string name)
    {
        Run("UPDATE GallaryType SET GT_EName = @p1 WHERE GT_ID = @p0", id, name);
    }
    public void sp_GallaryType_Delete(string id)
    {
        // The gallery images of the type are removed before the type itself; both statements share
        // @p0.
        Run("DELETE FROM Gallery WHERE GT_ID = @p0; DELETE FROM GallaryType WHERE GT_ID = @p0", id);
    }
    public DataTable sp_Gallery_SelectAll(long typeId)
    {
        return Run("SELECT G_ID, G_Image FROM Gallery WHERE GT_ID = @p0 ORDER BY G_ID", typeId);
    }
    public void sp_Gallery_Delete(string id)
    {
        Run("DELETE FROM Gallery WHERE G_ID = @p0", id);
    }

    // Image categories and the image store
    public DataTable sp_ImageCategory_SelectAll()
    {
        return Run("SELECT IG_ID, IG_Name FROM ImageCategory ORDER BY IG_ID");
    }
    public void sp_ImageCategory_Add(string name, string user)
    {
        Run("INSERT INTO ImageCategory (IG_Name, IG_User) VALUES (@p0, @p1)", name, user);
    }
    public void sp_ImageCategory_Update(int id, string name, string user)
    {
        Run("UPDATE ImageCategory SET IG_Name = @p1, IG_User = @p2 WHERE IG_ID = @p0", id, name, user);
    }
    public string sp_ImageCategory_Delete(int id)
    {
        // Deletion is refused with "no" while any image still belongs to the category; callers
        // test for "yes" or "no".
        if (Count("SELECT COUNT(*) FROM Images WHERE IG_ID = @p0", id) > 0)
        {
            return "no";
        }
        Run("DELETE FROM ImageCategory WHERE IG_ID = @p0", id);
        return "yes";
    }
    public DataTable sp_Images_SelectAll(string description, int categoryId)
    {
        // An empty description matches everything because LIKE '%%' does, and categoryId -1 turns
        // off the category filter: ("", -1) lists all images, ("sea", 3) lists those in category 3
        // whose description contains "sea".
        return Run("SELECT IM_ID, IM_File, IM_Description, IG_ID FROM Images WHERE IM_Description LIKE CONCAT('%', @p0, '%') AND (@p1 = -1 OR IG_ID = @p1) ORDER BY IM_ID", description, categoryId);
    }
    public string sp_Images_Delete(string file)
    {
        // An image is kept while any gallery still refers to its file name.
        if (Count("SELECT COUNT(*) FROM Gallery WHERE G_Image = @p0", file) > 0)
        {
            return "no";
        }
        Run("DELETE FROM Images WHERE IM_File = @p0", file);
        return "yes";
    }

    // Videos
    public DataTable sp_Vidio_SelectAll()
    {
        return Run("SELECT V_ID, V_Link, V_Title FROM Vidio ORDER BY V_ID DESC");
    }
    public void sp_Vidio_Add(string link, string title)
    {
        Run("INSERT INTO Vidio (V_Link, V_Title) VALUES (@p0, @p1)", link, title);
    }
    public void sp_Vidio_Delete(string id)
    {
        Run("DELETE FROM Vidio WHERE V_ID = @p0", id);
    }

    // Site settings
    public DataTable SP_General_Data_SelectAll()
    {
        return Run("SELECT GD_ID, GD_Description FROM General_Data ORDER BY GD_ID");
    }
    public void SP_General_Data_Save(int id, string description)
    {
        Run("UPDATE General_Data SET GD_Description = @p1 WHERE GD_ID = @p0", id, description);
    }

    // Agencies and clients; the site's front reads them from ~/xml
    public DataTable selectallagen()
    {
        return Run("SELECT Company_ID, Company_name, E_Active FROM Agencies ORDER BY Company_ID");
    }
    public void Agenciey_UpdateHome(string id, string active)
    {
        Run("UPDATE Agencies SET E_Active = @p1 WHERE Company_ID = @p0", id, active);
    }
    public void Agenciey_Delete(int id)
    {
        Run("DELETE FROM Agencies WHERE Company_ID = @p0", id);
    }
    public void write_agency_xml_file(int n)
    {
        // n picks the file name, e.g. n = 2 writes agencies2.xml; only agencies with E_Active = 1
        // are written.
        WriteXml("SELECT Company_ID, Company_name FROM Agencies WHERE E_Active = 1 ORDER BY Company_ID", "agency", "agencies" + n + ".xml");
    }
    public DataTable select_all_customer()
    {
        return Run("SELECT customer_ID, customer_name FROM Customers ORDER BY customer_ID");
    }
    public void Customer_Delete(int id)
    {
        Run("DELETE FROM Customers WHERE customer_ID = @p0", id);
    }
    public void write_customers_xml_file()
    {
        WriteXml("SELECT customer_ID, customer_name FROM Customers ORDER BY customer_ID", "customer", "customers.xml");
    }

    // Ads
    public DataTable getAds(string id)
    {
        // An empty id returns every ad; any other id returns just that ad.
        return Run("SELECT id, url, image FROM Ads WHERE @p0 = '' OR id = @p0 ORDER BY id", id);
    }
    public void DeleteAds(int id)
    {
        Run("DELETE FROM Ads WHERE id = @p0", id);
    }

    // Contact messages
    public DataTable SP_ContactUs_SelectAll(string type)
    {
        return Run("SELECT CU_ID, CU_FullName, CU_Email FROM ContactUs WHERE CU_Type = @p0 ORDER BY CU_ID DESC", type);
    }
    public void SP_ContactUs_Delete(int id)
    {
        Run("DELETE FROM ContactUs WHERE CU_ID = @p0", id);
    }

    // Blog replies
    public DataTable sp_Comments_SelectAll(int threadId, int active)
    {
        // Passing -1 turns off either filter: (-1, 0) lists the rows with C_Active = 0 from all
        // threads, newest date first.
        return Run("SELECT C_ID, E_ID, C_Date, C_Active, C_Name, C_Text FROM Comments WHERE (@p0 = -1 OR E_ID = @p0) AND (@p1 = -1 OR C_Active = @p1) ORDER BY C_Date DESC", threadId, active);
    }
    public void Comment_UpdateShowinHome(string id, string active)
    {
        Run("UPDATE Comments SET C_Active = @p1 WHERE C_ID = @p0", id, active);
    }
    public void Delete_Comment(string id)
    {
        Run("DELETE FROM Comments WHERE C_ID = @p0", id);
    }

    // Static pages
    public DataTable E_CompanyData_SelectAll(int type)
    {
        return Run("SELECT CD_ID, CD_EDataTypeName, CD_Active FROM CompanyData WHERE CD_Type = @p0 ORDER BY CD_Order", type);
    }
    public void SP_Menu_Move(int id, bool down)
    {
        // Rows[0] throws when no page has this id.
        DataRow page = Run("SELECT CD_Order, CD_Type FROM CompanyData WHERE CD_ID = @p0", id).Rows[0];
        // Finds the nearest page of the same CD_Type with a higher order when moving down, or a
        // lower one when moving up; the sort direction plus LIMIT 1 picks the closest.
        DataTable next = Run("SELECT CD_ID, CD_Order FROM CompanyData WHERE CD_Type = @p0 AND " + (down ? "CD_Order > @p1 ORDER BY CD_Order" : "CD_Order < @p1 ORDER BY CD_Order DESC") + " LIMIT 1", page["CD_Type"], page["CD_Order"]);
        // A page already first or last has no neighbour, and nothing changes.
        if (next.Rows.Count == 1)
        {
            // The two pages swap orders: a page at 3 moving down past a neighbour at 5 gets 5, and
            // the neighbour gets 3.
            Run("UPDATE CompanyData SET CD_Order = @p1 WHERE CD_ID = @p0", id, next.Rows[0]["CD_Order"]);
            Run("UPDATE CompanyData SET CD_Order = @p1 WHERE CD_ID = @p0", next.Rows[0]["CD_ID"], page["CD_Order"]);
        }
    }
    public void sp_Menu_UpdateActive(int id, int active)
    {
        Run("UPDATE CompanyData SET CD_Active = @p1 WHERE CD_ID = @p0", id, active);
    }
    public void sp_delete_static_page(string id)
    {
        Run("DELETE FROM CompanyData WHERE CD_ID = @p0", id);
    }

    // Threads (news, blog)
    public string GetETypeName(int type)
    {
        // Throws when the type id has no row.
        return Run("SELECT ET_Name FROM EventTypes WHERE ET_ID = @p0", type).Rows[0][0].ToString();
    }
    public DataTable Events_SelectAll(string id, string type, string show)
    {
        // MySQL compares the string arguments as numbers here: id "-1" turns off the id filter and
        // show "2" lists shown and hidden threads alike, while the type always filters.
        return Run("SELECT E_ID, E_Type, E_Title, E_Date, E_ShowInHome FROM Events WHERE (@p0 = -1 OR E_ID = @p0) AND E_Type = @p1 AND (@p2 = 2 OR E_ShowInHome = @p2) ORDER BY E_Date DESC", id, type, show);
    }
    public void Events_UpdateShowinHome(string id, string show)
    {
        Run("UPDATE Events SET E_ShowInHome = @p1 WHERE E_ID = @p0", id, show);
    }
    public void Delete_Events(string id)
    {
        Run("DELETE FROM Events WHERE E_ID = @p0", id);
    }
}
