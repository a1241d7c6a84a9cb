/*
 * The credit lookup contract that CreditService implements.
 */
using System.Threading.Tasks;

namespace Summary.IPPanel.Services
{
    public interface ICreditService
    {
        Task<int> GetCreditAsync(string token, string apiAddress);
    }
}
