/*
 * Shapes for the invoice call: line items are sent in Details, and the reply's Result list yields
 * the created invoice's GuId and Number.
 */
using System.Collections.Generic;

namespace Summary.Belvatro
{
    public class InvoiceInfo : BaseResponseErrorInfo
    {
        public string GuId { get; set; }

        public string Number { get; set; }
    }

    public class InvoiceResponseModel : BaseResponseErrorInfo
    {
        public IList<InvoiceInfo> Result { get; set; }
    }

    public class InvoiceDetailsRequestInfo
    {
        public string ItemNumber { get; set; }

        public string STNumber { get; set; }

        /// <summary>
        /// Quan, Price and LineDiscAmount are single-precision floats.
        /// </summary>
        public float Quan { get; set; }

        public float Price { get; set; }

        public float LineDiscAmount { get; set; }
    }
}
