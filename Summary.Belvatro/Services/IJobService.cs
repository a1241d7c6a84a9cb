/*
 * Contract for looking up a job record by a filter string, and for creating one from a long list
 * of string fields, both at a given API address with shared connection settings.
 */
using System.Threading.Tasks;

namespace Summary.Belvatro.Services
{
    public interface IJobService
    {
        Task<JobInfo> GetByAsync(BaseRequestInfo config, string apiAddress, string filter);
        Task<JobInfo> CreateAsync(BaseRequestInfo config, string apiAddress, string groupNumber, string number, string name, string description, string discountLevel, string telphone, string email, string web,
            string city, string state, string address, string country, string zipCode, string taxCode, string tlx, string title, string mobile, string bankNumber, string defaultDiscountPercent,
            string message, string cityCode, string accountTypeForTax, string accountTypeLaw, string meliCode, string taxCityCode, string nationalId);
    }
}
