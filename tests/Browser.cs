using System.Net;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using MySqlConnector;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Drives the running site as a browser would, and reads and seeds its database
// with the connection settings of the site's own Web.config.
static class Browser
{
    /// <summary>
    /// Walks up from the test binary folder to the first folder that has src/Web.config. If no
    /// folder above has one, the walk reaches the root and the type fails to initialize.
    /// </summary>
    public static readonly string Src = FindSrc(AppContext.BaseDirectory);
    static readonly string Url = (Environment.GetEnvironmentVariable("SITE_URL") ?? "http://localhost:8080") + "/admincp/";
    static readonly string ConnectionString = XDocument.Load(Path.Combine(Src, "Web.config")).Descendants("add").First(e => (string)e.Attribute("name") == "admincp").Attribute("connectionString").Value + ";Allow User Variables=true";
    static readonly HttpClient Http = new HttpClient();

    /// <summary>
    /// TrimEnd keeps a trailing slash from making GetDirectoryName return the same folder again,
    /// which would recurse forever.
    /// </summary>
    static string FindSrc(string dir) => File.Exists(Path.Combine(dir, "src", "Web.config")) ? Path.Combine(dir, "src") : FindSrc(Path.GetDirectoryName(dir.TrimEnd('/')));

    // Runs the statements and returns the first value of the last result, as text.
    public static string Db(string sql, params object[] values)
    {
        // Each call opens its own session, so user variables and LAST_INSERT_ID do not carry over
        // from one call to the next.
        using var con = new MySqlConnection(ConnectionString);
        con.Open();
        using var cmd = new MySqlCommand(sql, con);
        // Values bind in order as @p0, @p1 and so on.
        for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
        // No row or a NULL value comes back as empty text.
        return Convert.ToString(cmd.ExecuteScalar());
    }

    public static string Get(string page) => Read(Http.GetAsync(Url + page).Result);

    // Posts the page's form back as a browser does, with these fields set (a null value leaves one out, as an unticked box).
    public static string Post(string page, string html, params (string Name, string Value)[] fields)
    {
        var form = Form(html);
        foreach (var (name, value) in fields)
        {
            if (value == null) form.Remove(name); else form[name] = value;
        }
        return Read(Http.PostAsync(Url + page, new FormUrlEncodedContent(form)).Result);
    }

    // Clicks an ImageButton.
    public static string Click(string page, string html, string button) => Post(page, html, (button + ".x", "1"), (button + ".y", "1"));

    // The name of the control whose id ends in id, in the table row that shows rowText (or anywhere).
    public static string Name(string html, string id, string rowText = null)
    {
        // id goes into the pattern unescaped, so callers may pass a pattern such as "ctl\\d+". The
        // "$" matches the separator ASP.NET puts in control names. No match gives empty text.
        return Regex.Match(rowText == null ? html : Row(html, rowText), "name=\"([^\"]*\\$" + id + ")\"").Groups[1].Value;
    }

    // The table row that shows rowText.
    public static string Row(string html, string rowText)
    {
        int at = html.IndexOf(rowText);
        Assert.True(at >= 0, rowText + " is not on the page");
        // Takes the first match of rowText, so that text should be unique on the page. The row
        // runs from the nearest "<tr" before it to the first "</tr>" after it.
        int start = html.LastIndexOf("<tr", at);
        return html.Substring(start, html.IndexOf("</tr>", at) - start);
    }

    static string Read(HttpResponseMessage response)
    {
        string body = response.Content.ReadAsStringAsync().Result;
        // The body is the failure message, so a server error page shows in the test output.
        Assert.True(response.IsSuccessStatusCode, body);
        return body;
    }

    static Dictionary<string, string> Form(string html)
    {
        var form = new Dictionary<string, string>();
        foreach (Match input in Regex.Matches(html, "<input [^>]*>"))
        {
            string Attr(string name) => WebUtility.HtmlDecode(Regex.Match(input.Value, " " + name + "=\"([^\"]*)\"").Groups[1].Value);
            string type = Attr("type");
            // Buttons are never posted here, so only the button a caller names counts as clicked.
            // A box counts as checked if the tag contains "checked" anywhere.
            if (type == "text" || type == "hidden" || input.Value.Contains("checked")) form[Attr("name")] = type == "checkbox" ? "on" : Attr("value");
        }
        foreach (Match area in Regex.Matches(html, "<textarea [^>]*name=\"([^\"]*)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
            form[area.Groups[1].Value] = WebUtility.HtmlDecode(area.Groups[2].Value.TrimStart('\r', '\n'));
        foreach (Match select in Regex.Matches(html, "<select [^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
        {
            var options = Regex.Matches(select.Groups[2].Value, "<option ([^>]*)>");
            // With no selected option, the first one is posted, as a browser does. An empty select
            // is left out.
            var chosen = options.FirstOrDefault(o => o.Value.Contains("selected")) ?? options.FirstOrDefault();
            if (chosen != null) form[select.Groups[1].Value] = WebUtility.HtmlDecode(Regex.Match(chosen.Value, "value=\"([^\"]*)\"").Groups[1].Value);
        }
        return form;
    }
}
