/*
 * The contract for sending messages and fetching message details; note that the details lookup
 * takes the address before the token.
 */
using System.Threading.Tasks;

namespace Summary.IPPanel.Services
{
    public interface IMessageService
    {
        Task<SendMessageDataResponseInfo> SendMessageAsync(string token, string apiAddress, string message, string originator, string recipients);

        Task<MessageInfo> GetDetailsByAsync(string apiAddress, string token, string filter);
    }
}
