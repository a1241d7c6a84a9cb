/*
 * Checks the failure paths of the accounting and message tasks. Some tests build the invoice and
 * document services directly against the accounting replacement, with valid settings and one bad
 * field, and expect a specific exception type and message. Others run the stored tasks through the
 * host and expect a NotFound or Failed outcome, or an HTTP error. One test runs the
 * message-details task in memory with the SentAt gateway to check its time format.
 */
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;
using OrchardCore.Workflows;
using OrchardCore.Workflows.Models;
using Summary.Belvatro;
using Summary.Belvatro.Services;
using Summary.Belvatro.Settings;
using Summary.IPPanel;
using Summary.IPPanel.Services;
using Summary.IPPanel.Workflows.Task.Message.Details;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The rules and error paths the jobs rest on.
    /// </summary>
    [Collection("Servers")]
    public class RuleTests
    {
        private readonly Servers _servers;

        public RuleTests(Servers servers)
        {
            _servers = servers;
        }

        /// <summary>
        /// Valid connection settings pointing at the accounting replacement, for services built
        /// without the host; each read creates a fresh instance.
        /// </summary>
        private IOptions<BelvatroSettings> Settings => Options.Create(new BelvatroSettings
        {
            ApiAddress = _servers.BelvatroApi, UserName = "admin", UserPassword = "admin", SqlServerInstance = @"ACCOUNTING\SQL2019",
            DbName = "000011cy", DbUserName = "sa", DbUserPassword = "123@123",
        });

        /// <summary>
        /// Each row corrupts one request value and names the exception type and message text the
        /// service must raise for the package's reply.
        /// </summary>
        [Theory]
        [InlineData("DBPassword", "wrong", typeof(LoginFailedException), "DbUserName or DbUserPassword are incorrect.")]
        [InlineData("Server", "OTHER", typeof(LoginFailedException), "Server's name or Database's Name are incorrect.")]
        [InlineData("DataBaseName", "000012cy", typeof(LoginFailedException), "Server's name or Database's Name are incorrect.")]
        [InlineData("DataBaseName", "company", typeof(LoginFailedException), "The structure of Database name is incorrect.")]
        [InlineData("AuthPassword", "wrong", typeof(NotImplementedException), "The user name or password of the accounting package is incorrect.")]
        [InlineData("Date", "1403-07-31", typeof(InvalidDateException), "incorrect value: InvoiceDate & the incorrect value is: 14030731")]
        [InlineData("PayDue", "1402-12-30", typeof(InvalidDateException), "incorrect value: InvoicePayDue & the incorrect value is: 14021230")]
        [InlineData("STNumber", "99", typeof(InvalidStockNumberException), "The StockNumber is invalid for one or more items.")]
        public async Task InvoiceServiceMapsThePackageErrors(string field, string value, Type exception, string message)
        {
            var config = new BaseRequestInfo();
            // Sets the named property by reflection; with ?. a name that matches no property
            // leaves the request as constructed.
            typeof(BaseRequestInfo).GetProperty(field)?.SetValue(config, value);
            // The Date row parses 1403-07-31, which the expected message shows sent as the digits
            // 14030731; other rows use 1403-07-15, and PayDue follows the date unless its own row
            // sets it.
            var date = field == "Date" ? DateTime.Parse(value) : new DateTime(1403, 7, 15);
            var payDue = field == "PayDue" ? DateTime.Parse(value) : date;
            var details = new List<InvoiceDetailsRequestInfo> { new() { ItemNumber = "1", STNumber = field == "STNumber" ? value : "1", Quan = 2, Price = 1000 } };
            var service = new InvoiceService(new HttpRequestClient(new HttpClient()), Settings, NullLogger<InvoiceService>.Instance);

            // Assert.ThrowsAsync with a Type demands that exact type, so a subclass or a more
            // general exception fails the row.
            var error = await Assert.ThrowsAsync(exception, () => service.CreateAsync(config, null, "7", "1101", null, "2", "R-7", "B-7", "0", date, payDue, details));

            Assert.Contains(message, error.Message);
        }

        [Fact]
        public async Task DocumentServiceNamesTheInvalidDocumentDate()
        {
            var service = new DocumentService(new HttpRequestClient(new HttpClient()), Settings, NullLogger<DocumentService>.Instance);

            // Only the document date is bad here, and the message must name DocumentDate with the
            // date as 14030731.
            var error = await Assert.ThrowsAsync<InvalidDateException>(() => service.CreateAsync(new BaseRequestInfo(), null, "سند", new DateTime(1403, 7, 31), new List<DocumentDetailsRequestInfo>()));

            Assert.Contains("DocumentDate & the incorrect value is: 14030731", error.Message);
        }

        [Fact]
        public async Task ExtractJobDetailsTakesNotFoundWhenNothingMatches()
        {
            await _servers.EditTaskAsync("ExtractJobDetailsByInBelvatroTask", ("Filter", "filter"), ("Output", "Found"));

            // A Guid in the name makes a match with any existing job unlikely.
            var (outcome, input) = await _servers.RunAsync("ExtractJobDetailsByInBelvatroTask", new { filter = "نام بی مانند " + Guid.NewGuid() });

            Assert.Equal("NotFound", outcome);
            // On NotFound the task must write no key under its Found prefix.
            Assert.DoesNotContain(input.Properties(), x => x.Name.StartsWith("Found."));
        }

        [Fact]
        public async Task CreateInvoiceFailsForAnItemCountOfZero()
        {
            var (customer, _) = await _servers.CreateJobAsync();
            await _servers.EditInvoiceTaskAsync();

            // The customer doubles as cashier; only the item count of 0 separates this input from
            // the one that runs to Done in the type test below.
            Assert.Equal("Failed", (await _servers.RunAsync("CreateInvoiceInBelvatroTask", Servers.Invoice("فروش", customer, customer, count: "0"))).Outcome);
        }

        [Theory]
        [InlineData("CreateJobInBelvatroTask")]
        [InlineData("CreateInvoiceInBelvatroTask")]
        public async Task TasksFailWhenThePackageRefusesTheLogin(string task)
        {
            var (customer, _) = await _servers.CreateJobAsync();
            // The wrong password is posted on the task's own editor, not in the settings, so the
            // saved settings stay valid for other tests.
            var wrong = ("DbUserPassword", "wrong");
            await (task == "CreateJobInBelvatroTask"
                ? _servers.EditTaskAsync(task, wrong, ("Number", "number"), ("Name", "name"), ("AccountTypeForTax", "tax"), ("Output", "New"))
                : _servers.EditInvoiceTaskAsync(wrong));
            // Invoice returns object, so the anonymous job input converts to object and both
            // branches share a type.
            var input = task == "CreateJobInBelvatroTask"
                ? new { number = Random.Shared.Next(100000, 999999).ToString(), name = "x", tax = "1" }
                : Servers.Invoice("فروش", customer, customer);

            Assert.Equal("Failed", (await _servers.RunAsync(task, input)).Outcome);
        }

        /// <summary>
        /// Nine type names must run to Done; the last row's name is not among them and must take
        /// the Failed outcome.
        /// </summary>
        [Theory]
        [InlineData("فروش", "Done")]
        [InlineData("خرید", "Done")]
        [InlineData("رسید انبار", "Done")]
        [InlineData("برگشت فروش", "Done")]
        [InlineData("برگشت خرید", "Done")]
        [InlineData("سفارش فروش", "Done")]
        [InlineData("سفارش خرید", "Done")]
        [InlineData("انتقال بین انبار", "Done")]
        [InlineData("پیش فاکتور فروش", "Done")]
        [InlineData("فاکتور", "Failed")]
        public async Task CreateInvoiceMapsTheInvoiceTypeNamesToTheirCodes(string type, string outcome)
        {
            var (customer, _) = await _servers.CreateJobAsync();
            await _servers.EditInvoiceTaskAsync();

            Assert.Equal(outcome, (await _servers.RunAsync("CreateInvoiceInBelvatroTask", Servers.Invoice(type, customer, customer))).Outcome);
        }

        [Fact]
        public async Task GetMessageDetailsLetsTheGatewayErrorOutForAnUnknownBulkId()
        {
            await _servers.EditTaskAsync("GetMessageDetailsByInIPPanelTask", ("Filter", "bulk"), ("Output", "Sms"));

            var response = await _servers.PostRunAsync("GetMessageDetailsByInIPPanelTask", new { bulk = "1" });

            // The gateway's error does not become an outcome: the run answers 500 with the
            // gateway's message as the whole body.
            Assert.Equal(500, (int)response.StatusCode);
            Assert.Equal("Message 1 is not found.", await response.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task GetMessageDetailsWritesAnAfternoonTimeOnA24HourClock()
        {
            // The task is built directly with only the SentAt gateway, so no host or settings take
            // part; Output sets the key prefix.
            var task = new GetMessageDetailsByInIPPanelTask(null, null, new SentAt(new DateTime(2026, 12, 14, 13, 5, 0))) { Output = "Sms" };
            var context = new WorkflowExecutionContext();

            await task.ExecuteAsync(context, new ActivityContext { Activity = task });

            // 13:05 must stay 13:05 rather than 01:05, written as day, month, four-digit year and
            // seconds.
            Assert.Equal("14/12/2026 13:05:00", context.Input["Sms.Created.At"]);
            Assert.Equal("14/12/2026 13:05:00", context.Input["Sms.Sent.At"]);
        }

        /// <summary>
        /// A gateway whose every message was created and sent at the given time.
        /// </summary>
        private class SentAt(DateTime time) : IMessageService
        {
            /// <summary>
            /// Sending is not reached by the test that uses this gateway.
            /// </summary>
            public Task<SendMessageDataResponseInfo> SendMessageAsync(string token, string apiAddress, string message, string originator, string recipients) => throw new NotSupportedException();

            /// <summary>
            /// Every lookup, whatever the filter, returns a message whose Created_At and Sent_At
            /// both equal the given time.
            /// </summary>
            public Task<MessageInfo> GetDetailsByAsync(string apiAddress, string token, string filter) => Task.FromResult(new MessageInfo { Created_At = time, Sent_At = time });
        }
    }
}
