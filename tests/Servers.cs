/*
 * Starts the accounting and message replacements and the host inside the test process, each from
 * its assembly's entry point on a background thread. It then saves valid settings that point the
 * host at both replacements. Tests reach everything through one shared instance: they post editor
 * forms to configure a task, post JSON to run it, and read the single outcome and resulting input.
 * Helpers that change settings accept overrides, so a test can break one field and restore the
 * rest.
 */
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// xUnit creates one Servers for every test class in this collection and runs those tests one
    /// at a time, which the shared task and settings edits rely on.
    /// </summary>
    [CollectionDefinition("Servers")]
    public class ServersCollection : ICollectionFixture<Servers>
    {
    }

    /// <summary>
    /// The two web-API replacements and the host, started in this process on free ports of
    /// 127.0.0.1, with both settings pages saved to point at the replacements.
    /// </summary>
    public class Servers
    {
        /// <summary>
        /// Valid accounting connection fields; ApiAddress is added when saving, once the
        /// replacement's URL is known.
        /// </summary>
        public static readonly (string, string)[] BelvatroSettings =
        {
            ("UserName", "admin"), ("UserPassword", "admin"), ("SqlServerInstance", @"ACCOUNTING\SQL2019"),
            ("DbName", "000011cy"), ("DbUserName", "sa"), ("DbUserPassword", "123@123"),
        };

        public Servers()
        {
            var root = AppContext.BaseDirectory;
            // Walks up from the test output directory until a folder holds Summary.slnx; that
            // folder becomes the host's content root and holds the stubs folder.
            while (!File.Exists(Path.Combine(root, "Summary.slnx")))
            {
                root = Path.GetDirectoryName(root);
            }

            BelvatroApi = Start("BelvatroApi", Path.Combine(root, "stubs", "BelvatroApi"));
            IPPanelApi = Start("IPPanelApi", Path.Combine(root, "stubs", "IPPanelApi"));
            // Settings are saved after the host starts, because saving posts to the host and needs
            // both replacement URLs.
            Host = new HttpClient { BaseAddress = new Uri(Start("Host", root)) };
            // A constructor cannot await, so the posts block until done; a failed save throws and
            // the fixture fails.
            SaveBelvatroSettingsAsync().GetAwaiter().GetResult();
            SaveIPPanelSettingsAsync("ippanel-test-key").GetAwaiter().GetResult();
        }

        public string BelvatroApi { get; }
        public string IPPanelApi { get; }
        public HttpClient Host { get; }

        private static string Start(string assembly, string contentRoot)
        {
            // Binding to port 0 lets the OS pick a free port; the listener is stopped so the
            // server can bind that port itself.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var url = $"http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}";
            listener.Stop();
            var args = new[] { "--urls", url, "--contentRoot", contentRoot, "--Logging:LogLevel:Default=Warning" };
            // Loads the assembly by name and calls its entry point with the arguments;
            // IsBackground lets the test process exit while the server still runs.
            new Thread(() => Assembly.Load(assembly).EntryPoint.Invoke(null, new object[] { args })) { IsBackground = true }.Start();
            for (var i = 0; ; i++)
            {
                // Polls until the port accepts a connection: up to 300 failures are caught with a
                // 100 ms pause, about 30 seconds, after which the next SocketException escapes.
                try
                {
                    using var client = new TcpClient("127.0.0.1", new Uri(url).Port);
                    return url;
                }
                catch (SocketException) when (i < 300)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public Task<HttpResponseMessage> PostFormAsync(string path, IEnumerable<(string Name, string Value)> fields)
        {
            return Host.PostAsync(path, new FormUrlEncodedContent(fields.Select(x => KeyValuePair.Create(x.Name, x.Value))));
        }

        /// <summary>
        /// Saves the valid connection settings, with the given fields changed.
        /// </summary>
        public async Task SaveBelvatroSettingsAsync(params (string, string)[] changes)
        {
            // Example: changes (DbUserPassword, wrong) drop that default and append the new pair,
            // keeping the other five plus ApiAddress; no changes saves the valid set.
            var fields = BelvatroSettings.Append(("ApiAddress", BelvatroApi)).Where(x => changes.All(c => c.Item1 != x.Item1)).Concat(changes);
            (await PostFormAsync("/admin/settings/Belvatro", fields)).EnsureSuccessStatusCode();
        }

        public async Task SaveIPPanelSettingsAsync(string token)
        {
            (await PostFormAsync("/admin/settings/IPPanel", new[] { ("ApiAddress", IPPanelApi), ("Token", token), ("Originator", "3000505") })).EnsureSuccessStatusCode();
        }

        /// <summary>
        /// Each pair posts a task property with the input key or output prefix it should use, as in
        /// (Filter, filter); the post must succeed.
        /// </summary>
        public async Task EditTaskAsync(string task, params (string, string)[] fields)
        {
            (await PostFormAsync("/admin/activities/" + task, fields)).EnsureSuccessStatusCode();
        }

        public Task<HttpResponseMessage> PostRunAsync(string task, object input)
        {
            // Serializes the input as JSON and checks no status, for tests that expect an error.
            return Host.PostAsync("/workflows/" + task, new StringContent(JsonConvert.SerializeObject(input), Encoding.UTF8, "application/json"));
        }

        /// <summary>
        /// Runs the stored task; its single outcome and the input after the run.
        /// </summary>
        public async Task<(string Outcome, JObject Input)> RunAsync(string task, object input)
        {
            var response = await PostRunAsync(task, input);
            var body = await response.Content.ReadAsStringAsync();
            // The body is the assertion message, so a failing run shows the host's error text.
            Assert.True(response.IsSuccessStatusCode, body);
            var result = JObject.Parse(body);
            return ((string)result["Outcomes"].Single(), (JObject)result["Input"]);
        }

        /// <summary>
        /// Creates a job through the create-job task; its number and name.
        /// </summary>
        public async Task<(string Number, string Name)> CreateJobAsync()
        {
            var number = Random.Shared.Next(100000, 999999).ToString();
            await EditTaskAsync("CreateJobInBelvatroTask", ("Number", "number"), ("Name", "name"), ("Description", "description"), ("AccountTypeForTax", "tax"), ("Output", "New"));
            // The name is a fixed prefix plus the number, so each job's name is as unique as its
            // number.
            var (outcome, _) = await RunAsync("CreateJobInBelvatroTask", new { number, name = "مشتری " + number, description = "تهران", tax = "1" });
            Assert.Equal("Done", outcome);
            return (number, "مشتری " + number);
        }

        public Task EditInvoiceTaskAsync(params (string, string)[] connection)
        {
            // Connection overrides go first, followed by the mapping of each invoice field to its
            // input key and of the two output prefixes, Inv and Doc.
            return EditTaskAsync("CreateInvoiceInBelvatroTask", connection.Concat(new[]
            {
                ("Number", "number"), ("AccountNumber", "account"), ("JobCostingNumber", "customer"), ("Type", "type"),
                ("GeneralReference", "reference"), ("Date", "date"), ("PayDue", "due"), ("InvoiceItemCount", "count"),
                ("InvoiceItemFormat", "item"), ("ProductFewDetailsInfo", "few"), ("ProductCodeDetailsInfo", "code"),
                ("ProductPriceDetailsInfo", "price"), ("OutputInvoice", "Inv"), ("AccountNumberBedehkar", "cash"),
                ("JobCostingNumberBedehkar", "cashier"), ("Amount", "amount"), ("OutputDocument", "Doc"),
            }).ToArray());
        }

        public static object Invoice(string type, string customer, string cashier, string count = "1", string date = "1403/07/15")
        {
            // Keys match the mappings in EditInvoiceTaskAsync; number, account, cash and amount
            // are fixed, while customer, cashier, type, count and date may vary.
            return new { number = "42", account = "1101", customer, type, reference = "R-42", date, due = "1403/08/15", count, cash = "1201", cashier, amount = "150000" };
        }
    }
}
