/// <summary>
/// Checks the media and settings screens: gallery types, a gallery's images, image categories, the
/// image store, videos and site settings. Each test clears and seeds its tables through Browser.Db,
/// works the page by posting back the HTML it last received, and checks the returned page and the
/// database; the image store test also writes files under the source tree and checks that the site
/// removes them.
/// </summary>
public class MediaScreensTests
{
    [Fact]
    public void GalleryTypesAreEditedAndDeleted()
    {
        Browser.Db("DELETE FROM GallaryType; DELETE FROM Gallery; INSERT INTO GallaryType (GT_EName) VALUES ('Landscapes'), ('Portraits');");
        string html = Browser.Get("GallaryType.aspx");
        Assert.Contains("Portraits", html);

        html = Browser.Click("GallaryType.aspx", html, Browser.Name(html, "btn_Edit", "Landscapes"));
        string box = Browser.Name(html, "ctl\\d+", "Landscapes");
        string update = Browser.Name(html, "btn_Update", "Landscapes");
        // The rejected result is kept apart, so html still holds the edit-mode form for the next
        // post.
        string empty = Browser.Post("GallaryType.aspx", html, (box, ""), (update + ".x", "1"), (update + ".y", "1"));
        Assert.Contains("Please enter Gallery name.", empty);
        // The rejected update must leave the stored name as it was.
        Assert.Equal("1", Browser.Db("SELECT COUNT(*) FROM GallaryType WHERE GT_EName = 'Landscapes'"));
        html = Browser.Post("GallaryType.aspx", html, (box, "Mountains"), (update + ".x", "1"), (update + ".y", "1"));
        Assert.Contains("The record has been updated successfully", html);
        Assert.Equal("1", Browser.Db("SELECT COUNT(*) FROM GallaryType WHERE GT_EName = 'Mountains'"));

        html = Browser.Click("GallaryType.aspx", html, Browser.Name(html, "btn_Edit", "Portraits"));
        html = Browser.Click("GallaryType.aspx", html, Browser.Name(html, "btn_Cancel", "Portraits"));
        // After Cancel no input holds Portraits, so the row is out of edit mode.
        Assert.DoesNotContain("value=\"Portraits\"", html);

        html = Browser.Click("GallaryType.aspx", html, Browser.Name(html, "btn_Delete", "Portraits"));
        Assert.DoesNotContain("Portraits", html);
        Assert.Equal("Mountains", Browser.Db("SELECT GROUP_CONCAT(GT_EName) FROM GallaryType"));
    }

    [Fact]
    public void GalleryShowsTheImagesOfItsTypeAndDeletesOne()
    {
        // The last statement's value is returned: Sea's id, kept in @id, which the connection
        // string's Allow User Variables permits. Other is seeded first with its own image so the
        // page must show only Sea's.
        string id = Browser.Db(@"DELETE FROM GallaryType; DELETE FROM Gallery; INSERT INTO GallaryType (GT_EName) VALUES ('Other');
            INSERT INTO Gallery (GT_ID, G_Image) VALUES (LAST_INSERT_ID(), 'other.jpg');
            INSERT INTO GallaryType (GT_EName) VALUES ('Sea'); SET @id = LAST_INSERT_ID();
            INSERT INTO Gallery (GT_ID, G_Image) VALUES (@id, 'wave.jpg'), (@id, 'shore.jpg'); SELECT @id;");
        string html = Browser.Get("Gallery.aspx?id=" + id);
        Assert.Contains("lbl_GallaryName\">Sea<", html);
        Assert.Contains("shore.jpg", html);
        Assert.DoesNotContain("other.jpg", html);

        html = Browser.Click("Gallery.aspx?id=" + id, html, Browser.Name(html, "btn_Delete", "wave.jpg"));
        Assert.Contains("Image Deleted successfully.", html);
        // id is bound to @p0, Browser.Db's name for the first value.
        Assert.Equal("shore.jpg", Browser.Db("SELECT GROUP_CONCAT(G_Image) FROM Gallery WHERE GT_ID = @p0", id));

        // Gallery.aspx without an id must link to Sea's page.
        Assert.Contains("Gallery.aspx?id=" + id, Browser.Get("Gallery.aspx"));
    }

    [Fact]
    public void ImageCategoriesAreAddedRenamedAndDeletedWhenUnused()
    {
        // Used gets one image, so the delete at the end must be refused for it.
        Browser.Db("DELETE FROM ImageCategory; DELETE FROM Images; INSERT INTO ImageCategory (IG_Name) VALUES ('Used'); INSERT INTO Images (IM_File, IM_Description, IG_ID) VALUES ('u.jpg', '', LAST_INSERT_ID());");
        string html = Browser.Get("ImageCategorey.aspx");
        // A plain submit button is posted by its name and caption, unlike the ImageButtons clicked
        // elsewhere.
        html = Browser.Post("ImageCategorey.aspx", html, (Browser.Name(html, "txt_IG_Name"), "Nature"), (Browser.Name(html, "btn_Save"), "Save"));
        Assert.Contains("Category has been added successfully", html);

        html = Browser.Click("ImageCategorey.aspx", html, Browser.Name(html, "btn_Edit", "Nature"));
        string box = Browser.Name(html, "ctl\\d+", "Nature");
        string update = Browser.Name(html, "btn_Update", "Nature");
        // A name of one space is refused like an empty one.
        Assert.Contains("Please fill Category name", Browser.Post("ImageCategorey.aspx", html, (box, " "), (update + ".x", "1"), (update + ".y", "1")));
        html = Browser.Post("ImageCategorey.aspx", html, (box, "Wildlife"), (update + ".x", "1"), (update + ".y", "1"));
        Assert.Contains("Category name has been updated successfully", html);

        // Refused because an image still belongs to Used; the result is discarded so the next
        // click posts from the earlier page.
        Assert.Contains("You can not delete it.", Browser.Click("ImageCategorey.aspx", html, Browser.Name(html, "btn_Delete", "Used")));
        html = Browser.Click("ImageCategorey.aspx", html, Browser.Name(html, "btn_Delete", "Wildlife"));
        Assert.Contains("Category has been deleted successfully", html);
        Assert.Equal("Used", Browser.Db("SELECT GROUP_CONCAT(IG_Name) FROM ImageCategory"));
    }

    [Fact]
    public void ImageStoreFiltersAndDeletesUnusedImagesWithTheirFiles()
    {
        // Returns Flowers' id. With category Flowers and text red, rose.jpg and used.jpg match,
        // car.jpg has the wrong category and sky.jpg the wrong text; used.jpg is also named in
        // Gallery, so it cannot be deleted.
        string category = Browser.Db(@"DELETE FROM ImageCategory; DELETE FROM Images; DELETE FROM Gallery;
            INSERT INTO ImageCategory (IG_Name) VALUES ('Other'); INSERT INTO Images (IM_File, IM_Description, IG_ID) VALUES ('car.jpg', 'red car', LAST_INSERT_ID());
            INSERT INTO ImageCategory (IG_Name) VALUES ('Flowers'); SET @id = LAST_INSERT_ID();
            INSERT INTO Images (IM_File, IM_Description, IG_ID) VALUES ('rose.jpg', 'red rose', @id), ('sky.jpg', 'blue sky', @id), ('used.jpg', 'red used', @id);
            INSERT INTO Gallery (GT_ID, G_Image) VALUES (1, 'used.jpg'); SELECT @id;");
        // Empty rose.jpg files in both folders let the last assertion show the delete removed
        // them; the folders must already exist.
        foreach (string folder in new[] { "uploads", "uploads/BigThumb" }) File.WriteAllText(Path.Combine(Browser.Src, folder, "rose.jpg"), "");

        string html = Browser.Get("ViewImages.aspx");
        html = Browser.Post("ViewImages.aspx", html, (Browser.Name(html, "ddl_IG_ID"), category), (Browser.Name(html, "txt_IM_Description"), "red"), (Browser.Name(html, "btn_Search"), "Search"));
        Assert.Contains("rose.jpg", html);
        Assert.DoesNotContain("car.jpg", html);
        Assert.DoesNotContain("sky.jpg", html);

        Assert.Contains("This image is used, you can not delete it.", Browser.Click("ViewImages.aspx", html, Browser.Name(html, "btn_Delete", "used.jpg")));
        html = Browser.Click("ViewImages.aspx", html, Browser.Name(html, "btn_Delete", "rose.jpg"));
        Assert.Contains("Image has been deleted successfully", html);
        Assert.Equal("0", Browser.Db("SELECT COUNT(*) FROM Images WHERE IM_File = 'rose.jpg'"));
        Assert.False(File.Exists(Path.Combine(Browser.Src, "uploads", "rose.jpg")) || File.Exists(Path.Combine(Browser.Src, "uploads", "BigThumb", "rose.jpg")));
    }

    [Fact]
    public void VideosAreStoredResizedAndDeleted()
    {
        Browser.Db("DELETE FROM Vidio");
        string embed = "<object width=\"425\" height=\"344\"><param name=\"movie\" value=\"http://www.youtube.com/v/abc&hl=en&fs=1\"></param><param name=\"allowFullScreen\" value=\"true\"></param>"
            + "<embed src=\"http://www.youtube.com/v/abc&hl=en&fs=1\" type=\"application/x-shockwave-flash\" allowfullscreen=\"true\" width=\"425\" height=\"344\"></embed></object>";
        string html = Browser.Get("video.aspx");
        // An iframe link is refused and nothing is stored.
        html = Browser.Post("video.aspx", html, (Browser.Name(html, "txt_V_Link"), "<iframe src=\"https://www.youtube.com/embed/abc\"></iframe>"), (Browser.Name(html, "btn_Add"), "Add"));
        Assert.Equal("0", Browser.Db("SELECT COUNT(*) FROM Vidio"));
        html = Browser.Post("video.aspx", html, (Browser.Name(html, "txt_V_Link"), embed), (Browser.Name(html, "txt_V_Title"), "Launch"), (Browser.Name(html, "btn_Add"), "Add"));
        Assert.Contains("video has been added successfully", html);
        string stored = Browser.Db("SELECT V_Link FROM Vidio");
        // The stored snippet is resized from 425 by 344 to 640 by 385 and gets extra parameters
        // after fs=1, its ampersand encoded.
        Assert.Contains("<object width=\"640\" height=\"385\">", stored);
        Assert.Contains("fs=1?color1=0x3a2c21&amp;color2=0x3a2c21", stored);

        // The row is found by the title Launch.
        html = Browser.Click("video.aspx", html, Browser.Name(html, "btn_Delete", "Launch"));
        Assert.DoesNotContain("Launch", html);
        Assert.Equal("0", Browser.Db("SELECT COUNT(*) FROM Vidio"));
    }

    [Fact]
    public void SiteSettingsShowAndSaveAllNineValues()
    {
        // Each row gets old plus its GD_ID, so rows 1 to 9 are expected in boxes txt_1 to txt_9.
        Browser.Db("UPDATE General_Data SET GD_Description = CONCAT('old', GD_ID)");
        string html = Browser.Get("SiteSetting.aspx");
        // Select is lazy: the check that each box shows its old value runs when ToArray builds the
        // fields below, still before the post is sent.
        var fields = Enumerable.Range(1, 9).Select(i =>
        {
            Assert.Contains("value=\"old" + i + "\"", html);
            return (Browser.Name(html, "txt_" + i), "new" + i);
        }).Append((Browser.Name(html, "btn_MetaTages"), "Save"));
        Assert.Contains("Data have been updated successfully.", Browser.Post("SiteSetting.aspx", html, fields.ToArray()));
        // All nine rows, in GD_ID order, hold the posted values.
        Assert.Equal("new1,new2,new3,new4,new5,new6,new7,new8,new9", Browser.Db("SELECT GROUP_CONCAT(GD_Description ORDER BY GD_ID) FROM General_Data"));
    }
}
