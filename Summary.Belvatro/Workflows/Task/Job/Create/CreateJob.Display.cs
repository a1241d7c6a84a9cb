/*
 * Connects the create-job task to its editor and registers the pair under its own feature.
 * EditActivity copies the expression text of every activity property into the view model so the
 * form can show it. UpdateActivity wraps each posted string in a new WorkflowExpression and
 * assigns it back. The seven shared connection fields come first, then the job fields. The two
 * methods have to map the same fields in opposite directions, or edits are lost or shown in the
 * wrong place. Startup adds the activity and driver only when the feature is enabled.
 */
using OrchardCore.Modules;
using OrchardCore.Workflows.Display;
using Microsoft.Extensions.DependencyInjection;
using OrchardCore.Workflows.Helpers;
using OrchardCore.Workflows.Models;

namespace Summary.Belvatro.Workflows.Task.Job.Create
{
    public class CreateJobInBelvatroTaskDisplay : ActivityDisplayDriver<CreateJobInBelvatroTask, CreateJobInBelvatroTaskViewModel>
    {
        /// <summary>
        /// Fills the editor form from the saved activity. Reading .Expression needs no null check,
        /// because the base getters fall back to a new empty expression.
        /// </summary>
        protected override void EditActivity(CreateJobInBelvatroTask activity, CreateJobInBelvatroTaskViewModel model)
        {
            model.ApiAddress = activity.ApiAddress.Expression;
            model.UserName = activity.UserName.Expression;
            model.UserPassword = activity.UserPassword.Expression;
            model.Server = activity.Server.Expression;
            model.DbName = activity.DbName.Expression;
            model.DbUserName = activity.DbUserName.Expression;
            model.DbUserPassword = activity.DbUserPassword.Expression;

            // Task-specific job fields, which are declared on CreateJobInBelvatroTask rather than
            // on the shared base.
            model.GroupNumber = activity.GroupNumber.Expression;
            model.Number = activity.Number.Expression;
            // The view model calls this field Name while the activity calls it JobName;
            // UpdateActivity maps it back in the other direction.
            model.Name = activity.JobName.Expression;
            model.Description = activity.Description.Expression;
            model.DiscountLevel = activity.DiscountLevel.Expression;
            // Field names such as Telphone are spelled the same on both sides and must stay that
            // way, because the mapping goes by these exact members.
            model.Telphone = activity.Telphone.Expression;
            model.Email = activity.Email.Expression;
            model.Web = activity.Web.Expression;
            model.City = activity.City.Expression;
            model.State = activity.State.Expression;
            model.Address = activity.Address.Expression;
            model.Country = activity.Country.Expression;
            model.ZipCode = activity.ZipCode.Expression;
            model.TaxCode = activity.TaxCode.Expression;
            model.Tlx = activity.Tlx.Expression;
            model.Title = activity.Title.Expression;
            model.Mobile = activity.Mobile.Expression;
            model.BankNumber = activity.BankNumber.Expression;
            model.DefaultDiscountPercent = activity.DefaultDiscountPercent.Expression;
            model.Message = activity.Message.Expression;
            model.CityCode = activity.CityCode.Expression;
            model.AccountTypeForTax = activity.AccountTypeForTax.Expression;
            model.AccountTypeLaw = activity.AccountTypeLaw.Expression;
            model.MeliCode = activity.MeliCode.Expression;
            model.TaxCityCode = activity.TaxCityCode.Expression;
            model.NationalId = activity.NationalId.Expression;
            // Output is a plain string, not an expression, so it is copied directly.
            model.Output = activity.Output;
        }

        /// <summary>
        /// Runs after the posted form is bound to the model. Every property is replaced with a new
        /// expression built from the posted string, so a field the form leaves empty overwrites
        /// what was stored before.
        /// </summary>
        protected override void UpdateActivity(CreateJobInBelvatroTaskViewModel model, CreateJobInBelvatroTask activity)
        {
            activity.ApiAddress = new WorkflowExpression<string>(model.ApiAddress);
            activity.UserName = new WorkflowExpression<string>(model.UserName);
            activity.UserPassword = new WorkflowExpression<string>(model.UserPassword);
            activity.Server = new WorkflowExpression<string>(model.Server);
            activity.DbName = new WorkflowExpression<string>(model.DbName);
            activity.DbUserName = new WorkflowExpression<string>(model.DbUserName);
            activity.DbUserPassword = new WorkflowExpression<string>(model.DbUserPassword);


            activity.GroupNumber = new WorkflowExpression<string>(model.GroupNumber);
            activity.Number = new WorkflowExpression<string>(model.Number);
            // Counterpart of the Name-to-JobName mapping in EditActivity.
            activity.JobName = new WorkflowExpression<string>(model.Name);
            activity.Description = new WorkflowExpression<string>(model.Description);
            activity.DiscountLevel = new WorkflowExpression<string>(model.DiscountLevel);
            activity.Telphone = new WorkflowExpression<string>(model.Telphone);
            activity.Email = new WorkflowExpression<string>(model.Email);
            activity.Web = new WorkflowExpression<string>(model.Web);
            activity.City = new WorkflowExpression<string>(model.City);
            activity.State = new WorkflowExpression<string>(model.State);
            activity.Address = new WorkflowExpression<string>(model.Address);
            activity.Country = new WorkflowExpression<string>(model.Country);
            activity.ZipCode = new WorkflowExpression<string>(model.ZipCode);
            activity.TaxCode = new WorkflowExpression<string>(model.TaxCode);
            activity.Tlx = new WorkflowExpression<string>(model.Tlx);
            activity.Title = new WorkflowExpression<string>(model.Title);
            activity.Mobile = new WorkflowExpression<string>(model.Mobile);
            activity.BankNumber = new WorkflowExpression<string>(model.BankNumber);
            activity.DefaultDiscountPercent = new WorkflowExpression<string>(model.DefaultDiscountPercent);
            activity.Message = new WorkflowExpression<string>(model.Message);
            activity.CityCode = new WorkflowExpression<string>(model.CityCode);
            activity.AccountTypeForTax = new WorkflowExpression<string>(model.AccountTypeForTax);
            activity.AccountTypeLaw = new WorkflowExpression<string>(model.AccountTypeLaw);
            activity.MeliCode = new WorkflowExpression<string>(model.MeliCode);
            activity.TaxCityCode = new WorkflowExpression<string>(model.TaxCityCode);
            activity.NationalId = new WorkflowExpression<string>(model.NationalId);
            // Copied as a raw string, to match EditActivity.
            activity.Output = model.Output;
        }
    }

    /// <summary>
    /// The Feature attribute ties this Startup to that feature id, so the registration below runs
    /// only while the feature is enabled.
    /// </summary>
    [Feature("Summary.Belvatro.CreateJobTask")]
    public class Startup : OrchardCore.Modules.StartupBase
    {
        public override void ConfigureServices(IServiceCollection services)
        {
            // Registers the activity type together with the driver that renders and updates its
            // editor.
            services.AddActivity<CreateJobInBelvatroTask, CreateJobInBelvatroTaskDisplay>();
        }
    }
}
