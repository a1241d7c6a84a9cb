/*
 * Holds the connection and credential settings that the Belvatro workflow tasks share, plus a
 * plain-string view model that mirrors them for the editor. Each expression property reads and
 * writes through TaskActivity's GetProperty and SetProperty, so its value is kept with the
 * activity's stored properties. Reading an unset property returns a new empty WorkflowExpression
 * rather than null. Display drivers copy between the two types through the Expression text.
 */
using OrchardCore.Workflows.Activities;
using OrchardCore.Workflows.Models;

namespace Summary.Belvatro.Workflows.Task
{
    public abstract class BaseTaskActivity : TaskActivity
    {
        public WorkflowExpression<string> ApiAddress
        {
            // GetProperty keys the value by the calling property's name, so renaming a property
            // leaves values already saved under the old name unread. The factory is only used when
            // no value was stored.
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }

        public WorkflowExpression<string> UserName
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }

        public WorkflowExpression<string> UserPassword
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }

        public WorkflowExpression<string> Server
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }

        public WorkflowExpression<string> DbName
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }

        public WorkflowExpression<string> DbUserName
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }

        public WorkflowExpression<string> DbUserPassword
        {
            get => GetProperty(() => new WorkflowExpression<string>());
            set => SetProperty(value);
        }
    }

    /// <summary>
    /// One string per expression property above; task-specific view models inherit from it and add
    /// their own fields.
    /// </summary>
    public class BaseTaskActivityViewModel
    {
        public string ApiAddress { get; set; }
        public string UserName { get; set; }
        public string UserPassword { get; set; }
        public string Server { get; set; }
        public string DbName { get; set; }
        public string DbUserName { get; set; }
        public string DbUserPassword { get; set; }
    }
}
