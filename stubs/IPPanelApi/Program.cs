// Replacement of the IPPanel SMS gateway's REST API: the credit, sending a message to a list of
// recipients and a sent message's details, kept in memory. Calls carry "Authorization: AccessKey <key>";
// replies are {status, code, messasge, data}, status 0 on success. The access key and the opening
// credit come from appsettings.json.
using System.Text.RegularExpressions;

var builder = WebApplication.CreateBuilder(args);
var app = builder.Build();
var accessKey = app.Configuration["AccessKey"];
var credit = app.Configuration.GetValue<decimal>("Credit");
var messages = new Dictionary<string, Dictionary<string, object>>();
var lastBulkId = 100000L;

IResult Reply(int httpStatus, string message, object data = null)
{
    return Results.Json(new { status = httpStatus == 200 ? 0 : httpStatus, code = httpStatus.ToString(), messasge = message, data }, statusCode: httpStatus);
}

// A call whose access key is not the account's is refused.
app.Use(async (context, next) =>
{
    var header = context.Request.Headers.Authorization.ToString();
    if (header != "AccessKey " + accessKey)
    {
        await Reply(401, "Access key is not valid.").ExecuteAsync(context);
        return;
    }

    await next();
});

app.MapGet("/v1/credit", () => Reply(200, "", new { credit }));

app.MapPost("/v1/messages", (IFormCollection form) =>
{
    string text = form["message"], originator = form["originator"];
    var recipients = form["recipients"].ToString().Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
    if (recipients.Length == 0 || string.IsNullOrEmpty(text))
    {
        return Reply(400, "Recipients and message are required.");
    }

    // A page holds 160 Latin or 70 Persian characters; a longer text goes in pages of 153 or 67.
    var unicode = text.Any(x => x > 127);
    var pages = text.Length <= (unicode ? 70 : 160) ? 1 : (int)Math.Ceiling(text.Length / (unicode ? 67.0 : 153.0));
    var valid = recipients.Count(x => Regex.IsMatch(x, @"^(\+98|0098|0)?9\d{9}$"));
    var cost = pages * recipients.Length;
    var payback = pages * (recipients.Length - valid);
    lock (messages)
    {
        if (cost - payback > credit)
        {
            return Reply(402, "Credit is not enough.");
        }

        credit -= cost - payback;
        var now = DateTime.Now;
        messages[(++lastBulkId).ToString()] = new Dictionary<string, object>
        {
            ["bulk_id"] = lastBulkId.ToString(),
            ["number"] = originator,
            ["message"] = text,
            ["status"] = "finish",
            ["type"] = "normal",
            ["confirm_state"] = "confirmed",
            ["created_at"] = now,
            ["sent_at"] = now,
            ["recipients_count"] = recipients.Length.ToString(),
            ["valid_recipients_count"] = valid.ToString(),
            ["page"] = pages.ToString(),
            ["cost"] = cost.ToString(),
            ["payback_cost"] = payback.ToString(),
            ["description"] = "",
        };
        return Reply(200, "", new { bulk_id = lastBulkId });
    }
}).DisableAntiforgery();

app.MapGet("/v1/messages/{bulkId?}", (string bulkId) =>
{
    lock (messages)
    {
        return messages.TryGetValue(bulkId ?? "", out var message)
            ? Reply(200, "", new { message })
            : Reply(404, $"Message {bulkId} is not found.");
    }
});

app.Run();
