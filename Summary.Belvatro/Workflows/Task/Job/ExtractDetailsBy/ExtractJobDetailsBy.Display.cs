/*
 * Connects the job-lookup-by-filter task to its editor form and registers the pair under its own
 * feature. EditActivity copies the expression text of the seven shared connection fields, plus
 * Filter and Output, into the view model. UpdateActivity writes the posted strings back, wrapping
 * each one in a new WorkflowExpression except Output. Both methods must list the same fields in
 * opposite directions.
 */
using OrchardCore.Modules;
using OrchardCore.Workflows.Display;
using Microsoft.Extensions.DependencyInjection;
using OrchardCore.Workflows.Helpers;
using OrchardCore.Workflows.Models;

namespace Summary.Belvatro.Workflows.Task.Job.ExtractDetailsBy
{
    public class ExtractJobDetailsByInBelvatroTaskDisplay :
        ActivityDisplayDriver<ExtractJobDetailsByInBelvatroTask, ExtractJobDetailsByInBelvatroTaskViewModel>
    {
        /// <summary>
        /// Fills the form for display; the base getters return an empty expression when a property
        /// was never set, so .Expression can be read directly.
        /// </summary>
        protected override void EditActivity(
            ExtractJobDetailsByInBelvatroTask activity,
            ExtractJobDetailsByInBelvatroTaskViewModel model)
        {
            model.ApiAddress = activity.ApiAddress.Expression;
            model.UserName = activity.UserName.Expression;
            model.UserPassword = activity.UserPassword.Expression;
            model.Server = activity.Server.Expression;
            model.DbName = activity.DbName.Expression;
            model.DbUserName = activity.DbUserName.Expression;
            model.DbUserPassword = activity.DbUserPassword.Expression;

            // Filter holds the text that ExecuteAsync passes to GetInputOrDefault, which works
            // differently from the connection fields.
            model.Filter = activity.Filter.Expression;
            model.Output = activity.Output;
        }

        /// <summary>
        /// Every property is replaced from the posted model, so a blank field overwrites what was
        /// stored before.
        /// </summary>
        protected override void UpdateActivity(ExtractJobDetailsByInBelvatroTaskViewModel model,
            ExtractJobDetailsByInBelvatroTask activity)
        {
            activity.ApiAddress = new WorkflowExpression<string>(model.ApiAddress);
            activity.UserName = new WorkflowExpression<string>(model.UserName);
            activity.UserPassword = new WorkflowExpression<string>(model.UserPassword);
            activity.Server = new WorkflowExpression<string>(model.Server);
            activity.DbName = new WorkflowExpression<string>(model.DbName);
            activity.DbUserName = new WorkflowExpression<string>(model.DbUserName);
            activity.DbUserPassword = new WorkflowExpression<string>(model.DbUserPassword);
            activity.Filter = new WorkflowExpression<string>(model.Filter);
            // Output stays a plain string because it is used as a key prefix, not as an
            // expression.
            activity.Output = model.Output;
        }
    }

    [Feature("Summary.Belvatro.ExtractJobDetailsByTask")]
    public class Startup : OrchardCore.Modules.StartupBase
    {
        public override void ConfigureServices(IServiceCollection services)
        {
            services.AddActivity<ExtractJobDetailsByInBelvatroTask, ExtractJobDetailsByInBelvatroTaskDisplay>();
        }
    }
}
