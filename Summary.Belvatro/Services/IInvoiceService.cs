/*
 * Contract for creating an invoice at an API address, taking connection settings, invoice header
 * fields as strings, invoice and due dates, and detail rows.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace Summary.Belvatro.Services
{
    public interface IInvoiceService
    {
        Task<InvoiceInfo> CreateAsync(BaseRequestInfo config, string apiAddress, string number, string accounNumber, string jobCostingNumber, string type, string generalReference, string bijak, string discountAmount, DateTime date, DateTime payDue,
            IList<InvoiceDetailsRequestInfo> details);
    }
}
