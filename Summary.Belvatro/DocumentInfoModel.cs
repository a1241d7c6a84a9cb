/*
 * Request and response shapes for posting an accounting document: detail rows go out, and the
 * reply lists the created documents with their numbers.
 */
using System.Collections.Generic;

namespace Summary.Belvatro
{
    public class DocumentDetailsRequestInfo
    {
        public string AccountNumber { get; set; }

        public string JobCostingNumber { get; set; }

        /// <summary>
        /// Both amounts are whole numbers.
        /// </summary>
        public int AmountBed { get; set; }

        public int AmountBes { get; set; }

        public string DocRowDesc { get; set; }
    }

    public class DocumentInfo : BaseResponseErrorInfo
    {
        public string Number { get; set; }
    }

    public class DocumentResponseModel : BaseResponseErrorInfo
    {
        public IList<DocumentInfo> Result { get; set; }
    }
}
