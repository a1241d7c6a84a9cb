/*
 * Contract for creating an accounting document from connection settings, an API address, a
 * description, a date and detail rows.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace Summary.Belvatro.Services
{
    public interface IDocumentService
    {
        Task<DocumentInfo> CreateAsync(BaseRequestInfo config, string apiAddress, string description, DateTime date, IList<DocumentDetailsRequestInfo> body);
    }
}
