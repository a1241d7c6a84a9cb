/*
 * Sends messages and reads message details through an HTTP API. For each argument that is blank or
 * whitespace, it uses the configured value instead: the token and the address in both calls, and
 * also the originator when sending. Sending posts a form-encoded body and returns the response's
 * Data. The details lookup throws when the status is not Ok, and otherwise returns the message
 * inside Data.
 */
using Microsoft.Extensions.Options;
using OrchardCore.Workflows;
using Summary.IPPanel.Settings;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Summary.IPPanel.Services
{
    public class MessageService : IMessageService
    {
        private readonly HttpRequestClient _client;
        private readonly IPPanelSettings _options;
        public MessageService(HttpRequestClient client, IOptions<IPPanelSettings> options)
        {
            _client = client;
            _options = options.Value;
        }

        public async Task<SendMessageDataResponseInfo> SendMessageAsync(string token, string apiAddress, string message, string originator, string recipients)
        {
            token = string.IsNullOrWhiteSpace(token)? _options.Token : token;
            apiAddress = string.IsNullOrWhiteSpace(apiAddress) ? _options.ApiAddress : apiAddress;
            originator = string.IsNullOrWhiteSpace(originator) ? _options.Originator : originator;
            // The anonymous object holds the three values under the names originator, recipients
            // and message. Recipients has no configured fallback, so a blank value is sent as
            // given.
            var data = new { originator, recipients, message };
            var response = await _client.SendPostRequestAsync<SendMessageResponseInfo>(apiAddress + "/v1/messages",
                data, new KeyValuePair<string, string>("Authorization", "AccessKey " + token),
                "application/x-www-form-urlencoded");
            return response.Data;
        }

        public async Task<MessageInfo> GetDetailsByAsync(string apiAddress, string token, string filter)
        {
            token = string.IsNullOrWhiteSpace(token) ? _options.Token : token;
            apiAddress = string.IsNullOrWhiteSpace(apiAddress) ? _options.ApiAddress : apiAddress;
            // The filter is appended directly after the path, so a filter of 42 requests the
            // address followed by /v1/messages/42.
            var response = await _client.SendGetRequestAsync<MessageDetailsResponseInfo>(apiAddress + "/v1/messages/" + filter,
                new KeyValuePair<string, string>("Authorization", "AccessKey " + token));
            if (response.Status != Status.Ok)
            {
                throw new NotImplementedException(response.Messasge);
            }

            return response.Data.Message;
        }
    }
}
