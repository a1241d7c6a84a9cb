/*
 * Orchard Core workflow activity that creates an invoice and then a matching two-row accounting
 * document through the injected invoice and document services. ExecuteAsync reads connection
 * settings from inherited properties and reads the invoice and document fields through the
 * workflow context. It maps the invoice type label to a code and builds one BaseRequestInfo that
 * both calls use. The invoice's GuId and Number and the document's Number are written into
 * workflowContext.Input under keys derived from the output properties. Any exception during these
 * steps is logged and ends in the Failed outcome rather than propagating.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Localization;
using OrchardCore.Mvc.Utilities;
using OrchardCore.Workflows.Abstractions.Models;
using OrchardCore.Workflows.Activities;
using OrchardCore.Workflows.Models;
using Summary.Belvatro.Services;

namespace Summary.Belvatro.Workflows.Task.Invoice.Create
{
    /// <summary>
    /// Each configurable field is stored through GetProperty/SetProperty, mostly as a
    /// WorkflowExpression&lt;string&gt; whose Expression text ExecuteAsync hands to
    /// GetInputOrDefault.
    /// </summary>
    public class CreateInvoiceInBelvatroTask : BaseTaskActivity
    {
        private readonly IStringLocalizer<CreateInvoiceInBelvatroTask> T;
        private readonly ILogger<CreateInvoiceInBelvatroTask> _logger;
        private readonly IInvoiceService _invoice;
        private readonly IDocumentService _document;

        public CreateInvoiceInBelvatroTask(IStringLocalizer<CreateInvoiceInBelvatroTask> t, ILogger<CreateInvoiceInBelvatroTask> logger, IInvoiceService invoice, IDocumentService document)
        {
            T = t;
            _logger = logger;
            _invoice = invoice;
            _document = document;
        }

        public override string Name => nameof(CreateInvoiceInBelvatroTask);
        public override LocalizedString DisplayText => T["ایجاد فاکتور"];
        public override LocalizedString Category => T["Belvatro"];

        /// <summary>
        /// Declares Done and Failed; ExecuteAsync returns exactly one of these names, so the two
        /// sets must stay in step.
        /// </summary>
        public override IEnumerable<Outcome> GetPossibleOutcomes(WorkflowExecutionContext workflowContext, ActivityContext activityContext)
        {
            return Outcomes(T["Done"], T["Failed"]);
        }

        public WorkflowExpression<string> Number
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        /// <summary>
        /// Unlike its neighbours this is a plain string defaulting to empty, and ExecuteAsync
        /// passes the string itself to GetInputOrDefault rather than an Expression; it is also the
        /// account credited in the document's second row.
        /// </summary>
        public string AccountNumber{
            get => GetProperty(()=>string.Empty);
            set => SetProperty(value);
        }
        public WorkflowExpression<string> JobCostingNumber
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        public WorkflowExpression<string> Type
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        public WorkflowExpression<string> GeneralReference
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        public WorkflowExpression<string> Bijak
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        public WorkflowExpression<string> DiscountAmount
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        /// <summary>
        /// Expression for the invoice date; when ConvertTo&lt;DateTime&gt; yields null,
        /// ExecuteAsync uses today's local date with the time part cleared.
        /// </summary>
        public WorkflowExpression<string> Date
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        public WorkflowExpression<string> PayDue
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        /// <summary>
        /// ExecuteAsync rejects only the exact text "0"; values such as "00" or an empty string
        /// pass the check.
        /// </summary>
        public WorkflowExpression<string> InvoiceItemCount
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        public WorkflowExpression<string> InvoiceItemFormat
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        public WorkflowExpression<string> ProductFewDetailsInfo
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        public WorkflowExpression<string> ProductCodeDetailsInfo
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        public WorkflowExpression<string> ProductPriceDetailsInfo
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        public WorkflowExpression<string> ProductDiscountDetailsInfo
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        public WorkflowExpression<string> ProductStockNumberDetailsInfo
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        /// <summary>
        /// Its interpolated value forms the prefix of the Input keys that receive the created
        /// invoice's GuId and Number, as in "&lt;prefix&gt;.GuId" and "&lt;prefix&gt;.Number".
        /// </summary>
        public WorkflowExpression<string> OutputInvoice
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        public WorkflowExpression<string> DocumentDescription
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        /// <summary>
        /// Account for the document's first row, the row that carries the amount on the AmountBed
        /// side; JobCostingNumberBedehkar below goes into the same row.
        /// </summary>
        public WorkflowExpression<string> AccountNumberBedehkar
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        public WorkflowExpression<string> JobCostingNumberBedehkar
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        public WorkflowExpression<string> DocumentDate
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        /// <summary>
        /// Converted to int; when the conversion yields null, GetValueOrDefault gives 0 and both
        /// document rows then carry zero.
        /// </summary>
        public WorkflowExpression<string> Amount
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        /// <summary>
        /// Its interpolated value prefixes the Input key "&lt;prefix&gt;.Number" that receives the
        /// created document's number.
        /// </summary>
        public WorkflowExpression<string> OutputDocument
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }

        /// <summary>
        /// The steps run in a fixed order: read inputs, validate the item count, create the
        /// invoice, publish its keys, then create and publish the document. Both service calls are
        /// awaited one after the other, because the document step reads values gathered for the
        /// invoice.
        /// </summary>
        public async override System.Threading.Tasks.Task<ActivityExecutionResult> ExecuteAsync(WorkflowExecutionContext workflowContext, ActivityContext activityContext)
        {
            try
            {
                // Connection settings are taken as the raw Expression text of the inherited
                // properties, without going through GetInputOrDefault.
                var apiAddress = ApiAddress.Expression;
                var userName = UserName.Expression;
                var userPassword = UserPassword.Expression;
                var server = Server.Expression;
                var dbName = DbName.Expression;
                var dbUserName = DbUserName.Expression;
                var dbUserPassword = DbUserPassword.Expression;

                // Get invoice information
                var number = workflowContext.GetInputOrDefault(Number.Expression);
                var accounNumber = workflowContext.GetInputOrDefault(AccountNumber);
                var jobCostingNumber = workflowContext.GetInputOrDefault(JobCostingNumber.Expression);
                var type = workflowContext.GetInputOrDefault(Type.Expression);
                var generalReference = workflowContext.GetInputOrDefault(GeneralReference.Expression);
                var bijak = workflowContext.GetInputOrDefault(Bijak.Expression);
                var discountAmount = workflowContext.GetInputOrDefault(DiscountAmount.Expression);
                // Each of the three dates falls back independently to today's local date when its
                // conversion gives null, so a blank PayDue equals the invoice date.
                var date = workflowContext.GetInputOrDefault(Date.Expression).ConvertTo<DateTime>() ?? DateTime.Now.Date;
                var payDue = workflowContext.GetInputOrDefault(PayDue.Expression).ConvertTo<DateTime>() ?? DateTime.Now.Date;
                var invoiceItemCount = workflowContext.GetInputOrDefault(InvoiceItemCount.Expression);
                var documentDescription = workflowContext.GetInputOrDefault(DocumentDescription.Expression);
                var accounNumberBedehkar = workflowContext.GetInputOrDefault(AccountNumberBedehkar.Expression);
                var jobCostingNumberBedehkar = workflowContext.GetInputOrDefault(JobCostingNumberBedehkar.Expression);
                var documentDate = workflowContext.GetInputOrDefault(DocumentDate.Expression).ConvertTo<DateTime>() ?? DateTime.Now.Date;
                var amount = workflowContext.GetInputOrDefault(Amount.Expression).ConvertTo<int>().GetValueOrDefault();

                // The ArgumentNullException thrown here is caught by the general handler below, so
                // a count of "0" produces Failed before any service call is made.
                if (invoiceItemCount == "0")
                    throw new ArgumentNullException(nameof(invoiceItemCount));

                // Create invoice
                type = type switch
                {
                    "فروش" => "2",
                    "خرید" => "3",
                    "رسید انبار" => "5",
                    "برگشت فروش" => "6",
                    "برگشت خرید" => "7",
                    "سفارش فروش" => "11",
                    "سفارش خرید" => "12",
                    "انتقال بین انبار" => "10",
                    "پیش فاکتور فروش" => "13",
                    _ => type
                };

                var invoiceDetailsList = new List<InvoiceDetailsRequestInfo>();

                // A single settings object serves both the invoice call and the document call, so
                // both reach the same server and database with the same credentials.
                var invoiceConfig = new BaseRequestInfo
                {
                    Server = server,
                    AuthUser = userName,
                    AuthPassword = userPassword,
                    DataBaseName = dbName,
                    DBUserName = dbUserName,
                    DBPassword = dbUserPassword
                };

                // By this point type holds a numeric code when the input was one of the nine known
                // Persian labels; for example, the first label becomes "2". Any other text,
                // including a code that is already numeric, passes through unchanged.
                var invoice = await _invoice.CreateAsync(invoiceConfig, apiAddress, number, accounNumber, jobCostingNumber, type, generalReference, bijak, discountAmount, date, payDue, invoiceDetailsList);
                

                // Set generated invoice number to output 
                workflowContext.Input[$"{this.OutputInvoice}.GuId"] = invoice.GuId;
                // These keys are written before the document is created, so if the document call
                // throws they stay set and the invoice exists, yet the outcome is Failed.
                workflowContext.Input[$"{this.OutputInvoice}.Number"] = invoice.Number;

                //create document
                var documentDetailsList = new List<DocumentDetailsRequestInfo>()
                {
                    new DocumentDetailsRequestInfo
                    {
                        // The first row debits the Bedehkar account and the second credits the
                        // invoice's own account with the same amount. For example, an amount of
                        // 1500 gives AmountBed 1500 in one row and AmountBes 1500 in the other, so
                        // the document balances. Both rows share a description that embeds
                        // generalReference.
                        AccountNumber = accounNumberBedehkar,
                        JobCostingNumber = jobCostingNumberBedehkar,
                        AmountBed = amount,
                        DocRowDesc = $"دریافت بابت فاکتور {generalReference}"
                    },
                    new DocumentDetailsRequestInfo
                    {
                        AccountNumber = accounNumber,
                        JobCostingNumber = jobCostingNumber,
                        AmountBes = amount,
                        DocRowDesc = $"دریافت بابت فاکتور {generalReference}"
                    }
                };

                // The ?? operator replaces only null; an empty documentDescription is kept and
                // sent as an empty description.
                var description = documentDescription ?? $"دریافت و پرداخت بابت فاکتور با رفرنس {generalReference}";
                // The document uses documentDate rather than the invoice date, and the same
                // connection settings as the invoice.
                var document = await _document.CreateAsync(invoiceConfig, apiAddress, description, documentDate, documentDetailsList);
                workflowContext.Input[$"{this.OutputDocument}.Number"] = document.Number;

                return Outcomes("Done");
            }
            catch (LoginFailedException e)
            {
                // Every handler, specific or general, logs the exception with its message and
                // returns Failed, so no exception escapes this activity.
                _logger.LogError(e, e.Message);
                return Outcomes("Failed");
            }
            catch (InvalidDateException e)
            {
                _logger.LogError(e, e.Message);
                return Outcomes("Failed");
            }
            catch (InvalidStockNumberException e)
            {
                _logger.LogError(e, e.Message);
                return Outcomes("Failed");
            }
            catch (Exception e)
            {
                _logger.LogError(e, e.Message);
                return Outcomes("Failed");
            }
        }
    }
}
