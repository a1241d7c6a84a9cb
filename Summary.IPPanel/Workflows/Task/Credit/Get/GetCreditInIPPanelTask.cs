/*
 * Workflow task that asks the credit service for the account balance and stores it in the workflow
 * input. The Token and ApiAddress expressions from BaseTaskActivityModel are read as text and
 * passed to the service. The task then ends with Done.
 */
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using OrchardCore.Workflows.Abstractions.Models;
using OrchardCore.Workflows.Activities;
using OrchardCore.Workflows.Models;
using System.Collections.Generic;
using System.Threading.Tasks;
using Summary.IPPanel.Services;

namespace Summary.IPPanel.Workflows.Task.Credit.Get
{
    public class GetCreditInIPPanelTask : BaseTaskActivityModel
    {
        private readonly IStringLocalizer T;
        private readonly ILogger<GetCreditInIPPanelTask> _logger;
        private readonly ICreditService _credit;

        public GetCreditInIPPanelTask(IStringLocalizer<GetCreditInIPPanelTask> t,
            ILogger<GetCreditInIPPanelTask> logger, ICreditService credit)
        {
            T = t;
            _logger = logger;
            _credit = credit;
        }

        public override string Name => nameof(GetCreditInIPPanelTask);

        /// <summary>
        /// This literal repeats IPPanel.Localize.SubjectOfGetCredit, so change both together.
        /// </summary>
        public override LocalizedString DisplayText => T["دریافت مانده حساب"];
        public override LocalizedString Category => T["IPPanel"];

        public override IEnumerable<Outcome> GetPossibleOutcomes(WorkflowExecutionContext workflowContext,
            ActivityContext activityContext)
        {
            return Outcomes(T["Done"]);
        }

        public override async Task<ActivityExecutionResult> ExecuteAsync(WorkflowExecutionContext workflowContext,
            ActivityContext activityContext)
        {
            string token = workflowContext.GetInputOrDefault(Token.Expression);
            string apiAddress = workflowContext.GetInputOrDefault(ApiAddress.Expression);

            // The key is fixed, so a second credit task in the same workflow overwrites the first
            // result. GetCreditAsync takes token before apiAddress.
            workflowContext.Input["Output.IPPanel.Message.Credit"] = await _credit.GetCreditAsync(token, apiAddress);

            return Outcomes("Done");
        }
    }
}
