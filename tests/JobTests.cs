/*
 * Runs each workflow task end to end over HTTP. A test first posts the task's editor form through
 * the shared fixture, pairing task properties with keys of the run input and naming an output
 * prefix. It then posts a JSON input to run the task and reads back the single outcome and the
 * input with the keys the task wrote. Settings tests break one saved value, check that a run sees
 * it, and restore the valid values in finally. Because one host is shared, each test configures
 * the task it runs instead of relying on earlier edits.
 */
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// One test a job, through the host as it loads the modules, against the web-API replacements.
    /// </summary>
    [Collection("Servers")]
    public class JobTests
    {
        /// <summary>
        /// One fixture instance, created by xUnit for the whole collection and passed in here, so
        /// every test uses the same host and replacements.
        /// </summary>
        private readonly Servers _servers;

        public JobTests(Servers servers)
        {
            _servers = servers;
        }

        [Fact]
        public async Task HostEnablesEveryFeatureAndShowsEveryTaskEditor()
        {
            var dashboard = await _servers.Host.GetStringAsync("/admin");
            var tasks = new[] { "ExtractJobDetailsByInBelvatroTask", "CreateJobInBelvatroTask", "CreateInvoiceInBelvatroTask", "SendMessageInIPPanelTask", "GetCreditInIPPanelTask", "GetMessageDetailsByInIPPanelTask" };
            foreach (var task in tasks)
            {
                Assert.Contains($"href=\"/admin/activities/{task}\"", dashboard);
                var editor = await _servers.Host.GetStringAsync("/admin/activities/" + task);
                Assert.Contains("<form method=\"post\">", editor);
                // Each field posts once, a password is masked and every fieldset is closed.
                var names = Regex.Matches(editor, "<input[^>]* name=\"(\\w+)\"").Select(x => x.Groups[1].Value).ToList();
                // Distinct keeps first-seen order, so the two lists are equal only when no input
                // name repeats.
                Assert.Equal(names.Distinct(), names);
                // Matches any input tag with text ending in Password followed by a quote, such as
                // name="DbUserPassword", and requires that same tag to carry type="password".
                Assert.All(Regex.Matches(editor, "<input[^>]*Password\"[^>]*>"), x => Assert.Contains("type=\"password\"", x.Value));
                Assert.Equal(Regex.Matches(editor, "<fieldset").Count, Regex.Matches(editor, "</fieldset>").Count);
            }
        }

        [Fact]
        public async Task BelvatroSettingsAreSavedAndUsedAfterTheShellReload()
        {
            Assert.Contains("href=\"/admin/settings/Belvatro\"", await _servers.Host.GetStringAsync("/admin"));
            // Configures the extract task while the settings are still valid, mapping its filter
            // to the input key used by the run below.
            await _servers.EditTaskAsync("ExtractJobDetailsByInBelvatroTask", ("Filter", "filter"), ("Output", "Job"));
            try
            {
                await _servers.SaveBelvatroSettingsAsync(("DbUserPassword", "wrong"));
                Assert.Contains("value=\"wrong\"", await _servers.Host.GetStringAsync("/admin/settings/Belvatro"));
                var refused = await _servers.PostRunAsync("ExtractJobDetailsByInBelvatroTask", new { filter = "x" });
                // The error names user 'sa', the DbUserName from the fixture's defaults, so the
                // run used the newly saved password after the reload.
                Assert.Contains("Login failed for user 'sa'", await refused.Content.ReadAsStringAsync());
            }
            finally
            {
                // Restores the valid settings even if an assertion above fails, since later tests
                // share this host.
                await _servers.SaveBelvatroSettingsAsync();
            }

            // CreateJobAsync asserts a Done outcome, so this shows the restored settings are in
            // use again.
            await _servers.CreateJobAsync();
        }

        [Fact]
        public async Task IPPanelSettingsAreSavedAndUsedAfterTheShellReload()
        {
            Assert.Contains("href=\"/admin/settings/IPPanel\"", await _servers.Host.GetStringAsync("/admin"));
            await _servers.EditTaskAsync("GetCreditInIPPanelTask");
            try
            {
                await _servers.SaveIPPanelSettingsAsync("wrong-key");
                // A post that the settings' own check refuses keeps the saved settings.
                var invalid = await _servers.PostFormAsync("/admin/settings/IPPanel", new[] { ("ApiAddress", ""), ("Token", "x"), ("Originator", "1") });
                Assert.Contains("The ApiAddress field is required.", await invalid.Content.ReadAsStringAsync());
                var page = await _servers.Host.GetStringAsync("/admin/settings/IPPanel");
                // ApiAddress was posted empty, so finding the replacement's address here shows the
                // page holds the stored values, not the refused form's.
                Assert.Contains($"value=\"{_servers.IPPanelApi}\"", page);
                Assert.Contains("value=\"wrong-key\"", page);
                // PostRunAsync is used because it checks no status, while RunAsync asserts success
                // before the body could be read.
                var refused = await _servers.PostRunAsync("GetCreditInIPPanelTask", new { });
                Assert.Contains("Access key is not valid.", await refused.Content.ReadAsStringAsync());
            }
            finally
            {
                await _servers.SaveIPPanelSettingsAsync("ippanel-test-key");
            }

            Assert.Equal("Done", (await _servers.RunAsync("GetCreditInIPPanelTask", new { })).Outcome);
        }

        [Fact]
        public async Task ExtractJobDetailsFindsACreatedJob()
        {
            var (number, name) = await _servers.CreateJobAsync();
            // Output Found makes the task write its results under keys prefixed Found., as read
            // below.
            await _servers.EditTaskAsync("ExtractJobDetailsByInBelvatroTask", ("Filter", "filter"), ("Output", "Found"));

            var (outcome, input) = await _servers.RunAsync("ExtractJobDetailsByInBelvatroTask", new { filter = name });

            Assert.Equal("Done", outcome);
            Assert.Equal(number, (string)input["Found.JobNo"]);
            Assert.Equal(name, (string)input["Found.JobName"]);
            // The description is the fixed value CreateJobAsync gives every job it creates.
            Assert.Equal("تهران", (string)input["Found.JobDescription"]);
            Assert.NotEmpty((string)input["Found.GuId"]);
        }

        [Fact]
        public async Task CreateJobWritesTheNewJobAndRefusesItsNumberTwice()
        {
            await _servers.EditTaskAsync("CreateJobInBelvatroTask", ("Number", "number"), ("Name", "name"), ("AccountTypeForTax", "tax"), ("Output", "New"));
            // The number is random in 100000 to 999998, so a job made by an earlier run is
            // unlikely to hold it; tax is 0 here while CreateJobAsync uses 1.
            var job = new { number = Random.Shared.Next(100000, 999999).ToString(), name = "فروشگاه", tax = "0" };

            var (outcome, input) = await _servers.RunAsync("CreateJobInBelvatroTask", job);

            Assert.Equal("Done", outcome);
            Assert.Equal(job.number, (string)input["New.JobNo"]);
            Assert.Equal("فروشگاه", (string)input["New.JobName"]);
            Assert.NotEmpty((string)input["New.GuId"]);
            // Running the same input again reuses the number, and the task must take the Failed
            // outcome instead of creating a second job.
            Assert.Equal("Failed", (await _servers.RunAsync("CreateJobInBelvatroTask", job)).Outcome);
        }

        [Fact]
        public async Task CreateInvoiceNumbersTheInvoiceAndItsVoucher()
        {
            // Two separate jobs: one passed as customer, the other as cashier, which
            // EditInvoiceTaskAsync maps to JobCostingNumberBedehkar.
            var (customer, _) = await _servers.CreateJobAsync();
            var (cashier, _) = await _servers.CreateJobAsync();
            await _servers.EditInvoiceTaskAsync();

            var (outcome, input) = await _servers.RunAsync("CreateInvoiceInBelvatroTask", Servers.Invoice("فروش", customer, cashier));
            var (_, next) = await _servers.RunAsync("CreateInvoiceInBelvatroTask", Servers.Invoice("فروش", customer, cashier));

            Assert.Equal("Done", outcome);
            // 42 is the fixed number Servers.Invoice puts in every invoice input, echoed back
            // under the Inv prefix.
            Assert.Equal("42", (string)input["Inv.Number"]);
            Assert.NotEmpty((string)input["Inv.GuId"]);
            // If the first run's document number is 17, the second must be 18; this holds because
            // tests in the collection run one at a time.
            Assert.Equal(int.Parse((string)input["Doc.Number"]) + 1, int.Parse((string)next["Doc.Number"]));
        }

        [Fact]
        public async Task SendMessageWritesTheBulkId()
        {
            await _servers.EditTaskAsync("SendMessageInIPPanelTask", ("Recipients", "to"), ("Message", "text"));

            var (outcome, input) = await _servers.RunAsync("SendMessageInIPPanelTask", new { to = "09121234567", text = "سلام" });

            Assert.Equal("Done", outcome);
            Assert.True((long)input["Output.IPPanel.Send.Message.Bulk.Id"] > 0);
        }

        [Fact]
        public async Task GetCreditReadsTheCreditAsAWholeNumberThatASendLowers()
        {
            await _servers.EditTaskAsync("GetCreditInIPPanelTask");
            await _servers.EditTaskAsync("SendMessageInIPPanelTask", ("Recipients", "to"), ("Message", "text"));
            using var gateway = new HttpClient();
            gateway.DefaultRequestHeaders.Add("Authorization", "AccessKey ippanel-test-key");

            var before = (await _servers.RunAsync("GetCreditInIPPanelTask", new { })).Input["Output.IPPanel.Message.Credit"];
            var exact = (decimal)JObject.Parse(await gateway.GetStringAsync(_servers.IPPanelApi + "/v1/credit"))["data"]["credit"];
            await _servers.RunAsync("SendMessageInIPPanelTask", new { to = "09121234567,09351234567", text = "سلام" });
            var after = (await _servers.RunAsync("GetCreditInIPPanelTask", new { })).Input["Output.IPPanel.Message.Credit"];

            // The task must write a JSON integer that drops the fraction: an exact credit of
            // 1234.75 must appear as 1234.
            Assert.Equal(JTokenType.Integer, before.Type);
            Assert.Equal(decimal.Truncate(exact), (decimal)before);
            // The send went to two recipients, so the credit must drop by exactly 2.
            Assert.Equal((int)before - 2, (int)after);
        }

        [Fact]
        public async Task GetMessageDetailsReadsASentMessage()
        {
            await _servers.EditTaskAsync("SendMessageInIPPanelTask", ("Recipients", "to"), ("Message", "text"));
            await _servers.EditTaskAsync("GetMessageDetailsByInIPPanelTask", ("Filter", "bulk"), ("Output", "Sms"));
            // The recipient list has two entries, and 123 is expected to be the one not counted as
            // valid, giving the counts 2 and 1 below.
            var sent = await _servers.RunAsync("SendMessageInIPPanelTask", new { to = "09121234567,123", text = "فاکتور شما صادر شد" });

            var (outcome, input) = await _servers.RunAsync("GetMessageDetailsByInIPPanelTask", new { bulk = sent.Input["Output.IPPanel.Send.Message.Bulk.Id"] });

            Assert.Equal("Done", outcome);
            Assert.Equal("فاکتور شما صادر شد", (string)input["Sms.Message"]);
            // 3000505 is the Originator the fixture saves in the message settings.
            Assert.Equal("3000505", (string)input["Sms.Number"]);
            Assert.Equal("2", (string)input["Sms.Recipients.Count"]);
            Assert.Equal("1", (string)input["Sms.Valid.Recipients.Count"]);
            Assert.Equal("1", (string)input["Sms.Page"]);
        }
    }
}
