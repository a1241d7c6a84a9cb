/*
 * Editor model that holds each task setting as plain text, mirroring the activity's properties.
 * Data-annotation [Required] marks the fields that must be supplied, and [Required] also rejects
 * empty or whitespace-only strings by default.
 */
using System.ComponentModel.DataAnnotations;

namespace Summary.Belvatro.Workflows.Task.Invoice.Create
{
    public class CreateInvoiceInBelvatroTaskViewModel : BaseTaskActivityViewModel
    {
        public string Number { get; set; }
        /// <summary>
        /// AccountNumber and JobCostingNumber feed both the invoice header and the credit row of
        /// the document.
        /// </summary>
        [Required]
        public string AccountNumber { get; set; }
        [Required]
        public string JobCostingNumber { get; set; }
        public string Type { get; set; }
        public string GeneralReference { get; set; }
        public string Bijak { get; set; }
        public string DiscountAmount { get; set; }
        public string Date { get; set; }
        public string PayDue { get; set; }
        /// <summary>
        /// The task fails on an item count of exactly "0", which [Required] alone does not prevent.
        /// </summary>
        [Required]
        public string InvoiceItemCount { get; set; }
        [Required]
        public string InvoiceItemFormat { get; set; }
        [Required]
        public string ProductFewDetailsInfo { get; set; }
        [Required]
        public string ProductCodeDetailsInfo { get; set; }
        [Required]
        public string ProductPriceDetailsInfo { get; set; }
        public string ProductDiscountDetailsInfo { get; set; }
        public string ProductStockNumberDetailsInfo { get; set; }
        /// <summary>
        /// The invoice output prefix is mandatory, while OutputDocument below is optional.
        /// </summary>
        [Required]
        public string OutputInvoice { get; set; }
        /// <summary>
        /// The document fields are optional: the task uses today when DocumentDate does not convert
        /// to a date, and 0 when Amount does not convert to an int.
        /// </summary>
        public string DocumentDescription { get; set; }
        public string DocumentDate { get; set; }
        public string AccountNumberBedehkar { get; set; }
        public string JobCostingNumberBedehkar { get; set; }
        public string Amount { get; set; }
        public string OutputDocument { get; set; }
        /// <summary>
        /// Shown by the compiled edit view; the task does not read it.
        /// </summary>
        public string TypeOfActivity { get; set; }
    }
}
