/*
 * Copies the invoice task's settings between the task and its editor form, and registers the task
 * with this driver under one feature id. EditActivity fills the form with each stored expression's
 * raw text. UpdateActivity takes the bound form and stores each string back as a new
 * WorkflowExpression, so the text is kept exactly as typed and nothing is evaluated here.
 * AccountNumber is the one value passed without a WorkflowExpression, in both directions.
 */
using OrchardCore.Modules;
using OrchardCore.Workflows.Display;
using Microsoft.Extensions.DependencyInjection;
using OrchardCore.Workflows.Helpers;
using OrchardCore.Workflows.Models;

namespace Summary.Belvatro.Workflows.Task.Invoice.Create
{
    /// <summary>
    /// Editor driver for the invoice step: the shared connection settings, the invoice and the
    /// voucher fields.
    /// </summary>
    public class CreateInvoiceInBelvatroTaskDisplay : ActivityDisplayDriver<CreateInvoiceInBelvatroTask, CreateInvoiceInBelvatroTaskViewModel>
    {
        /// <summary>
        /// Reads only the Expression text, so the form shows what was typed rather than a computed
        /// value: a stored expression "InvoiceNo" appears as InvoiceNo, whatever the workflow input
        /// holds.
        /// </summary>
        protected override void EditActivity(CreateInvoiceInBelvatroTask activity, CreateInvoiceInBelvatroTaskViewModel model)
        {
            model.ApiAddress = activity.ApiAddress.Expression;
            model.UserName = activity.UserName.Expression;
            model.UserPassword = activity.UserPassword.Expression;
            model.Server = activity.Server.Expression;
            model.DbName = activity.DbName.Expression;
            model.DbUserName = activity.DbUserName.Expression;
            model.DbUserPassword = activity.DbUserPassword.Expression;

            model.Number = activity.Number.Expression;
            // AccountNumber is assigned as is, not through .Expression, so its type must be the
            // same on the task and on the model; changing either side to a WorkflowExpression
            // means changing this line and its counterpart in UpdateActivity together.
            model.AccountNumber = activity.AccountNumber;
            model.JobCostingNumber = activity.JobCostingNumber.Expression;
            model.Type = activity.Type.Expression;
            model.GeneralReference = activity.GeneralReference.Expression;
            model.Bijak = activity.Bijak.Expression;
            model.DiscountAmount = activity.DiscountAmount.Expression;
            model.Date = activity.Date.Expression;
            model.PayDue = activity.PayDue.Expression;
            model.InvoiceItemCount = activity.InvoiceItemCount.Expression;
            model.InvoiceItemFormat = activity.InvoiceItemFormat.Expression;
            model.ProductFewDetailsInfo = activity.ProductFewDetailsInfo.Expression;
            model.ProductCodeDetailsInfo = activity.ProductCodeDetailsInfo.Expression;
            model.ProductPriceDetailsInfo = activity.ProductPriceDetailsInfo.Expression;
            model.ProductDiscountDetailsInfo = activity.ProductDiscountDetailsInfo.Expression;
            model.ProductStockNumberDetailsInfo = activity.ProductStockNumberDetailsInfo.Expression;
            model.OutputInvoice = activity.OutputInvoice.Expression;
            model.DocumentDescription = activity.DocumentDescription.Expression;
            model.AccountNumberBedehkar = activity.AccountNumberBedehkar.Expression;
            model.JobCostingNumberBedehkar = activity.JobCostingNumberBedehkar.Expression;
            model.DocumentDate = activity.DocumentDate.Expression;
            model.Amount = activity.Amount.Expression;
            model.OutputDocument = activity.OutputDocument.Expression;
        }

        /// <summary>
        /// Every property is overwritten on each save with whatever the model holds, including
        /// fields that were not posted. Example: posting Number = "InvoiceNo" stores new
        /// WorkflowExpression&lt;string&gt;("InvoiceNo"), which EditActivity later shows as
        /// InvoiceNo again.
        /// </summary>
        protected override void UpdateActivity(CreateInvoiceInBelvatroTaskViewModel model, CreateInvoiceInBelvatroTask activity)
        {
            activity.ApiAddress = new WorkflowExpression<string>(model.ApiAddress);
            activity.UserName = new WorkflowExpression<string>(model.UserName);
            activity.UserPassword = new WorkflowExpression<string>(model.UserPassword);
            activity.Server = new WorkflowExpression<string>(model.Server);
            activity.DbName = new WorkflowExpression<string>(model.DbName);
            activity.DbUserName = new WorkflowExpression<string>(model.DbUserName);
            activity.DbUserPassword = new WorkflowExpression<string>(model.DbUserPassword);

            activity.Number = new WorkflowExpression<string>(model.Number);
            activity.AccountNumber = model.AccountNumber;
            activity.JobCostingNumber = new WorkflowExpression<string>(model.JobCostingNumber);
            activity.Type = new WorkflowExpression<string>(model.Type);
            activity.GeneralReference = new WorkflowExpression<string>(model.GeneralReference);
            activity.Bijak = new WorkflowExpression<string>(model.Bijak);
            activity.DiscountAmount = new WorkflowExpression<string>(model.DiscountAmount);
            activity.Date = new WorkflowExpression<string>(model.Date);
            activity.PayDue = new WorkflowExpression<string>(model.PayDue);
            activity.InvoiceItemCount = new WorkflowExpression<string>(model.InvoiceItemCount);
            activity.InvoiceItemFormat = new WorkflowExpression<string>(model.InvoiceItemFormat);
            activity.ProductFewDetailsInfo = new WorkflowExpression<string>(model.ProductFewDetailsInfo);
            activity.ProductCodeDetailsInfo = new WorkflowExpression<string>(model.ProductCodeDetailsInfo);
            activity.ProductPriceDetailsInfo = new WorkflowExpression<string>(model.ProductPriceDetailsInfo);
            activity.ProductDiscountDetailsInfo = new WorkflowExpression<string>(model.ProductDiscountDetailsInfo);
            activity.ProductStockNumberDetailsInfo = new WorkflowExpression<string>(model.ProductStockNumberDetailsInfo);
            activity.OutputInvoice = new WorkflowExpression<string>(model.OutputInvoice);
            activity.DocumentDescription = new WorkflowExpression<string>(model.DocumentDescription);
            activity.AccountNumberBedehkar = new WorkflowExpression<string>(model.AccountNumberBedehkar);
            activity.JobCostingNumberBedehkar = new WorkflowExpression<string>(model.JobCostingNumberBedehkar);
            activity.DocumentDate = new WorkflowExpression<string>(model.DocumentDate);
            activity.Amount = new WorkflowExpression<string>(model.Amount);
            activity.OutputDocument = new WorkflowExpression<string>(model.OutputDocument);
        }
    }

    /// <summary>
    /// This startup applies only for this feature name. The host's Shell runs a startup when the
    /// name in its Feature attribute equals the Id of a feature declared in a module manifest, so a
    /// mismatch leaves the task unregistered without any error.
    /// </summary>
    [Feature("Summary.Belvatro.CreateInvoiceTask")]
    public class Startup : OrchardCore.Modules.StartupBase
    {
        public override void ConfigureServices(IServiceCollection services)
        {
            // Registers the task and this driver together, so the task's editor is built and saved
            // by the two methods above.
            services.AddActivity<CreateInvoiceInBelvatroTask, CreateInvoiceInBelvatroTaskDisplay>();
        }
    }
}
