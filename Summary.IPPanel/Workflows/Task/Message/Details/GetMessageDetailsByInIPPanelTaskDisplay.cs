/*
 * Copies the details task's settings to and from its editor model. ApiAddress and Token travel as
 * expression text and are rewrapped on save.
 */
using OrchardCore.Workflows.Display;
using OrchardCore.Workflows.Models;

namespace Summary.IPPanel.Workflows.Task.Message.Details
{
    public class GetMessageDetailsByInIPPanelTaskDisplay : ActivityDisplayDriver<GetMessageDetailsByInIPPanelTask, GetMessageDetailsByInIPPanelTaskViewModel>
    {
        protected override void EditActivity(GetMessageDetailsByInIPPanelTask activity, GetMessageDetailsByInIPPanelTaskViewModel model)
        {
            model.ApiAddress = activity.ApiAddress.Expression;
            model.Token = activity.Token.Expression;
            // Filter and Output are kept as entered, since the activity stores them as plain
            // strings.
            model.Filter = activity.Filter;
            model.Output = activity.Output;
        }

        protected override void UpdateActivity(GetMessageDetailsByInIPPanelTaskViewModel model, GetMessageDetailsByInIPPanelTask activity)
        {
            // Saving replaces each expression object rather than editing it in place.
            activity.ApiAddress = new WorkflowExpression<string>(model.ApiAddress);
            activity.Token = new WorkflowExpression<string>(model.Token);
            activity.Filter = model.Filter;
            activity.Output = model.Output;
        }
    }
}
