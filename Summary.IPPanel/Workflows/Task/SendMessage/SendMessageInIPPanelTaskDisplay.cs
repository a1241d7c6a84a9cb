/*
 * Maps all five send-task fields between the activity and its editor model. It passes expression
 * text out to the form and wraps posted text in new workflow expressions on save.
 */
using OrchardCore.Workflows.Models;
using Microsoft.AspNetCore.Html;
using OrchardCore.Workflows.Display;

namespace Summary.IPPanel.Workflows.Task.SendMessage
{
    public class SendMessageInIPPanelTaskDisplay : ActivityDisplayDriver<SendMessageInIPPanelTask, SendMessageInIPPanelTaskViewModel>
    {
        protected override void EditActivity(SendMessageInIPPanelTask activity, SendMessageInIPPanelTaskViewModel model)
        {
            model.Token = activity.Token.Expression;
            model.Originator = activity.Originator.Expression;
            model.Recipients = activity.Recipients.Expression;
            model.Message = activity.Message.Expression;
            model.ApiAddress = activity.ApiAddress.Expression;
        }

        protected override void UpdateActivity(SendMessageInIPPanelTaskViewModel model, SendMessageInIPPanelTask activity)
        {
            // UpdateActivity must list every field that EditActivity fills; a field added to the
            // task but left out here would be shown in the editor but never saved.
            activity.Token = new WorkflowExpression<string>(model.Token);
            activity.Originator = new WorkflowExpression<string>(model.Originator);
            activity.Recipients = new WorkflowExpression<string>(model.Recipients);
            activity.Message = new WorkflowExpression<string>(model.Message);
            activity.ApiAddress = new WorkflowExpression<string>(model.ApiAddress);
        }
    }
}
