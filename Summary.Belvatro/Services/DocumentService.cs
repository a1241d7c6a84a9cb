/*
 * Posts one accounting document to the remote API and turns the reply into a result or a typed
 * exception. Blank connection fields and a blank API address fall back to BelvatroSettings. The
 * request wraps the config and a one-element PutObject array, and known phrases in the error text
 * are checked in a fixed order.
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
    public class DocumentService : IDocumentService
    {
        private readonly HttpRequestClient _client;
        private readonly BelvatroSettings _settings;
        private readonly ILogger _logger;

        public DocumentService(HttpRequestClient client, IOptions<BelvatroSettings> options, ILogger<DocumentService> logger)
        {
            _client = client;
            _settings = options.Value;
            _logger = logger;
        }

        /// <summary>
        /// The fallback values are written into the caller's config object itself, so that instance
        /// leaves with the settings values filled in.
        /// </summary>
        public async Task<DocumentInfo> CreateAsync(BaseRequestInfo config
            , string apiAddress, string description, DateTime date, IList<DocumentDetailsRequestInfo> body)
        {
            // Null, empty or whitespace-only values use the configured address.
            apiAddress = string.IsNullOrWhiteSpace(apiAddress) ? _settings.ApiAddress : apiAddress;


            config.Server = string.IsNullOrWhiteSpace(config.Server) ? _settings.SqlServerInstance : config.Server;
            config.AuthUser = string.IsNullOrWhiteSpace(config.AuthUser) ? _settings.UserName : config.AuthUser;
            config.AuthPassword = string.IsNullOrWhiteSpace(config.AuthPassword) ? _settings.UserPassword : config.AuthPassword;
            config.DataBaseName = string.IsNullOrWhiteSpace(config.DataBaseName) ? _settings.DbName : config.DataBaseName;
            config.DBUserName = string.IsNullOrWhiteSpace(config.DBUserName) ? _settings.DbUserName : config.DBUserName;
            config.DBPassword = string.IsNullOrWhiteSpace(config.DBPassword) ? _settings.DbUserPassword : config.DBPassword;

            // The document date is sent as yyyyMMdd text; body rows are sent unchanged as Details.
            var data = new
            {
                Config = config,
                PutObject = new[]
                {
                    new { Description = description, DocumentDate = date.ToString("yyyyMMdd"), Details = body }
                }
            };

            var response = await _client.SendPostRequestAsync<DocumentResponseModel>(apiAddress + "/api/Document/Put", data);

            // The checks run in this order and the first phrase found decides the exception; each
            // message names the setting that is probably wrong.
            if (response.ErrorMessage != null && response.ErrorMessage.Contains("Login failed"))
            {
                throw new LoginFailedException("DbUserName or DbUserPassword are incorrect.");
            }

            if (response.ErrorMessage != null && response.ErrorMessage.Contains("suitable license does not exist for connecting"))
            {
                throw new LoginFailedException("Server's name or Database's Name are incorrect.");
            }

            // The marker CYAAAA01 is matched as plain text and reported as a login failure about
            // the database name structure.
            if (response.ErrorMessage != null && response.ErrorMessage.Contains("CYAAAA01"))
            {
                throw new LoginFailedException("The structure of Database name is incorrect.");
            }

            if (response.ErrorMessage != null && response.ErrorMessage.Contains("is not valid date"))
            {
                // The text before the first space is taken as the rejected value, so an error that
                // begins with the sent date text reports that text.
                var invalidValue = response.ErrorMessage.Substring(0, response.ErrorMessage.IndexOf(' '));

                throw new InvalidDateException($"The date is invalid. field's name which has incorrect value: DocumentDate & the incorrect value is: {invalidValue}");
            }

            // Any other error text is rethrown unchanged inside a NotImplementedException.
            if (response.ErrorMessage != null)
            {
                throw new NotImplementedException(response.ErrorMessage);
            }

            // When there is no error, the result is the first returned document, or null if the
            // list is empty.
            return response.Result.FirstOrDefault();
        }
    }
}
