/*
 * Posts one invoice to the remote API and maps the reply to the created invoice or a typed
 * exception. Blank connection fields and a blank API address are filled from BelvatroSettings, and
 * the type gets a default. The number and type are parsed, both dates are formatted as yyyyMMdd,
 * and then known phrases in the error text are checked in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using OrchardCore.Workflows;
using Summary.Belvatro.Settings;

namespace Summary.Belvatro.Services
{
    public class InvoiceService : IInvoiceService
    {
        private readonly HttpRequestClient _client;
        private readonly BelvatroSettings _settings;
        private readonly ILogger _logger;

        public InvoiceService(HttpRequestClient client, IOptions<BelvatroSettings> options, ILogger<InvoiceService> logger)
        {
            _client = client;
            _settings = options.Value;
            _logger = logger;
        }

        /// <summary>
        /// number must parse as an int and type as a byte, or int.Parse or byte.Parse throws before
        /// any request is sent; config is updated in place.
        /// </summary>
        public async Task<InvoiceInfo> CreateAsync(BaseRequestInfo config
            , string apiAddress, string number, string accounNumber, string jobCostingNumber, string type, string generalReference, string bijak, string discountAmount, DateTime date, DateTime payDue, IList<InvoiceDetailsRequestInfo> details)
        {
            apiAddress = string.IsNullOrWhiteSpace(apiAddress) ? _settings.ApiAddress : apiAddress;


            config.Server = string.IsNullOrWhiteSpace(config.Server) ? _settings.SqlServerInstance : config.Server;
            config.AuthUser = string.IsNullOrWhiteSpace(config.AuthUser) ? _settings.UserName : config.AuthUser;
            config.AuthPassword = string.IsNullOrWhiteSpace(config.AuthPassword) ? _settings.UserPassword : config.AuthPassword;
            config.DataBaseName = string.IsNullOrWhiteSpace(config.DataBaseName) ? _settings.DbName : config.DataBaseName;
            config.DBUserName = string.IsNullOrWhiteSpace(config.DBUserName) ? _settings.DbUserName : config.DBUserName;
            config.DBPassword = string.IsNullOrWhiteSpace(config.DBPassword) ? _settings.DbUserPassword : config.DBPassword;
            // A blank type becomes "2", which byte.Parse then turns into 2.
            type = string.IsNullOrWhiteSpace(type) ? "2" : type;

            // discountAmount stays a string, while number and type are sent as numbers; details go
            // out unchanged.
            var data = new
            {
                Config = config,
                PutObject = new[]
                {
                    new { Number = int.Parse(number), AccountNumber = accounNumber,JobCostingNumber = jobCostingNumber, Type = byte.Parse(type), GeneralReference = generalReference, Bijak = bijak, LumpSumDiscAmount = discountAmount, InvDate = date.ToString("yyyyMMdd"), InvPayDue = payDue.ToString("yyyyMMdd"), Details = details }
                }
            };

            var response = await _client.SendPostRequestAsync<InvoiceResponseModel>(apiAddress + "/api/Invoice/Put", data);

            // The first matching phrase wins; the three login checks use the same messages as the
            // document service.
            if (response.ErrorMessage != null && response.ErrorMessage.Contains("Login failed"))
            {
                throw new LoginFailedException("DbUserName or DbUserPassword are incorrect.");
            }

            if (response.ErrorMessage != null && response.ErrorMessage.Contains("suitable license does not exist for connecting"))
            {
                throw new LoginFailedException("Server's name or Database's Name are incorrect.");
            }

            if (response.ErrorMessage != null && response.ErrorMessage.Contains("CYAAAA01"))
            {
                throw new LoginFailedException("The structure of Database name is incorrect.");
            }

            if (response.ErrorMessage != null && response.ErrorMessage.Contains("is not valid date"))
            {
                // The word before the first space is taken as the rejected date text.
                var invalidValue = response.ErrorMessage.Substring(0, response.ErrorMessage.IndexOf(' '));

                // This tells which date was rejected by comparing that word with the formatted
                // invoice date. Any other value is attributed to the pay-due date, and when both
                // dates format alike InvoiceDate is chosen.
                var field = data.PutObject.Any(x => x.InvDate == invalidValue) ? "InvoiceDate" : "InvoicePayDue";

                throw new InvalidDateException($"The date is invalid. field's name which has incorrect value: {field} & the incorrect value is: {invalidValue}");
            }

            // This is raised for the whole request and does not say which line's stock number
            // failed.
            if (response.ErrorMessage != null && response.ErrorMessage.Contains("Body Stock Number is not exist."))
            {
                throw new InvalidStockNumberException($"The StockNumber is invalid for one or more items.");
            }

            if (response.ErrorMessage != null)
            {
                // Unrecognized error text is rethrown as a NotImplementedException with the raw
                // message.
                throw new NotImplementedException(response.ErrorMessage);
            }

            // Returns the first invoice in Result, or null if the list is empty.
            return response.Result.FirstOrDefault();
        }
    }
}
