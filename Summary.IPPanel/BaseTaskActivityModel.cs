/*
 * Base for the IPPanel workflow tasks: it keeps Token and ApiAddress as workflow expressions in
 * the activity's stored properties, and each one defaults to a new WorkflowExpression when it is
 * unset.
 */
using OrchardCore.Workflows.Activities;
using OrchardCore.Workflows.Models;

namespace Summary.IPPanel
{
    public abstract class BaseTaskActivityModel : TaskActivity
    {
        public WorkflowExpression<string> Token
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
        public WorkflowExpression<string> ApiAddress
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
    }
}
