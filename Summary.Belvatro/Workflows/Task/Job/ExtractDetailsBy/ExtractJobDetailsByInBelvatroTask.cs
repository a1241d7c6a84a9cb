/*
 * Looks up a single job record through IJobService and copies its fields into the workflow's input
 * dictionary. ExecuteAsync builds the request from the shared connection properties, which are
 * sent as their literal expression text. It passes the Filter text through GetInputOrDefault and
 * awaits the service call. It then writes each result field under a key made of the Output prefix,
 * a dot and the field name. A NotFoundException from the service chooses the NotFound outcome; any
 * other exception is rethrown.
 */
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using OrchardCore.Workflows.Abstractions.Models;
using OrchardCore.Workflows.Activities;
using OrchardCore.Workflows.Display;
using OrchardCore.Workflows.Models;
using Summary.Belvatro.Services;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Summary.Belvatro.Workflows.Task.Job.ExtractDetailsBy
{
    public class ExtractJobDetailsByInBelvatroTask : BaseTaskActivity
    {
        private readonly IStringLocalizer<ExtractJobDetailsByInBelvatroTask> T;
        private readonly ILogger<ExtractJobDetailsByInBelvatroTask> _logger;
        private readonly IJobService _job;

        public ExtractJobDetailsByInBelvatroTask(IStringLocalizer<ExtractJobDetailsByInBelvatroTask> t,
            ILogger<ExtractJobDetailsByInBelvatroTask> logger, IJobService job)
        {
            T = t;
            _logger = logger;
            _job = job;
        }

        /// <summary>
        /// Stored workflow definitions refer to the activity by this name, so changing it
        /// disconnects activities that are already saved.
        /// </summary>
        public override string Name => "ExtractJobDetailsByInBelvatroTask";

        public override LocalizedString DisplayText => T["دریافت اطلاعات تفصیلی شناور با فیلتر"];

        public override LocalizedString Category => T["Belvatro"];

        /// <summary>
        /// These outcome names must match the strings that ExecuteAsync returns, "Done" and
        /// "NotFound", so that the designer's connections fire.
        /// </summary>
        public override IEnumerable<Outcome> GetPossibleOutcomes(WorkflowExecutionContext workflowContext,
            ActivityContext activityContext)
        {
            return Outcomes(T["Done"], T["NotFound"]);
        }

        public WorkflowExpression<string> Filter
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }

        /// <summary>
        /// Used as the key prefix for the values written into the input dictionary; when it is
        /// unset it defaults to an empty string, giving keys such as ".GuId".
        /// </summary>
        public string Output
        {
            get => GetProperty(() => string.Empty);
            set => SetProperty(value);
        }

        /// <summary>
        /// No input keys are written unless GetByAsync returns without throwing, because the writes
        /// come after the await.
        /// </summary>
        public override async System.Threading.Tasks.Task<ActivityExecutionResult> ExecuteAsync(WorkflowExecutionContext workflowContext,
            ActivityContext activityContext)
        {
            try
            {
                // These values are used as the raw expression text and are not evaluated, unlike
                // Filter below.
                var apiAddress = ApiAddress.Expression;
                var userName = UserName.Expression;
                var userPassword = UserPassword.Expression;
                var server = Server.Expression;
                var dbName = DbName.Expression;
                var dbUserName = DbUserName.Expression;
                var dbUserPassword = DbUserPassword.Expression;

                var filter = workflowContext.GetInputOrDefault(Filter.Expression);
                // The request renames the fields: UserName and UserPassword go to AuthUser and
                // AuthPassword, and DbUserName and DbUserPassword go to DBUserName and DBPassword.
                var job = await _job.GetByAsync(new BaseRequestInfo
                {
                    Server = server, AuthUser = userName, AuthPassword = userPassword, DataBaseName = dbName,
                    DBUserName = dbUserName, DBPassword = dbUserPassword
                }, apiAddress, filter);
                // The indexer overwrites any value already stored under the same key. For example,
                // if Output is "job", this sets "job.GuId" and a later activity can read it under
                // that name.
                workflowContext.Input[Output + ".GuId"] = job.GuId;
                workflowContext.Input[Output + ".JobName"] = job.JobName;
                workflowContext.Input[Output + ".JobNo"] = job.JobNo;
                workflowContext.Input[Output + ".Mobile"] = job.Mobile;
                workflowContext.Input[Output + ".AccountTypeForTax"] = job.AccountTypeForTax;
                workflowContext.Input[Output + ".AccountTypeLaw"] = job.AccountTypeLaw;
                workflowContext.Input[Output + ".JobGroupName"] = job.JobGroupName;
                workflowContext.Input[Output + ".JobGroupNumber"] = job.JobGroupNumber;
                workflowContext.Input[Output + ".JobGroupGuId"] = job.JobGroupGuId;
                workflowContext.Input[Output + ".JobDescription"] = job.JobDescription;
                workflowContext.Input[Output + ".Telephone1"] = job.Telephone1;
                workflowContext.Input[Output + ".Email"] = job.Email;
                workflowContext.Input[Output + ".Web"] = job.Web;
                workflowContext.Input[Output + ".Address1"] = job.Address1;
                workflowContext.Input[Output + ".City"] = job.City;
                workflowContext.Input[Output + ".Province"] = job.Province;
                workflowContext.Input[Output + ".ZipCode"] = job.ZipCode;
                workflowContext.Input[Output + ".Country"] = job.Country;
                workflowContext.Input[Output + ".EconomicCode"] = job.EconomicCode;
                workflowContext.Input[Output + ".Telex"] = job.Telex;
                workflowContext.Input[Output + ".Title"] = job.Title;
                workflowContext.Input[Output + ".MelliCode"] = job.MelliCode;
                workflowContext.Input[Output + ".CityCode"] = job.CityCode;

                return Outcomes("Done");
            }
            catch (NotFoundException)
            {
                return Outcomes("NotFound");
            }
            catch
            {
                // A bare throw keeps the original stack trace; any error other than not-found
                // reaches the workflow engine unchanged.
                throw;
            }
        }
    }
}
