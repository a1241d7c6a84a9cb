// Replacement of the accounting package's web API: detail accounts (jobs), invoices and vouchers
// (documents), kept in memory. Every call is a POST of {Config, GetObject|PutObject} answered with
// HTTP 200 and {ErrorMessage, Result}; the company's connection details and the known stock numbers
// come from appsettings.json.
using System.Globalization;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

var builder = WebApplication.CreateBuilder(args);
builder.Services.ConfigureHttpJsonOptions(x => x.SerializerOptions.PropertyNamingPolicy = null);
var app = builder.Build();
var company = app.Configuration.GetSection("Company");
var stockNumbers = app.Configuration.GetSection("StockNumbers").Get<string[]>();
var jobs = new List<JsonObject>();
var invoices = new List<JsonObject>();
var documents = new List<JsonObject>();
var documentNumber = 0;
// Sale, purchase, store receipt, sale and purchase returns, transfer between stores, sale and
// purchase orders, sale pro forma.
var invoiceTypes = new[] { 2, 3, 5, 6, 7, 10, 11, 12, 13 };

// The texts the package answers a bad connection with, checked in this order.
string CheckConfig(JsonNode config)
{
    string Text(string name) => (string)config?[name];
    if (!Regex.IsMatch(Text("DataBaseName") ?? "", @"^\d{6}cy$"))
    {
        return "Invalid object name 'CYAAAA01'.";
    }

    if (Text("Server") != company["Server"] || Text("DataBaseName") != company["DataBaseName"])
    {
        return $"A suitable license does not exist for connecting to the database '{Text("DataBaseName")}' on server '{Text("Server")}'.";
    }

    if (Text("DBUserName") != company["DBUserName"] || Text("DBPassword") != company["DBPassword"])
    {
        return $"Login failed for user '{Text("DBUserName")}'.";
    }

    return Text("AuthUser") != company["AuthUser"] || Text("AuthPassword") != company["AuthPassword"]
        ? "The user name or password of the accounting package is incorrect."
        : null;
}

// Dates are yyyyMMdd of the Solar Hijri calendar.
bool IsDate(string value)
{
    try
    {
        new PersianCalendar().ToDateTime(int.Parse(value[..4]), int.Parse(value[4..6]), int.Parse(value[6..]), 0, 0, 0, 0);
        return value.Length == 8;
    }
    catch (Exception e) when (e is ArgumentException || e is FormatException || e is NullReferenceException)
    {
        return false;
    }
}

// Runs a call: Config checked first, then the call's own work, which gives the result rows or an
// error text.
async Task<IResult> Handle(HttpRequest request, Func<JsonNode, (IEnumerable<JsonNode> Result, string Error)> work)
{
    var body = await JsonNode.ParseAsync(request.Body);
    lock (jobs)
    {
        var (result, error) = CheckConfig(body["Config"]) is { } configError ? (null, configError) : work(body);
        return Results.Json(new { ErrorMessage = error, Result = error == null ? result.ToArray() : Array.Empty<JsonNode>() });
    }
}

app.MapPost("/api/Job/Get", (HttpRequest request, int rowStart, int rowCount) => Handle(request, body =>
{
    var name = (string)body["GetObject"]?["Filter"]?["JobName"] ?? "";
    var description = (string)body["GetObject"]?["Filter"]?["JobDescription"] ?? "";
    var rows = jobs.Where(x => ((string)x["JobName"] ?? "").Contains(name) || ((string)x["JobDescription"] ?? "").Contains(description));
    return (rows.Skip(rowStart).Take(rowCount).Select(x => x.DeepClone()).ToList(), null);
}));

app.MapPost("/api/Job/Put", (HttpRequest request) => Handle(request, body =>
{
    var created = new List<JsonNode>();
    foreach (var row in body["PutObject"].AsArray())
    {
        var number = row["JobNumber"]?.ToString();
        if (jobs.Concat(created).Any(x => (string)x["JobNo"] == number))
        {
            return (null, $"The job number {number} already exists.");
        }

        created.Add(new JsonObject
        {
            ["GuId"] = Guid.NewGuid().ToString(),
            ["JobNo"] = number,
            ["JobName"] = row["JobName"]?.ToString(),
            ["JobDescription"] = row["JobDescription"]?.ToString(),
            ["JobGroupNumber"] = row["JobGroupNumber"]?.ToString(),
            ["Mobile"] = row["Mobile"]?.ToString(),
            ["Telephone1"] = row["TelephoneNumber1"]?.ToString(),
            ["Email"] = row["EMail"]?.ToString(),
            ["Web"] = row["Web"]?.ToString(),
            ["Address1"] = row["Address1"]?.ToString(),
            ["City"] = row["City"]?.ToString(),
            ["Province"] = row["State"]?.ToString(),
            ["ZipCode"] = row["ZipCode"]?.ToString(),
            ["Country"] = row["Country"]?.ToString(),
            ["EconomicCode"] = row["EconomicCode"]?.ToString(),
            ["Telex"] = row["TelexNumber"]?.ToString(),
            ["Title"] = row["Title"]?.ToString(),
            ["MelliCode"] = row["MelliCode"]?.ToString(),
            ["CityCode"] = row["CityCode"]?.ToString(),
            ["AccountTypeForTax"] = row["AccountTypeForTax"]?.ToString(),
            ["AccountTypeLaw"] = row["AccountTypeLaw"]?.ToString(),
        });
    }

    jobs.AddRange(created.Cast<JsonObject>());
    return (created.Select(x => x.DeepClone()).ToList(), null);
}));

app.MapPost("/api/Invoice/Put", (HttpRequest request) => Handle(request, body =>
{
    var created = new List<JsonNode>();
    foreach (var row in body["PutObject"].AsArray())
    {
        foreach (var date in new[] { (string)row["InvDate"], (string)row["InvPayDue"] }.Where(x => !IsDate(x)))
        {
            return (null, $"{date} is not valid date");
        }

        if (!invoiceTypes.Contains((int)row["Type"]))
        {
            return (null, $"The invoice type {row["Type"]} is not valid.");
        }

        if (row["Details"].AsArray().Any(x => !stockNumbers.Contains(x["STNumber"]?.ToString())))
        {
            return (null, "Body Stock Number is not exist.");
        }

        var invoice = row.DeepClone().AsObject();
        invoice["GuId"] = Guid.NewGuid().ToString();
        created.Add(invoice);
    }

    invoices.AddRange(created.Cast<JsonObject>());
    return (created.Select(x => (JsonNode)new JsonObject { ["GuId"] = x["GuId"].DeepClone(), ["Number"] = x["Number"].ToString() }).ToList(), null);
}));

app.MapPost("/api/Document/Put", (HttpRequest request) => Handle(request, body =>
{
    var created = new List<JsonNode>();
    foreach (var row in body["PutObject"].AsArray())
    {
        if (!IsDate((string)row["DocumentDate"]))
        {
            return (null, $"{row["DocumentDate"]} is not valid date");
        }

        var details = row["Details"].AsArray();
        foreach (var number in details.Select(x => (string)x["JobCostingNumber"]).Where(x => x != null && !jobs.Any(j => (string)j["JobNo"] == x)))
        {
            return (null, $"The job costing number {number} is not exist.");
        }

        if (details.Sum(x => (long)x["AmountBed"]) != details.Sum(x => (long)x["AmountBes"]))
        {
            return (null, "The debit and credit of the document are not equal.");
        }

        var document = row.DeepClone().AsObject();
        document["Number"] = (++documentNumber).ToString();
        created.Add(document);
    }

    documents.AddRange(created.Cast<JsonObject>());
    return (created.Select(x => (JsonNode)new JsonObject { ["Number"] = x["Number"].DeepClone() }).ToList(), null);
}));

app.Run();
