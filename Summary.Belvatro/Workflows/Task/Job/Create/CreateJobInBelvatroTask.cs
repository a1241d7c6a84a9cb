/*
 * Creates a detail account through IJobService when a workflow runs the task, then hands the new
 * account's identifiers to later steps through the workflow input. Each job field is kept in the
 * activity's properties as a WorkflowExpression, and its raw text is handed to GetInputOrDefault.
 * The connection settings are passed as raw text. The results go into workflowContext.Input under
 * the Output prefix, which the host's /workflows/{name} call sends back. Exceptions inside the run
 * are logged and end in the Failed outcome instead of propagating.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using OrchardCore.Workflows.Abstractions.Models;
using OrchardCore.Workflows.Activities;
using OrchardCore.Workflows.Models;
using Summary.Belvatro.Services;

namespace Summary.Belvatro.Workflows.Task.Job.Create
{
    /// <summary>
    /// Creates a detail account in the accounting service and writes its GuId, JobNo and JobName
    /// to the workflow input under the Output prefix, ending with "Done" or "Failed".
    /// </summary>
    public class CreateJobInBelvatroTask : BaseTaskActivity
    {
        /// <summary>
        /// The localizer's keys also serve as outcome names. GetPossibleOutcomes declares Done and
        /// Failed through it, and ExecuteAsync returns the same names as plain strings, so renaming
        /// only one side leaves a result that matches no declared outcome.
        /// </summary>
        private readonly IStringLocalizer<CreateJobInBelvatroTask> T;
        private readonly ILogger<CreateJobInBelvatroTask> _logger;
        private readonly IJobService _job;

        public CreateJobInBelvatroTask(IStringLocalizer<CreateJobInBelvatroTask> t, ILogger<CreateJobInBelvatroTask> logger, IJobService job)
        {
            T = t;
            _logger = logger;
            _job = job;
        }

        /// <summary>
        /// The host finds the task by this name for both /admin/activities/{name} and
        /// /workflows/{name}, and keys saved settings by it. Renaming the class therefore changes
        /// both routes, and the settings saved under the old name are no longer found.
        /// </summary>
        public override string Name => nameof(CreateJobInBelvatroTask);
        public override LocalizedString DisplayText => T["ایجاد تفصیلی شناور"];
        public override LocalizedString Category => T["Belvatro"];

        public override IEnumerable<Outcome> GetPossibleOutcomes(WorkflowExecutionContext workflowContext, ActivityContext activityContext)
        {
            return Outcomes(T["Done"], T["Failed"]);
        }

        /// <summary>
        /// GetProperty and SetProperty keep each property in the activity's Properties under the
        /// property's own name. A property that was never saved reads as a new empty
        /// WorkflowExpression, and renaming a property leaves its saved value under the old key.
        /// </summary>
        public WorkflowExpression<string> GroupNumber
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        public WorkflowExpression<string> Number
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        public WorkflowExpression<string> JobName
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        public WorkflowExpression<string> Description
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        public WorkflowExpression<string> DiscountLevel
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        public WorkflowExpression<string> Telphone
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        public WorkflowExpression<string> Email
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        public WorkflowExpression<string> Web
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        public WorkflowExpression<string> City
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        public WorkflowExpression<string> State
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        public WorkflowExpression<string> Address
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        public WorkflowExpression<string> Country
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        public WorkflowExpression<string> ZipCode
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        public WorkflowExpression<string> TaxCode
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        public WorkflowExpression<string> Tlx
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        public WorkflowExpression<string> Title
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        public WorkflowExpression<string> Mobile
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        public WorkflowExpression<string> BankNumber
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        public WorkflowExpression<string> DefaultDiscountPercent
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        public WorkflowExpression<string> Message
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        public WorkflowExpression<string> CityCode
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        public WorkflowExpression<string> AccountTypeForTax
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        public WorkflowExpression<string> AccountTypeLaw
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        public WorkflowExpression<string> MeliCode
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        public WorkflowExpression<string> TaxCityCode
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        public WorkflowExpression<string> NationalId
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        /// <summary>
        /// A plain string, not an expression: it is used as is for the prefix of the result keys.
        /// Its default is empty, which gives keys such as ".GuId".
        /// </summary>
        public string Output
        {
            get => GetProperty(() => string.Empty);
            set => SetProperty(value);
        }

        public async override System.Threading.Tasks.Task<ActivityExecutionResult> ExecuteAsync(WorkflowExecutionContext workflowContext, ActivityContext activityContext)
        {
            // The whole run sits inside the try, so a failure while building the config, inside
            // CreateAsync or while reading its result all end in Failed.
            try
            {
                // As in the sibling tasks, the connection settings are the raw expression text.
                var config = new BaseRequestInfo
                {
                    Server = Server.Expression,
                    AuthUser = UserName.Expression,
                    AuthPassword = UserPassword.Expression,
                    DataBaseName = DbName.Expression,
                    DBUserName = DbUserName.Expression,
                    DBPassword = DbUserPassword.Expression
                };

                // The arguments are positional, so their order must match CreateAsync's parameter
                // list exactly. Adding or moving a field here without the same change there shifts
                // later values into the wrong parameters, and a swap between two parameters of the
                // same type still compiles.
                var job = await _job.CreateAsync(config, ApiAddress.Expression,
                    workflowContext.GetInputOrDefault(GroupNumber.Expression),
                    workflowContext.GetInputOrDefault(Number.Expression),
                    workflowContext.GetInputOrDefault(JobName.Expression),
                    workflowContext.GetInputOrDefault(Description.Expression),
                    workflowContext.GetInputOrDefault(DiscountLevel.Expression),
                    workflowContext.GetInputOrDefault(Telphone.Expression),
                    workflowContext.GetInputOrDefault(Email.Expression),
                    workflowContext.GetInputOrDefault(Web.Expression),
                    workflowContext.GetInputOrDefault(City.Expression),
                    workflowContext.GetInputOrDefault(State.Expression),
                    workflowContext.GetInputOrDefault(Address.Expression),
                    workflowContext.GetInputOrDefault(Country.Expression),
                    workflowContext.GetInputOrDefault(ZipCode.Expression),
                    workflowContext.GetInputOrDefault(TaxCode.Expression),
                    workflowContext.GetInputOrDefault(Tlx.Expression),
                    workflowContext.GetInputOrDefault(Title.Expression),
                    workflowContext.GetInputOrDefault(Mobile.Expression),
                    workflowContext.GetInputOrDefault(BankNumber.Expression),
                    workflowContext.GetInputOrDefault(DefaultDiscountPercent.Expression),
                    workflowContext.GetInputOrDefault(Message.Expression),
                    workflowContext.GetInputOrDefault(CityCode.Expression),
                    workflowContext.GetInputOrDefault(AccountTypeForTax.Expression),
                    workflowContext.GetInputOrDefault(AccountTypeLaw.Expression),
                    workflowContext.GetInputOrDefault(MeliCode.Expression),
                    workflowContext.GetInputOrDefault(TaxCityCode.Expression),
                    workflowContext.GetInputOrDefault(NationalId.Expression));

                // These values are written to the input, not the output, so later steps and the
                // host's run response can read them. For example, with Output "NewJob" the keys
                // are NewJob.GuId, NewJob.JobNo and NewJob.JobName. A null job from CreateAsync
                // throws NullReferenceException here, which the catch below turns into Failed.
                workflowContext.Input[Output + ".GuId"] = job.GuId;
                workflowContext.Input[Output + ".JobNo"] = job.JobNo;
                workflowContext.Input[Output + ".JobName"] = job.JobName;

                return Outcomes("Done");
            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown, so the host's run answers with Failed
                // among the outcomes rather than a 500.
                _logger.LogError(e, e.Message);
                return Outcomes("Failed");
            }
        }
    }
}
