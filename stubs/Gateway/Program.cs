// Stand-in for the organization's gateway server (SecAtGWAddress): the three HTTPS addresses the add-in calls.
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.WebUtilities;

int port = 8443;
string? dataDir = null, certPath = null, keyPath = null;
for (int i = 0; i + 1 < args.Length; i += 2)
{
    switch (args[i])
    {
        case "--port": port = int.Parse(args[i + 1]); break;
        case "--data": dataDir = args[i + 1]; break;
        case "--cert": certPath = args[i + 1]; break;
        case "--key": keyPath = args[i + 1]; break;
        default: Console.Error.WriteLine("unknown argument " + args[i]); return 2;
    }
}
if (certPath == null || keyPath == null)
{
    Console.Error.WriteLine("usage: Gateway [--port N] [--data DIR] --cert CERT.pem --key KEY.pem");
    return 2;
}

var builder = WebApplication.CreateBuilder();
dataDir = Path.GetFullPath(dataDir ?? Path.Combine(builder.Environment.ContentRootPath, "data"));
var cert = X509Certificate2.CreateFromPemFile(certPath, keyPath);
// ListenLocalhost binds both 127.0.0.1 and [::1].
builder.WebHost.ConfigureKestrel(k => k.ListenLocalhost(port, o => o.UseHttps(cert)));
builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);

// The protocol's key and IV, shared with the add-in's DSign_ServerConfig.
byte[] aesKey = Encoding.ASCII.GetBytes("STATIC_KEY_PLACEHOLDER_32_BYTES!");
byte[] aesIV = Encoding.ASCII.GetBytes("kkkkkkkkkkkkkkkk");
var emailPattern = new Regex(@"^[^@\s]+@[^@\s.]+(\.[^@\s.]+)+$");
var requestsLock = new object();

// A plain file name inside the data folder, or null when the name could leave it.
string? DataFile(string name) =>
    name.Length == 0 || name.Contains("..") || name.IndexOfAny(new[] { '/', '\\' }) >= 0
        || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0
        ? null : Path.Combine(dataDir, name);

var app = builder.Build();

app.Use(async (ctx, next) =>
{
    try { await next(ctx); }
    catch (Exception ex)
    {
        Console.WriteLine("error: " + ex);
        if (!ctx.Response.HasStarted) ctx.Response.StatusCode = 500;
    }
    Console.WriteLine($"{DateTime.Now:HH:mm:ss} {ctx.Request.Method} {ctx.Request.Path}{ctx.Request.QueryString} -> {ctx.Response.StatusCode}");
});

app.MapGet("/{domain}_PluginSettings.xml", (string domain) =>
{
    string? file = DataFile(domain + "_PluginSettings.xml");
    if (file == null) return Results.BadRequest();
    if (!File.Exists(file)) file = DataFile(domain.ToLowerInvariant() + "_PluginSettings.xml")!;
    return File.Exists(file) ? Results.File(File.ReadAllBytes(file), "application/xml") : Results.NotFound();
});

app.MapGet("/dsign_report_templates.cgi", () =>
{
    string file = Path.Combine(dataDir, "report_templates.json");
    if (!File.Exists(file)) return Results.NotFound();
    using var aes = Aes.Create();
    aes.Key = aesKey;
    aes.IV = aesIV;
    byte[] cipher = aes.EncryptCbc(File.ReadAllBytes(file), aesIV, PaddingMode.PKCS7);
    return Results.Bytes(cipher, "application/octet-stream");
});

// The add-in's WebClient.UploadString may send no Content-Type, so the body is read as a url-encoded form whatever it says.
app.MapPost("/ismime_cert_request.cgi", async (HttpRequest req) =>
{
    string body;
    using (var reader = new StreamReader(req.Body, Encoding.UTF8)) body = await reader.ReadToEndAsync();
    var form = QueryHelpers.ParseQuery(body);
    string sender = form.TryGetValue("sender", out var s) ? s.ToString().Trim() : "";
    string addr = form.TryGetValue("addr", out var a) ? a.ToString().Trim() : "";
    int at = sender.LastIndexOf('@');
    string? settings = at < 0 ? null : DataFile(sender.Substring(at + 1).ToLowerInvariant() + "_PluginSettings.xml");
    if (settings == null || !File.Exists(settings) || !emailPattern.IsMatch(addr))
        return Results.Text("Not allowed", "text/plain", statusCode: 400);
    lock (requestsLock) File.AppendAllText(Path.Combine(dataDir, "requests.txt"), sender + " " + addr + "\n");
    return Results.Text("OK", "text/plain");
});

Console.WriteLine($"Gateway stand-in on https://localhost:{port} (127.0.0.1 and [::1]), data {dataDir}");
app.Run();
return 0;
