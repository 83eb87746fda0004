// Stand-ins for the two servers that can't be had here, started as
// dotnet run --project stubs -- <itemsFolder> <filesFolder>
// pikbest.com (https://127.0.0.1:8443, Chrome is pointed here by chromium-flags): GET /?id=<id> with a cookie
// answers <itemsFolder>/<id>.* as an attachment, any other request a small page.
// The bot's local server (http://localhost:1234): POST /sendFile prints and answers {chatId, content},
// GET /files/<name> serves <filesFolder>/<name>.
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

string items = Path.GetFullPath(args[0]);
string files = Path.GetFullPath(args[1]);
var request = new CertificateRequest("CN=pikbest.com", ECDsa.Create(ECCurve.NamedCurves.nistP256), HashAlgorithmName.SHA256);
var certificate = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(1));

var builder = WebApplication.CreateBuilder();
builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
builder.WebHost.ConfigureKestrel(kestrel =>
{
    kestrel.Listen(IPAddress.Loopback, 8443, listen => listen.UseHttps(certificate));
    kestrel.ListenLocalhost(1234);
});
var app = builder.Build();

app.MapGet("/", (HttpRequest http, string id) =>
{
    string item = http.Cookies.Count == 0 || id == null ? null : Directory.GetFiles(items, id + ".*").FirstOrDefault();
    return item == null
        ? Results.Content("<html><body>pikbest.com stand-in</body></html>", "text/html")
        : Results.File(item, "application/octet-stream", Path.GetFileName(item));
});
app.MapPost("/sendFile", (Message message) =>
{
    Console.WriteLine($"chat {message.chatId}: {message.content}");
    return message;
});
app.MapGet("/files/{name}", (string name) => Results.File(Path.Combine(files, name)));
app.Run();

record Message(string chatId, string content);
