/*
 * Drives the running site over HTTP the way a browser would, and reads its database directly for
 * checks. One cookie-keeping client carries the session, so SignIn should come before pages or
 * Ajax calls that need a signed-in employee. Post rebuilds a form from the hidden fields of a page
 * fetched earlier. Ajax wraps AjaxResult and fails when the reply has an error property, while
 * Scalar opens its own connection on each call.
 */
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using Npgsql;

/// <summary>Talks to the running site as a browser does: pages by GET and POST (with the page's
/// hidden fields), [AjaxMethod]s by the POST their proxy makes; and to its database.</summary>
public class Site
{
    /// <summary>
    /// CAP_URL overrides the site root, and relative paths such as "Login.aspx" resolve against it,
    /// so it needs a trailing slash to keep its last segment.
    /// </summary>
    public static readonly string BaseUrl = Environment.GetEnvironmentVariable("CAP_URL") ?? "http://127.0.0.1:8080/";
    static readonly string ConnectionString = "Host=127.0.0.1;Port=5432;Username=cap;Password=cap;Database="
        + (Environment.GetEnvironmentVariable("CAP_DB") ?? "cap");

    /// <summary>
    /// The CookieContainer keeps the session cookie set at sign-in, so later requests from this
    /// instance stay signed in.
    /// </summary>
    readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
    {
        BaseAddress = new Uri(BaseUrl),
        Timeout = TimeSpan.FromMinutes(3),
    };

    /// <summary>Signs in as the employee through the sign-in stand-in.</summary>
    public static async Task<Site> SignIn(int employeeId = 1)
    {
        Site site = new Site();
        // The page is fetched first so its hidden fields can go back with the sign-in post.
        string page = await site.Get("Login.aspx");
        await site.Post("Login.aspx", page, ("ddlEmployee", employeeId.ToString()), ("btnSignIn", "Sign in"));
        return site;
    }

    public async Task<string> Get(string path)
    {
        HttpResponseMessage response = await client.GetAsync(path);
        string html = await response.Content.ReadAsStringAsync();
        Assert.True(response.IsSuccessStatusCode, html);
        return html;
    }

    /// <summary>Posts the form of a page got before, its hidden fields carried over.</summary>
    public async Task<string> Post(string path, string page, params (string Name, string Value)[] fields)
    {
        Dictionary<string, string> form = new Dictionary<string, string>();
        // Only hidden inputs written with their attributes in exactly the order type, name, id,
        // value match; values are HTML-decoded because the page encodes them.
        foreach (Match m in Regex.Matches(page, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
        // These fields go in after the hidden ones, so one with the same name replaces the hidden
        // value.
        foreach (var (name, value) in fields)
            form[name] = value;
        HttpResponseMessage response = await client.PostAsync(path, new FormUrlEncodedContent(form));
        string html = await response.Content.ReadAsStringAsync();
        Assert.True(response.IsSuccessStatusCode, html);
        return html;
    }

    /// <summary>Calls an [AjaxMethod] of the class; returns res.value, or fails on res.error.</summary>
    public async Task<string> Ajax(string type, string method, params object[] args)
    {
        JsonElement res = await AjaxResult(type, method, args);
        Assert.False(res.TryGetProperty("error", out JsonElement error), error.ToString());
        return res.GetProperty("value").ToString();
    }

    public async Task<JsonElement> AjaxResult(string type, string method, params object[] args)
    {
        // The arguments go as a JSON array, one element per method parameter in order; the class
        // and method name go in the URL.
        HttpResponseMessage response = await client.PostAsync("ajax/" + type + ",CAP.ashx?method=" + method,
            new StringContent(JsonSerializer.Serialize(args), Encoding.UTF8, "application/json"));
        string body = await response.Content.ReadAsStringAsync();
        Assert.True(response.IsSuccessStatusCode, body);
        return JsonDocument.Parse(body).RootElement;
    }

    public static async Task<object> Scalar(string sql, params object[] values)
    {
        await using NpgsqlConnection con = new NpgsqlConnection(ConnectionString);
        await con.OpenAsync();
        await using NpgsqlCommand cmd = new NpgsqlCommand(sql, con);
        // The parameters have no names, so they bind to the placeholders in sql by position.
        foreach (object value in values)
            cmd.Parameters.Add(new NpgsqlParameter { Value = value });
        return await cmd.ExecuteScalarAsync();
    }
}
