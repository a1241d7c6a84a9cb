/*
 * Moves the task's Token and ApiAddress between the activity and its editor. EditActivity copies
 * the expression text into the form model, and UpdateActivity wraps the posted text in new
 * workflow expressions.
 */
using OrchardCore.Workflows.Display;
using OrchardCore.Workflows.Models;

namespace Summary.IPPanel.Workflows.Task.Credit.Get
{
    public class GetCreditInIPPanelTaskDisplay : ActivityDisplayDriver<GetCreditInIPPanelTask, GetCreditInIPPanelTaskViewModel>
    {
        protected override void EditActivity(GetCreditInIPPanelTask activity, GetCreditInIPPanelTaskViewModel model)
        {
            model.Token = activity.Token.Expression;
            model.ApiAddress = activity.ApiAddress.Expression;
        }

        protected override void UpdateActivity(GetCreditInIPPanelTaskViewModel model, GetCreditInIPPanelTask activity)
        {
            activity.Token = new WorkflowExpression<string>(model.Token);
            activity.ApiAddress = new WorkflowExpression<string>(model.ApiAddress);
        }
    }
}
