/*
 * Workflow task that sends a text message through the message service. Token, ApiAddress,
 * Originator, Recipients and Message are each kept as workflow expressions. ExecuteAsync reads
 * their text through GetInputOrDefault, sends the message and stores the returned bulk id in the
 * workflow input before ending with Done.
 */
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using OrchardCore.Workflows.Abstractions.Models;
using OrchardCore.Workflows.Activities;
using OrchardCore.Workflows.Models;
using System.Collections.Generic;
using System.Threading.Tasks;
using Summary.IPPanel.Services;

namespace Summary.IPPanel.Workflows.Task.SendMessage
{
    public class SendMessageInIPPanelTask : BaseTaskActivityModel
    {
        private readonly IStringLocalizer T;
        private readonly ILogger<SendMessageInIPPanelTask> _logger;
        private readonly IMessageService _message;

        public SendMessageInIPPanelTask(IStringLocalizer<SendMessageInIPPanelTask> t,
            ILogger<SendMessageInIPPanelTask> logger, IMessageService message)
        {
            T = t;
            _logger = logger;
            _message = message;
        }

        public override string Name => nameof(SendMessageInIPPanelTask);

        /// <summary>
        /// This literal repeats IPPanel.Localize.SubjectOfSendMessage, so change both together.
        /// </summary>
        public override LocalizedString DisplayText => T["ارسال پیامک کوتاه"];
        public override LocalizedString Category => T["IPPanel"];

        public override IEnumerable<Outcome> GetPossibleOutcomes(WorkflowExecutionContext workflowContext,
            ActivityContext activityContext)
        {
            // The outcome names match the constants in IPPanel.Workflows.
            return Outcomes(T["Done"], T["Failed"]);
        }

        /// <summary>
        /// Originator, Recipients and Message are stored in the activity's properties like the
        /// shared fields, and each defaults to a new WorkflowExpression.
        /// </summary>
        public WorkflowExpression<string> Originator
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        
        public WorkflowExpression<string> Recipients
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        public WorkflowExpression<string> Message
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }

        public override async Task<ActivityExecutionResult> ExecuteAsync(WorkflowExecutionContext workflowContext,
            ActivityContext activityContext)
        {
            string token = workflowContext.GetInputOrDefault(Token.Expression);
            string originator = workflowContext.GetInputOrDefault(Originator.Expression);
            string recipients = workflowContext.GetInputOrDefault(Recipients.Expression);
            string message = workflowContext.GetInputOrDefault(Message.Expression);
            string apiAddress = workflowContext.GetInputOrDefault(ApiAddress.Expression);

            // SendMessageAsync takes token, apiAddress, message, originator and recipients in that
            // order. Every argument is a string, so swapping two still compiles.
            var response = await _message.SendMessageAsync(token, apiAddress, message, originator, recipients);
            
            // The key is fixed, so each send in the same workflow overwrites the previous bulk id.
            workflowContext.Input["Output.IPPanel.Send.Message.Bulk.Id"] = response.Bulk_Id;
            return Outcomes("Done");
        }
    }
}
