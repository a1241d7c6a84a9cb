/*
 * Describes a job record returned by the API, with identity, group, contact, address and tax
 * fields, wrapped in a response model that carries a Result list beside the inherited error text.
 */
using System.Collections.Generic;

namespace Summary.Belvatro
{
    public class JobInfo : BaseResponseErrorInfo
    {
        /// <summary>
        /// GuId is held as plain text, not as a Guid, so no parsing happens here.
        /// </summary>
        public string GuId { get; set; }

        public string JobName { get; set; }

        public string JobNo { get; set; }

        public string Mobile { get; set; }

        public string AccountTypeForTax { get; set; }

        public string AccountTypeLaw { get; set; }

        public string JobGroupName { get; set; }

        public string JobGroupNumber { get; set; }

        /// <summary>
        /// Group identity appears in three forms: name, number and GuId.
        /// </summary>
        public string JobGroupGuId { get; set; }

        public string JobDescription { get; set; }

        public string Telephone1 { get; set; }

        public string Email { get; set; }

        public string Web { get; set; }

        public string Address1 { get; set; }

        public string City { get; set; }

        public string Province { get; set; }

        public string ZipCode { get; set; }

        public string Country { get; set; }

        public string EconomicCode { get; set; }

        public string Telex { get; set; }

        public string Title { get; set; }

        public string MelliCode { get; set; }

        public string CityCode { get; set; }
    }

    /// <summary>
    /// Result is read with First(); GetByAsync reports an empty or null list as NotFoundException.
    /// </summary>
    public class JobResponseModel : BaseResponseErrorInfo
    {
        public IList<JobInfo> Result { get; set; }
    }
}
