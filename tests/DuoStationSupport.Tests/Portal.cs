using DuoStationSupport;
using Microsoft.AspNetCore.Hosting;
using System.Net;
using System.Text.Json;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.Mvc.Testing.Handlers;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Configuration;

namespace DuoStationSupport.Tests;

/// <summary>
/// A fresh copy of the stand-in database, built from stubs/duostation.sql.
/// </summary>
public static class TestDatabase
{
    public static readonly string Root = FindRoot();

    private static string FindRoot()
    {
        string dir = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "DuoStation.slnx")))
        {
            dir = Path.GetDirectoryName(dir)!;
        }
        return dir;
    }

    public static string Create()
    {
        string connectionString = "Data Source=" + Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
        using SqliteConnection connection = new SqliteConnection(connectionString);
        connection.Open();
        using SqliteCommand command = connection.CreateCommand();
        command.CommandText = File.ReadAllText(Path.Combine(Root, "stubs", "duostation.sql"));
        command.ExecuteNonQuery();
        return connectionString;
    }
}

/// <summary>
/// The portal as Program joins it, over its own database and upload folder.
/// </summary>
public class Portal : WebApplicationFactory<Program>
{
    public readonly string ConnectionString = TestDatabase.Create();
    public readonly string UploadPath = Directory.CreateTempSubdirectory().FullName;

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        builder.ConfigureAppConfiguration((context, config) => config.AddInMemoryCollection(new Dictionary<string, string>
        {
            ["ConnectionStrings:DuoSTATION"] = ConnectionString,
            ["ApplicationSettings:System:SystemPath"] = Path.Combine(TestDatabase.Root, "DuoStationSupport"),
            ["ApplicationSettings:System:FileUploadPath"] = UploadPath
        }));
    }

    /// <summary>
    /// A browser: it keeps its cookies, follows redirects and starts with the language cookie.
    /// </summary>
    public HttpClient Visitor(string language = "en")
    {
        CookieContainer cookies = new CookieContainer();
        cookies.Add(new Uri("http://localhost"), new Cookie("language", language));
        return CreateDefaultClient(new RedirectHandler(), new CookieContainerHandler(cookies));
    }

    /// <summary>
    /// Signs in from the login form as a browser does.
    /// </summary>
    public async Task<HttpClient> SignIn(string userName, string language = "en")
    {
        HttpClient client = Visitor(language);
        HttpResponseMessage response = await client.PostAsync("/User/Login", Form(("UserName", userName), ("Password", "secret")));
        response.EnsureSuccessStatusCode();
        return client;
    }

    /// <summary>
    /// Signs in and keeps only the sign-in cookie, as a caller without the portal's other cookies.
    /// </summary>
    public async Task<HttpClient> SignInCookieOnly(string userName)
    {
        HttpClient client = CreateDefaultClient();
        HttpResponseMessage response = await client.PostAsync("/User/Login", Form(("UserName", userName), ("Password", "secret")));
        client.DefaultRequestHeaders.Add("Cookie", response.Headers.GetValues("Set-Cookie").First(C => C.StartsWith("LoginCookie=")).Split(';')[0]);
        return client;
    }

    /// <summary>
    /// The page as a reader sees its text, with Razor's character references decoded.
    /// </summary>
    public static async Task<string> Page(HttpClient client, string url)
    {
        HttpResponseMessage response = await client.GetAsync(url);
        response.EnsureSuccessStatusCode();
        return WebUtility.HtmlDecode(await response.Content.ReadAsStringAsync());
    }

    public static async Task<JsonElement> Json(HttpClient client, string url)
    {
        return JsonDocument.Parse(await client.GetStringAsync(url)).RootElement;
    }

    public static FormUrlEncodedContent Form(params (string Key, string Value)[] fields)
    {
        return new FormUrlEncodedContent(fields.Select(F => new KeyValuePair<string, string>(F.Key, F.Value)));
    }
}
