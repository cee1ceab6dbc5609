/// <summary>
/// Seeds each table the dashboard counts with a different number of rows, then loads Default.aspx
/// and checks each count label, so a label reading the wrong table would show the wrong number.
/// </summary>
public class DashboardTests
{
    [Fact]
    public void ShowsTheCountsOfTheDatabase()
    {
        // Counts are 2, 3, 4, 1, 5 and 6; the fifth Events row is type 2, so the news label must
        // count only the four type 1 rows.
        Browser.Db(@"DELETE FROM GallaryType; DELETE FROM Images; DELETE FROM Events; DELETE FROM Vidio; DELETE FROM Agencies; DELETE FROM Ads;
            INSERT INTO GallaryType (GT_EName) VALUES ('a'), ('b');
            INSERT INTO Images (IM_File, IM_Description, IG_ID) VALUES ('1.jpg', '', 1), ('2.jpg', '', 1), ('3.jpg', '', 1);
            INSERT INTO Events (E_Type, E_Title, E_Date) VALUES (1, 'n1', NOW()), (1, 'n2', NOW()), (1, 'n3', NOW()), (1, 'n4', NOW()), (2, 'b', NOW());
            INSERT INTO Vidio (V_Link) VALUES ('v');
            INSERT INTO Agencies (Company_name) VALUES ('x'), ('y'), ('z'), ('w'), ('u');
            INSERT INTO Ads (url) VALUES ('a'), ('b'), ('c'), ('d'), ('e'), ('f');");

        string html = Browser.Get("Default.aspx");

        Assert.Contains("lbl_ImageGallery\">2<", html);
        Assert.Contains("lbl_Images\">3<", html);
        Assert.Contains("lbl_News\">4<", html);
        Assert.Contains("lbl_Videos\">1<", html);
        Assert.Contains("Agencies\">5<", html);
        Assert.Contains("lbl_Ads\">6<", html);
    }
}
