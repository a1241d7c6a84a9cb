/*
 * Workflow task that looks up one message's details through the message service and spreads its
 * fields into the workflow input. The designer sets ApiAddress, Token, a Filter string and an
 * Output prefix. Each returned field is written under a key that starts with that prefix, and the
 * dates are formatted as text.
 */
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using OrchardCore.Workflows.Abstractions.Models;
using OrchardCore.Workflows.Activities;
using OrchardCore.Workflows.Models;
using Summary.IPPanel.Services;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Summary.IPPanel.Workflows.Task.Message.Details
{
    public class GetMessageDetailsByInIPPanelTask : BaseTaskActivityModel
    {
        private readonly IStringLocalizer T;
        private readonly ILogger<GetMessageDetailsByInIPPanelTask> _logger;
        private readonly IMessageService _message;
        /// <summary>
        /// Filter and Output are plain strings, not workflow expressions, and they default to empty
        /// when unset.
        /// </summary>
        public string Filter
        {
            get => GetProperty(() => string.Empty);
            set => SetProperty(value);
        }
        public string Output
        {
            get => GetProperty(() => string.Empty);
            set => SetProperty(value);
        }
        public GetMessageDetailsByInIPPanelTask(IStringLocalizer<GetMessageDetailsByInIPPanelTask> t, ILogger<GetMessageDetailsByInIPPanelTask> logger, IMessageService message)
        {
            T = t;
            _logger = logger;
            _message = message;
        }
        public override string Name => nameof(GetMessageDetailsByInIPPanelTask);
        public override LocalizedString DisplayText => T["دریافت جزئیات پیامک کوتاه"];
        public override LocalizedString Category => T["IPPanel"];
        public override IEnumerable<Outcome> GetPossibleOutcomes(WorkflowExecutionContext workflowContext, ActivityContext activityContext)
        {
            return Outcomes(T["Done"], T["NotFound"]);
        }

        public override async Task<ActivityExecutionResult> ExecuteAsync(WorkflowExecutionContext workflowContext, ActivityContext activityContext)
        {
            var apiAddress = workflowContext.GetInputOrDefault(ApiAddress.Expression);
            var token = workflowContext.GetInputOrDefault(Token.Expression);
            // Unlike the two shared fields, Filter is passed as its own string rather than through
            // an Expression property.
            var filter = workflowContext.GetInputOrDefault(Filter);

            // The argument order here is apiAddress, token, filter, unlike the credit and send
            // calls, which take token first. All three are strings, so a swap still compiles.
            var response = await _message.GetDetailsByAsync(apiAddress, token, filter);
            

            // Keys join Output with dotted field names. With Output "sms", Bulk_Id lands at
            // "sms.Bulk.Id" and Confirm_State at "sms.Confirm.State", while an empty Output gives
            // keys like ".Number". A null response throws here.
            workflowContext.Input [$"{Output}.Bulk.Id"] = response.Bulk_Id;
            workflowContext.Input[$"{Output}.Number"] = response.Number;
            workflowContext.Input[$"{Output}.Message"] = response.Message;
            workflowContext.Input[$"{Output}.Status"] = response.Status;
            workflowContext.Input[$"{Output}.Type"] = response.Type;
            workflowContext.Input[$"{Output}.Confirm.State"] = response.Confirm_State;
            // The times are written on a 24-hour clock, so 13:05 comes out as "13:05:00".
            workflowContext.Input[$"{Output}.Created.At"] = response.Created_At.ToString("dd/MM/yyyy HH:mm:ss");
            // Dates are written day first. In a custom format, "/" is replaced by the current
            // culture's date separator, so the text can differ between cultures.
            workflowContext.Input[$"{Output}.Sent.At"] = response.Sent_At.ToString("dd/MM/yyyy HH:mm:ss");
            workflowContext.Input[$"{Output}.Recipients.Count"] = response.Recipients_Count;
            workflowContext.Input[$"{Output}.Valid.Recipients.Count"] = response.Valid_Recipients_Count;
            workflowContext.Input[$"{Output}.Page"] = response.Page;
            workflowContext.Input[$"{Output}.Cost"] = response.Cost;
            workflowContext.Input[$"{Output}.Payback.Cost"] = response.Payback_Cost;
            workflowContext.Input[$"{Output}.Description"] = response.Description;
            

            return Outcomes("Done");
        }
    }
}
