/*
 * Both methods fill the blank connection fields of the caller's config from BelvatroSettings and
 * wrap it in an anonymous payload. They POST that payload through HttpRequestClient to the Job
 * endpoint under the chosen API address, then turn the response's ErrorMessage into exceptions
 * before returning the first result row. GetByAsync sends one filter string and asks for a single
 * row. CreateAsync sends one account inside a PutObject array. Both write the defaults into the
 * passed config object itself, so the caller sees the filled values after the call.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using OrchardCore.Workflows;
using Summary.Belvatro.Settings;

namespace Summary.Belvatro.Services
{
    /// <summary>
    /// Looks up or creates detail accounts through the package's Job endpoint.
    /// </summary>
    public class JobService : IJobService
    {
        /// <summary>
        /// Both methods post through this client and name JobResponseModel as the result type.
        /// </summary>
        private readonly HttpRequestClient _client;
        private readonly BelvatroSettings _settings;
        private readonly ILogger _logger;

        public JobService(HttpRequestClient client, IOptions<BelvatroSettings> options, ILogger<JobService> logger)
        {
            _client = client;
            // The settings are read once here, and every fallback in both methods comes from this
            // one instance.
            _settings = options.Value;
            _logger = logger;
        }

        /// <summary>
        /// Returns the first job whose name or description matches the filter; the query asks for
        /// only one row.
        /// </summary>
        public async Task<JobInfo> GetByAsync(BaseRequestInfo config, string apiAddress, string filter)
        {
            // A null, empty or whitespace-only address falls back to the configured one. The path
            // is appended as is, so an address ending in "/" produces "//api".
            apiAddress = string.IsNullOrWhiteSpace(apiAddress) ? _settings.ApiAddress : apiAddress;
            
            // The passed config is changed in place, and whitespace-only values count as blank.
            // For example, a Server of " " becomes SqlServerInstance.
            config.Server = string.IsNullOrWhiteSpace(config.Server) ? _settings.SqlServerInstance : config.Server;
            config.AuthUser = string.IsNullOrWhiteSpace(config.AuthUser) ? _settings.UserName : config.AuthUser;
            config.AuthPassword = string.IsNullOrWhiteSpace(config.AuthPassword) ? _settings.UserPassword : config.AuthPassword;
            config.DataBaseName = string.IsNullOrWhiteSpace(config.DataBaseName) ? _settings.DbName : config.DataBaseName;
            config.DBUserName = string.IsNullOrWhiteSpace(config.DBUserName) ? _settings.DbUserName : config.DBUserName;
            config.DBPassword = string.IsNullOrWhiteSpace(config.DBPassword) ? _settings.DbUserPassword : config.DBPassword;

            // The single filter string is sent as both JobName and JobDescription.
            var data = new
            {
                Config = config,
                GetObject = new
                {
                    Filter = new { JobName = filter, JobDescription = filter }
                }
            };

            // Errors, including login errors, are not mapped here; any error becomes
            // NotImplementedException.
            var response = await _client.SendPostRequestAsync<JobResponseModel>(apiAddress + "/api/Job/Get?RowStart=0&RowCount=1", data);

            // The error is checked before Result, so a response that carries both an error and
            // rows still throws.
            if (response.ErrorMessage != null)
            {
                throw new NotImplementedException(response.ErrorMessage);
            }

            // A null Result and an empty list give the same NotFoundException, and its message
            // includes the filter text.
            if (response.Result == null || !response.Result.Any())
            {
                throw new NotFoundException($"No job matches the filter '{filter}'.");
            }

            // RowCount=1 limits the query to one row, so this is that row.
            return response.Result.First();
        }

        /// <summary>
        /// Most fields are sent as given; only accountTypeForTax and accountTypeLaw are changed
        /// before sending.
        /// </summary>
        public async Task<JobInfo> CreateAsync(BaseRequestInfo config, string apiAddress, string groupNumber, string number, string name, string description, string discountLevel, string telphone, string email, string web, string city, string state, string address, string country, string zipCode, string taxCode, string tlx, string title, string mobile, string bankNumber, string defaultDiscountPercent, string message, string cityCode, string accountTypeForTax, string accountTypeLaw, string meliCode, string taxCityCode, string nationalId)
        {
            apiAddress = string.IsNullOrWhiteSpace(apiAddress) ? _settings.ApiAddress : apiAddress;


            // This is the same in-place defaulting as in GetByAsync, so a config reused across
            // calls keeps the filled values.
            config.Server = string.IsNullOrWhiteSpace(config.Server) ? _settings.SqlServerInstance : config.Server;
            config.AuthUser = string.IsNullOrWhiteSpace(config.AuthUser) ? _settings.UserName : config.AuthUser;
            config.AuthPassword = string.IsNullOrWhiteSpace(config.AuthPassword) ? _settings.UserPassword : config.AuthPassword;
            config.DataBaseName = string.IsNullOrWhiteSpace(config.DataBaseName) ? _settings.DbName : config.DataBaseName;
            config.DBUserName = string.IsNullOrWhiteSpace(config.DBUserName) ? _settings.DbUserName : config.DBUserName;
            config.DBPassword = string.IsNullOrWhiteSpace(config.DBPassword) ? _settings.DbUserPassword : config.DBPassword;

            // AccountType is fixed at 1, and allUnshares is fixed at 0. AccountTypeForTax is
            // parsed as a byte and then incremented, so "2" is sent as the int 3. A null,
            // non-numeric or out-of-range value throws before any request is made. A null
            // AccountTypeLaw is sent as "0".
            var data = new
            {
                PutObject = new[] {
                    new {JobGroupNumber = groupNumber , JobNumber = number , JobName = name , JobDescription = description , JobDiscountLevel = discountLevel , TelephoneNumber1 = telphone , EMail = email , Web = web , Address1 = address , City = city , State = state , ZipCode = zipCode , Country = country , EconomicCode = taxCode , TelexNumber = tlx , Title = title , Mobile = mobile , JobTafsili2 = bankNumber , DefaultDiscPercent = defaultDiscountPercent , Message = message , CityCode = cityCode , AccountType = 1 , AccountTypeForTax = byte.Parse(accountTypeForTax) + 1 , AccountTypeLaw = accountTypeLaw == null ? "0" : accountTypeLaw , MelliCode = meliCode , TaxCityCode = taxCityCode , NationalID = nationalId , allUnshares = 0 }
                },
                Config = config
            };

            // The Put request has no row-range query string, unlike Get.
            var response = await _client.SendPostRequestAsync<JobResponseModel>(apiAddress + "/api/Job/Put", data);

            // The substring checks run in this order and use case-sensitive Contains, so the first
            // match decides the exception. For example, a message containing both "Login failed"
            // and "CYAAAA01" reports the credentials message.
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

            // Any other non-null message, including one that only partly matches the texts above,
            // ends up here.
            if (response.ErrorMessage != null)
            {
                throw new NotImplementedException(response.ErrorMessage);
            }

            // Returns the first result row and throws if none came back.
            return response.Result.First();
        }
    }
}
