// Stand-in for the insurer's REST API, used to run the ZensaVio app on this machine.
// Serves the models in data.json under /api/{Model} and the claim documents under /dokumenti/{name}.
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.StaticFiles;

int port = 5080;
string dataPath = Path.Combine(AppContext.BaseDirectory, "data.json");
for (int i = 0; i < args.Length; i++)
{
    if (args[i] == "--port" && i + 1 < args.Length && int.TryParse(args[i + 1], out port) && port >= 0 && port <= 65535)
        i++;
    else if (args[i] == "--data" && i + 1 < args.Length)
        dataPath = args[++i];
    else
    {
        Console.Error.WriteLine("Usage: Api [--port N] [--data FILE]   (defaults: --port 5080, --data data.json beside the program)");
        return 2;
    }
}

JsonObject db;
try
{
    db = JsonNode.Parse(File.ReadAllText(dataPath)).AsObject();
}
catch (Exception e) when (e is IOException || e is JsonException || e is InvalidOperationException || e is UnauthorizedAccessException)
{
    Console.Error.WriteLine($"Cannot load data file {dataPath}: {e.Message}");
    return 1;
}
object gate = new object();
var jsonOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
string documentsDir = Path.Combine(AppContext.BaseDirectory, "dokumenti");
string[] upitFields = { "Ime", "BrojTelefona", "Mail", "Predmet", "Poruka" };

var builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
builder.Logging.SetMinimumLevel(LogLevel.Warning);
builder.Logging.AddFilter("Microsoft.Extensions.Hosting", LogLevel.None); // a failed start is reported below in one line
builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
var app = builder.Build();
app.Use((context, next) =>
{
    // Each request on standard output, before it is answered.
    Console.WriteLine($"{context.Request.Method} {context.Request.Path}{context.Request.QueryString}");
    return next(context);
});

app.MapGet("/api/{model}", (string model, HttpRequest request) =>
{
    string search = request.Query["Search"];
    string sort = request.Query["Sort"];
    lock (gate)
    {
        JsonArray list = FindList(model);
        if (list == null)
            return Message(StatusCodes.Status404NotFound, $"Nepoznat model: {model}");
        IEnumerable<JsonNode> items = list;
        if (!string.IsNullOrEmpty(search))
            items = items.Where(item => item.AsObject().Any(p => p.Value?.GetValueKind() == JsonValueKind.String
                && p.Value.GetValue<string>().Contains(search, StringComparison.OrdinalIgnoreCase)));
        if (!string.IsNullOrEmpty(sort))
            items = items.OrderBy(item => Property(item.AsObject(), sort), Comparer<JsonNode>.Create(CompareValues));
        var data = new JsonArray(items.Select(item => WithAbsoluteUrls(item, request)).ToArray());
        var page = new JsonObject
        {
            ["pageNumber"] = 1,
            ["pageSize"] = data.Count,
            ["totalCount"] = data.Count,
            ["data"] = data,
        };
        return Json(page);
    }
});

app.MapGet("/api/{model}/{id}", (string model, string id, HttpRequest request) =>
{
    lock (gate)
    {
        JsonArray list = FindList(model);
        if (list == null)
            return Message(StatusCodes.Status404NotFound, $"Nepoznat model: {model}");
        JsonNode item = list.FirstOrDefault(x => Text(Property(x.AsObject(), "id")) == id);
        return item == null ? Message(StatusCodes.Status404NotFound, $"{model} {id} ne postoji.") : Json(WithAbsoluteUrls(item, request));
    }
});

app.MapPost("/api/Upit", async (HttpRequest request) =>
{
    JsonObject body;
    try
    {
        body = (await JsonNode.ParseAsync(request.Body)) as JsonObject;
    }
    catch (JsonException)
    {
        body = null;
    }
    if (body == null)
        return Message(StatusCodes.Status400BadRequest, "Tijelo zahtjeva mora biti JSON objekat.");
    var missing = upitFields.Where(f => !(Property(body, f) is JsonValue v && v.GetValueKind() == JsonValueKind.String
        && !string.IsNullOrWhiteSpace(v.GetValue<string>()))).ToList();
    if (missing.Count > 0)
        return Message(StatusCodes.Status400BadRequest, "Nedostaju polja: " + string.Join(", ", missing));
    lock (gate)
    {
        JsonArray list = FindList("Upit");
        if (list == null)
            db["Upit"] = list = new JsonArray();
        int nextId = list.Select(x => int.TryParse(Text(Property(x.AsObject(), "id")), out int n) ? n : 0).DefaultIfEmpty(0).Max() + 1;
        var stored = new JsonObject { ["id"] = nextId };
        foreach (string f in upitFields)
            stored[char.ToLowerInvariant(f[0]) + f.Substring(1)] = Property(body, f).GetValue<string>();
        list.Add(stored);
        Console.WriteLine("Upit primljen: " + stored.ToJsonString(jsonOptions));
        Console.Out.Flush();
        request.HttpContext.Response.Headers.Location = $"/api/Upit/{nextId}";
        return Json(stored.DeepClone(), StatusCodes.Status201Created);
    }
});

app.MapGet("/dokumenti/{name}", (string name) =>
{
    if (name.Contains('/') || name.Contains('\\') || name.Contains(".."))
        return Message(StatusCodes.Status400BadRequest, "Neispravan naziv dokumenta.");
    string path = Path.Combine(documentsDir, name);
    if (!File.Exists(path))
        return Message(StatusCodes.Status404NotFound, $"Dokument {name} ne postoji.");
    if (!new FileExtensionContentTypeProvider().TryGetContentType(name, out string contentType))
        contentType = "application/octet-stream";
    return Results.File(path, contentType);
});

try
{
    app.Start();
}
catch (IOException e)
{
    Console.Error.WriteLine($"Cannot listen on 127.0.0.1:{port}: {e.Message}");
    return 1;
}
Console.WriteLine($"API listening on {app.Urls.First()}/api/");
Console.Out.Flush();
app.WaitForShutdown();
return 0;

// The list for a model name (case-insensitive), or null for an unknown model.
JsonArray FindList(string model) =>
    db.FirstOrDefault(p => string.Equals(p.Key, model, StringComparison.OrdinalIgnoreCase)).Value as JsonArray;

static IResult Message(int status, string text) =>
    Results.Text(text, "text/plain; charset=utf-8", null, status);

IResult Json(JsonNode node, int status = StatusCodes.Status200OK) =>
    Results.Text(node.ToJsonString(jsonOptions), "application/json; charset=utf-8", null, status);

// A copy of the item in which every "fileUrl" starting with "/" is made absolute on the request's own host.
JsonNode WithAbsoluteUrls(JsonNode item, HttpRequest request)
{
    JsonNode copy = item.DeepClone();
    RewriteUrls(copy, $"{request.Scheme}://{request.Host}");
    return copy;
}

static void RewriteUrls(JsonNode node, string origin)
{
    if (node is JsonArray array)
        foreach (JsonNode child in array)
            RewriteUrls(child, origin);
    else if (node is JsonObject obj)
        foreach (var p in obj.ToList())
        {
            if (p.Key == "fileUrl" && p.Value?.GetValueKind() == JsonValueKind.String && p.Value.GetValue<string>().StartsWith('/'))
                obj[p.Key] = origin + p.Value.GetValue<string>();
            else
                RewriteUrls(p.Value, origin);
        }
}

static JsonNode Property(JsonObject obj, string name) =>
    obj.FirstOrDefault(p => string.Equals(p.Key, name, StringComparison.OrdinalIgnoreCase)).Value;

static string Text(JsonNode node) =>
    node == null ? "" : node.GetValueKind() == JsonValueKind.String ? node.GetValue<string>() : node.ToJsonString();

// Numbers compare numerically, everything else as text (ordinal, ignoring case); missing values come first.
static int CompareValues(JsonNode a, JsonNode b)
{
    if (a?.GetValueKind() == JsonValueKind.Number && b?.GetValueKind() == JsonValueKind.Number)
        return a.GetValue<double>().CompareTo(b.GetValue<double>());
    return string.Compare(Text(a), Text(b), StringComparison.OrdinalIgnoreCase);
}
