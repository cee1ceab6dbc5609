/// <summary>
/// Checks the list screens for agencies, customers, ads, contact messages, blog replies, static
/// pages and threads against the shared database. Each test empties and seeds its tables through
/// Browser.Db, loads the page, then acts by posting back the page's own form, each step starting
/// from the HTML the previous one returned so its hidden fields carry on. Results are checked in
/// the returned HTML, in the database and, for agencies and customers, in the XML files the site
/// writes under the source tree.
/// </summary>
public class DirectoryScreensTests
{
    // Ticks (value "on") or clears (null) an AutoPostBack box in the row that shows rowText.
    static string Tick(string page, string html, string rowText, string box, string value)
    {
        // Finds the box's full posted name inside the row that shows rowText, one ending in $ and
        // the given id.
        string name = Browser.Name(html, box, rowText);
        // Naming the box in __EVENTTARGET is what an AutoPostBack change sends; a null value drops
        // the box from the form, which reads as unticked.
        return Browser.Post(page, html, (name, value), ("__EVENTTARGET", name));
    }

    static string Xml(string file) => File.ReadAllText(Path.Combine(Browser.Src, "xml", file));

    [Fact]
    public void AgenciesAreActivatedAndDeletedAndTheXmlFilesFollow()
    {
        // Company_IDs rise in insert order, so the GROUP_CONCAT below lists Acme, Bolt, Crux; the
        // seed starts at 1,0,1.
        Browser.Db("DELETE FROM Agencies; INSERT INTO Agencies (Company_name, E_Active) VALUES ('Acme', 1), ('Bolt', 0), ('Crux', 1);");
        string html = Browser.Get("veiwagenceis.aspx");
        Assert.Contains("checked", Browser.Row(html, "Acme"));
        Assert.DoesNotContain("checked", Browser.Row(html, "Bolt"));

        // Each Tick posts from the HTML the last one returned; ticking Bolt and clearing Acme
        // turns 1,0,1 into 0,1,1.
        html = Tick("veiwagenceis.aspx", html, "Bolt", "chk_E_Active", "on");
        html = Tick("veiwagenceis.aspx", html, "Acme", "chk_E_Active", null);
        Assert.Equal("0,1,1", Browser.Db("SELECT GROUP_CONCAT(E_Active ORDER BY Company_ID) FROM Agencies"));

        html = Browser.Click("veiwagenceis.aspx", html, Browser.Name(html, "btn_Delete", "Crux"));
        Assert.DoesNotContain("Crux", html);
        Assert.Equal("Acme,Bolt", Browser.Db("SELECT GROUP_CONCAT(Company_name ORDER BY Company_ID) FROM Agencies"));
        // Acme, now inactive, must be missing from every file as well as the deleted Crux, leaving
        // only Bolt.
        foreach (string file in new[] { "agencies1.xml", "agencies2.xml", "agencies3.xml" })
        {
            Assert.Contains("Bolt", Xml(file));
            Assert.DoesNotContain("Crux", Xml(file));
            Assert.DoesNotContain("Acme", Xml(file));
        }
    }

    [Fact]
    public void SecondAgenciesGridEditsAndDeletes()
    {
        Browser.Db("DELETE FROM Agencies; INSERT INTO Agencies (Company_name) VALUES ('Acme'), ('Bolt');");
        string html = Browser.Get("Default2.aspx");
        html = Browser.Click("Default2.aspx", html, Browser.Name(html, "btn_Edit", "Acme"));
        string update = Browser.Name(html, "btn_Update", "Acme");
        // In edit mode the name box has a generated id, so it is found by a name ending in ctl and
        // digits within Acme's row.
        string box = Browser.Name(html, "ctl\\d+", "Acme");
        // The result is not kept: html still holds the edit-mode form, so Cancel below is posted
        // from it.
        Assert.Contains("Please fill Category name", Browser.Post("Default2.aspx", html, (box, ""), (update + ".x", "1"), (update + ".y", "1")));
        html = Browser.Click("Default2.aspx", html, Browser.Name(html, "btn_Cancel", "Acme"));
        Assert.DoesNotContain("value=\"Acme\"", html);

        html = Browser.Click("Default2.aspx", html, Browser.Name(html, "btn_Delete", "Acme"));
        Assert.Contains("Category has been deleted successfully", html);
        Assert.Equal("Bolt", Browser.Db("SELECT GROUP_CONCAT(Company_name) FROM Agencies"));
    }

    [Fact]
    public void ClientsAreDeletedAndTheXmlFileFollows()
    {
        // The markup in the name lets the check below see that the list encodes it instead of
        // rendering it.
        Browser.Db("DELETE FROM Customers; INSERT INTO Customers (customer_name) VALUES ('<b>Delta</b>'), ('Echo');");
        string html = Browser.Get("viewcustomers.aspx");
        Assert.Contains("&lt;b&gt;Delta&lt;/b&gt;", html);
        html = Browser.Click("viewcustomers.aspx", html, Browser.Name(html, "btn_Delete", "Delta"));
        Assert.DoesNotContain("Delta", html);
        Assert.Equal("Echo", Browser.Db("SELECT GROUP_CONCAT(customer_name) FROM Customers"));
        Assert.Contains("Echo", Xml("customers.xml"));
        Assert.DoesNotContain("Delta", Xml("customers.xml"));
    }

    [Fact]
    public void AdsShowTheirImageAndAreDeleted()
    {
        Browser.Db("DELETE FROM Ads; INSERT INTO Ads (url, image) VALUES ('shop.example', 'banner.png'), ('plain.example', '');");
        string html = Browser.Get("Ads.aspx");
        Assert.Contains("../uploads/banner.png", Browser.Row(html, "http://shop.example"));
        Assert.DoesNotContain("<img", Browser.Row(html, "http://plain.example"));

        html = Browser.Click("Ads.aspx", html, Browser.Name(html, "btn_Delete", "shop.example"));
        Assert.Contains("An Ads has been deleted ..", html);
        Assert.Equal("plain.example", Browser.Db("SELECT GROUP_CONCAT(url) FROM Ads"));
    }

    [Fact]
    public void ContactMessagesOfTypeOneAreListedAndDeleted()
    {
        // Only the type 1 message is listed, with its CU_Email value shown after Number:.
        Browser.Db("DELETE FROM ContactUs; INSERT INTO ContactUs (CU_FullName, CU_Email, CU_Type) VALUES ('Alice', '555', 1), ('Bob', '777', 2);");
        string html = Browser.Get("ViewContactus.aspx");
        Assert.Contains("Name: Alice", html);
        Assert.Contains("Number: 555", html);
        Assert.DoesNotContain("Bob", html);

        html = Browser.Click("ViewContactus.aspx", html, Browser.Name(html, "btn_Delete", "Alice"));
        // With the only type 1 row gone the list is empty, while Bob of type 2 stays in the table.
        Assert.Contains("No data", html);
        Assert.Equal("Bob", Browser.Db("SELECT GROUP_CONCAT(CU_FullName) FROM ContactUs"));
    }

    [Fact]
    public void BlogRepliesAreFilteredActivatedAndDeleted()
    {
        Browser.Db("DELETE FROM Comments; INSERT INTO Comments (E_ID, C_Date, C_Active, C_Name) VALUES (1, '2026-01-02', 1, 'Shown'), (1, '2026-01-03', 0, 'Muted');");
        string html = Browser.Get("ViewReplys.aspx");
        Assert.Contains("2026/01/02", Browser.Row(html, "Shown"));
        // Each filter post sets the dropdown and names it in __EVENTTARGET; both start from the
        // first page, and only the second, showing inactive replies, is kept.
        string filter = Browser.Name(html, "ddl_C_Active");
        string active = Browser.Post("ViewReplys.aspx", html, (filter, "1"), ("__EVENTTARGET", filter));
        Assert.DoesNotContain("Muted", active);
        html = Browser.Post("ViewReplys.aspx", html, (filter, "0"), ("__EVENTTARGET", filter));
        Assert.DoesNotContain("Shown", html);

        // Muted is ticked in the inactive-only list; both rows then read 1.
        html = Tick("ViewReplys.aspx", html, "Muted", "chk_C_Active", "on");
        Assert.Equal("1,1", Browser.Db("SELECT GROUP_CONCAT(C_Active) FROM Comments"));
        html = Browser.Get("ViewReplys.aspx");
        html = Browser.Click("ViewReplys.aspx", html, Browser.Name(html, "btn_Delete", "Muted"));
        Assert.Contains("Record deleted successfully", html);
        Assert.Equal("Shown", Browser.Db("SELECT GROUP_CONCAT(C_Name) FROM Comments"));
    }

    [Fact]
    public void StaticPagesMoveWithinTheEndsAndSaveTheirState()
    {
        // Three type 1 pages ordered 1, 2, 3 and one type 2 page that must not be listed.
        Browser.Db("DELETE FROM CompanyData; INSERT INTO CompanyData (CD_EDataTypeName, CD_Active, CD_Order, CD_Type) VALUES ('About', 1, 1, 1), ('Jobs', 0, 2, 1), ('Terms', 1, 3, 1), ('Other', 1, 0, 2);");
        string html = Browser.Get("ViewStaticPages.aspx");
        Assert.DoesNotContain("Other", html);
        Assert.Contains("checked", Browser.Row(html, "About"));
        Assert.DoesNotContain("checked", Browser.Row(html, "Jobs"));
        string Order() => Browser.Db("SELECT GROUP_CONCAT(CD_EDataTypeName ORDER BY CD_Order) FROM CompanyData WHERE CD_Type = 1");

        html = Browser.Click("ViewStaticPages.aspx", html, Browser.Name(html, "btn_Down", "About"));
        Assert.True(html.IndexOf("Jobs") < html.IndexOf("About"));
        // Jobs is first after the swap above and Terms is last, so these two moves must leave the
        // order unchanged.
        html = Browser.Click("ViewStaticPages.aspx", html, Browser.Name(html, "btn_Up", "Jobs"));
        html = Browser.Click("ViewStaticPages.aspx", html, Browser.Name(html, "btn_Down", "Terms"));
        Assert.Equal("Jobs,About,Terms", Order());
        // Moving Terms up swaps it with About: Jobs,Terms,About.
        html = Browser.Click("ViewStaticPages.aspx", html, Browser.Name(html, "btn_Up", "Terms"));
        Assert.Equal("Jobs,Terms,About", Order());

        html = Tick("ViewStaticPages.aspx", html, "Jobs", "chk_CD_Active", "on");
        Assert.Equal("1", Browser.Db("SELECT CD_Active FROM CompanyData WHERE CD_EDataTypeName = 'Jobs'"));
        html = Browser.Click("ViewStaticPages.aspx", html, Browser.Name(html, "btn_Delete", "Terms"));
        Assert.Equal("Jobs,About", Order());
    }

    [Fact]
    public void ThreadsOfOneTypeAreListedShownAndDeleted()
    {
        // Only the two type 1 events belong on ViewThread.aspx?type=1, whose title reads View
        // News.
        Browser.Db("DELETE FROM Events; INSERT INTO Events (E_Type, E_Title, E_Date) VALUES (1, 'Headline', '2026-03-04'), (1, 'Digest', '2026-03-05'), (2, 'Essay', NOW());");
        string html = Browser.Get("ViewThread.aspx?type=1");
        Assert.Contains("lbl_Title\">View News<", html);
        Assert.Contains("2026/03/04", Browser.Row(html, "Headline"));
        Assert.DoesNotContain("Essay", html);

        html = Tick("ViewThread.aspx?type=1", html, "Headline", "chk_E_ShowInHome", "on");
        Assert.Equal("1", Browser.Db("SELECT E_ShowInHome FROM Events WHERE E_Title = 'Headline'"));
        html = Browser.Click("ViewThread.aspx?type=1", html, Browser.Name(html, "btn_Delete", "Digest"));
        Assert.Contains("Record deleted successfully", html);
        // Digest is gone and Essay, of type 2, is untouched, left in E_ID order after Headline.
        Assert.Equal("Headline,Essay", Browser.Db("SELECT GROUP_CONCAT(E_Title ORDER BY E_ID) FROM Events"));
    }
}
