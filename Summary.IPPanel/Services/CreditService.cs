/*
 * Gets the account credit from an HTTP API and returns it as a whole number. A blank or whitespace
 * token or address is replaced by the configured value, which is read from the settings stored at
 * construction.
 */
using Microsoft.Extensions.Options;
using OrchardCore.Workflows;
using Summary.IPPanel.Settings;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Summary.IPPanel.Services
{
    public class CreditService : ICreditService
    {
        private readonly HttpRequestClient _client;
        private readonly IPPanelSettings _options;
        public CreditService(HttpRequestClient client, IOptions<IPPanelSettings> options)
        {
            _client = client;
            _options = options.Value;
        }

        public async Task<int> GetCreditAsync(string token, string apiAddress)
        {
            token = string.IsNullOrWhiteSpace(token)? _options.Token : token;
            apiAddress = string.IsNullOrWhiteSpace(apiAddress) ? _options.ApiAddress : apiAddress;
            var response = await _client.SendGetRequestAsync<CreditResponseInfo>(apiAddress + "/v1/credit",
                new KeyValuePair<string, string>("Authorization", "AccessKey " + token));
            // Any status other than Ok throws an exception carrying the response's Messasge text,
            // so Data is read only after a successful status.
            if (response.Status != Status.Ok)
            {
                throw new NotImplementedException(response.Messasge);
            }

            // Truncation drops the fraction toward zero, so a credit of 12.9 returns 12; the
            // conversion to int throws OverflowException when the value is outside the int range.
            return (int)decimal.Truncate(response.Data.Credit);
        }
    }
}
