// Stand-in for Orchard Core: workflow tasks, their property bag, outcomes and execution context,
// the editor drivers of tasks and their registration.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Newtonsoft.Json.Linq;
using OrchardCore.DisplayManagement.Handlers;
using OrchardCore.DisplayManagement.Views;
using OrchardCore.Workflows.Abstractions.Models;
using OrchardCore.Workflows.Activities;
using OrchardCore.Workflows.Display;
using OrchardCore.Workflows.Models;

namespace OrchardCore.Workflows.Models
{
    public class WorkflowExpression<T>
    {
        public WorkflowExpression()
        {
        }

        public WorkflowExpression(string expression)
        {
            Expression = expression;
        }

        public string Expression { get; set; }

        public override string ToString() => Expression;
    }

    public class WorkflowExecutionContext
    {
        public IDictionary<string, object> Input { get; set; } = new Dictionary<string, object>();
    }

    public class ActivityContext
    {
        public TaskActivity Activity { get; set; }
    }

    public class Outcome
    {
        public Outcome(LocalizedString displayName)
        {
            Name = displayName.Name;
            DisplayName = displayName;
        }

        public string Name { get; }
        public LocalizedString DisplayName { get; }
    }

    public static class WorkflowExecutionContextExtensions
    {
        /// <summary>
        /// The input's value under the key as text; null when the key is null or not in the input.
        /// </summary>
        public static string GetInputOrDefault(this WorkflowExecutionContext context, string key)
        {
            return key != null && context.Input.TryGetValue(key, out var value) ? value?.ToString() : null;
        }
    }
}

namespace OrchardCore.Workflows.Abstractions.Models
{
    public class ActivityExecutionResult
    {
        public ActivityExecutionResult(IEnumerable<string> outcomes)
        {
            Outcomes = outcomes.ToList();
        }

        public IList<string> Outcomes { get; }
    }
}

namespace OrchardCore.Workflows.Activities
{
    /// <summary>
    /// A workflow step; its settings live in Properties, which the host stores.
    /// </summary>
    public abstract class TaskActivity
    {
        public abstract string Name { get; }
        public abstract LocalizedString DisplayText { get; }
        public abstract LocalizedString Category { get; }

        public JObject Properties { get; set; } = new JObject();

        public abstract IEnumerable<Outcome> GetPossibleOutcomes(WorkflowExecutionContext workflowContext, ActivityContext activityContext);

        public abstract Task<ActivityExecutionResult> ExecuteAsync(WorkflowExecutionContext workflowContext, ActivityContext activityContext);

        protected T GetProperty<T>(Func<T> defaultValue, [CallerMemberName] string name = null)
        {
            var item = Properties[name];
            // A property stored as a JSON null also gives the default here. Orchard Core returns
            // the default only when the property is absent, and converts a stored null with
            // ToObject.
            return item == null || item.Type == JTokenType.Null ? defaultValue() : item.ToObject<T>();
        }

        protected void SetProperty(object value, [CallerMemberName] string name = null)
        {
            Properties[name] = value == null ? JValue.CreateNull() : JToken.FromObject(value);
        }

        protected IEnumerable<Outcome> Outcomes(params LocalizedString[] names) => names.Select(x => new Outcome(x));

        protected ActivityExecutionResult Outcomes(params string[] names) => new ActivityExecutionResult(names);
    }
}

namespace OrchardCore.Workflows.Display
{
    /// <summary>
    /// Builds the editor of one kind of task, shape "&lt;TaskName&gt;_Fields_Edit", and updates the
    /// task from the posted editor.
    /// </summary>
    public abstract class ActivityDisplayDriver<TActivity, TEditViewModel> : IDisplayDriver<TaskActivity>
        where TActivity : TaskActivity
        where TEditViewModel : class, new()
    {
        protected string Prefix { get; set; } = "";

        protected abstract void EditActivity(TActivity activity, TEditViewModel model);

        protected abstract void UpdateActivity(TEditViewModel model, TActivity activity);

        public Task<IDisplayResult> BuildEditorAsync(TaskActivity activity, BuildEditorContext context)
        {
            if (activity is not TActivity task)
            {
                return Task.FromResult<IDisplayResult>(null);
            }

            var model = new TEditViewModel();
            EditActivity(task, model);
            // The editor shape gets no location here, whereas Orchard Core places a task's editor
            // shape in the Content zone.
            return Task.FromResult<IDisplayResult>(new ShapeResult(typeof(TActivity).Name + "_Fields_Edit", model));
        }

        public async Task<IDisplayResult> UpdateEditorAsync(TaskActivity activity, BuildEditorContext context)
        {
            var model = new TEditViewModel();
            if (activity is TActivity task && await context.Updater.TryUpdateModelAsync(model, Prefix))
            {
                UpdateActivity(model, task);
            }

            return await BuildEditorAsync(activity, context);
        }
    }
}

namespace OrchardCore.Workflows.Helpers
{
    public static class ServiceCollectionExtensions
    {
        /// <summary>
        /// Registers a task, under its own type and as a TaskActivity, and its editor driver.
        /// </summary>
        public static void AddActivity<TActivity, TDriver>(this IServiceCollection services)
            where TActivity : TaskActivity
            where TDriver : class, IDisplayDriver<TaskActivity>
        {
            services.AddTransient<TActivity>();
            services.AddTransient<TaskActivity>(sp => sp.GetRequiredService<TActivity>());
            services.AddScoped<IDisplayDriver<TaskActivity>, TDriver>();
        }
    }
}
