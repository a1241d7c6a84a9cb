// Does Orchard Core's part in place of it: the admin page (menu, features, tasks), the site
// settings and task editors that the modules' display drivers build, and the run of a stored task.
using System.Collections.Concurrent;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OrchardCore.DisplayManagement.Handlers;
using OrchardCore.DisplayManagement.ModelBinding;
using OrchardCore.DisplayManagement.Views;
using OrchardCore.Navigation;
using OrchardCore.Security.Permissions;
using OrchardCore.Settings;
using OrchardCore.Workflows.Activities;
using OrchardCore.Workflows.Models;

namespace Host
{
    /// <summary>
    /// Implements IUpdateModel so it can be passed to the drivers as the updater in
    /// BuildEditorContext. The model-binding methods come from Controller and read the current
    /// request's form.
    /// </summary>
    public class AdminController : Controller, IUpdateModel
    {
        // The saved properties of each task, by its name.
        private static readonly ConcurrentDictionary<string, JObject> Tasks = new();

        private readonly Shell _shell;
        private readonly ISiteService _site;
        private readonly IAuthorizationService _authorization;

        public AdminController(Shell shell, ISiteService site, IAuthorizationService authorization)
        {
            _shell = shell;
            _site = site;
            _authorization = authorization;
        }

        [HttpGet("/admin")]
        public async Task<IActionResult> Dashboard()
        {
            // Every navigation provider adds to one builder for the admin menu, which
            // AddMenuItemsAsync then flattens into text and URL pairs.
            var menu = new NavigationBuilder();
            foreach (var provider in HttpContext.RequestServices.GetServices<INavigationProvider>())
            {
                await provider.BuildNavigationAsync("admin", menu);
            }

            var items = new List<(string Text, string Url)>();
            await AddMenuItemsAsync(menu, "", items);
            // The view receives a tuple of the visible menu items, the names of all declared
            // features and every registered task activity.
            return View((items, _shell.Features.Select(x => x.Name).ToList(), HttpContext.RequestServices.GetServices<TaskActivity>().ToList()));
        }

        private async Task AddMenuItemsAsync(NavigationBuilder builder, string parent, List<(string Text, string Url)> items)
        {
            foreach (var item in builder.Items)
            {
                // An item is kept only when every one of its permissions is granted. An item with
                // no permissions is shown, because All over an empty array is true. A hidden
                // item's children are skipped with it, since the recursion happens only inside
                // this branch.
                if ((await Task.WhenAll(item.Permissions.Select(x => _authorization.AuthorizeAsync(User, x)))).All(x => x))
                {
                    // Each child's text carries its parents' path, as in Workflows > Tasks. An
                    // item without route values gets a null URL.
                    items.Add((parent + item.Text, item.RouteValues == null ? null : Url.RouteUrl(item.RouteValues)));
                    await AddMenuItemsAsync(item, parent + item.Text + " > ", items);
                }
            }
        }

        [Area("OrchardCore.Settings")]
        [HttpGet("/admin/settings/{groupId}"), HttpPost("/admin/settings/{groupId}")]
        public async Task<IActionResult> Index(string groupId)
        {
            // A refused post leaves the stored settings as they were.
            var site = await _site.GetSiteSettingsAsync();
            // The snapshot is taken before EditorAsync runs, because the drivers write into the
            // live site object.
            var stored = (JObject)site.Properties.DeepClone();
            var editor = await EditorAsync(site, groupId);
            if (!ModelState.IsValid)
            {
                // Properties has no setter, so the snapshot is restored by emptying the same
                // JObject and merging the copy back in. A GET leaves ModelState valid and skips
                // this step.
                site.Properties.RemoveAll();
                site.Properties.Merge(stored);
            }

            return editor;
        }

        [HttpGet("/admin/activities/{name}"), HttpPost("/admin/activities/{name}")]
        public async Task<IActionResult> Activity([FromRoute] string name)
        {
            // Returns a fresh instance with any saved properties copied in, or null for an unknown
            // name.
            var activity = FindTask(name);
            if (activity == null)
            {
                return NotFound();
            }

            var editor = await EditorAsync(activity, null);
            if (HttpMethods.IsPost(Request.Method))
            {
                // Saved only on POST, after the drivers have written the posted values into
                // activity.Properties. The stored JObject is this instance's own, and later
                // FindTask calls hand out copies of it.
                Tasks[name] = activity.Properties;
            }

            return editor;
        }

        /// <summary>
        /// Runs the stored task with the posted JSON object as the workflow input; answers its
        /// outcomes and the input after the run.
        /// </summary>
        [HttpPost("/workflows/{name}")]
        public async Task<IActionResult> Run(string name)
        {
            var activity = FindTask(name);
            if (activity == null)
            {
                return NotFound();
            }

            // The body must be a single JSON object whose top-level keys become the workflow
            // input; for example, {"JobNo":"1001"} gives Input["JobNo"] = "1001". Parsing happens
            // before the try, so a body that is not an object throws past this method.
            using var reader = new StreamReader(Request.Body);
            var context = new WorkflowExecutionContext { Input = JObject.Parse(await reader.ReadToEndAsync()).ToObject<Dictionary<string, object>>() };
            try
            {
                var result = await activity.ExecuteAsync(context, new ActivityContext { Activity = activity });
                // The answer carries the input as the task left it, so keys a task adds, such as a
                // created job's NewJob.GuId, come back here.
                return Content(JsonConvert.SerializeObject(new { result.Outcomes, context.Input }), "application/json");
            }
            catch (Exception e)
            {
                // Only exceptions that escape ExecuteAsync arrive here; a task that catches its
                // own reports failure as an outcome instead.
                return StatusCode(500, e.Message);
            }
        }

        private TaskActivity FindTask(string name)
        {
            // The first registered task whose Name matches is used.
            var activity = HttpContext.RequestServices.GetServices<TaskActivity>().FirstOrDefault(x => x.Name == name);
            if (activity != null && Tasks.TryGetValue(name, out var properties))
            {
                // A deep copy, so edits or runs on this instance do not change the saved
                // properties until Activity stores them again.
                activity.Properties = (JObject)properties.DeepClone();
            }

            return activity;
        }

        /// <summary>
        /// The editor shapes the drivers build for the group; a POST updates the model first.
        /// </summary>
        private async Task<IActionResult> EditorAsync<TModel>(TModel model, string groupId)
        {
            // This controller is the updater, so each driver's UpdateEditorAsync binds from the
            // posted form.
            var context = new BuildEditorContext(groupId, this);
            var shapes = new List<IDisplayResult>();
            foreach (var driver in HttpContext.RequestServices.GetServices<IDisplayDriver<TModel>>())
            {
                var shape = HttpMethods.IsPost(Request.Method) ? await driver.UpdateEditorAsync(model, context) : await driver.BuildEditorAsync(model, context);
                // Only shapes for the requested group are kept. For tasks groupId is null, so only
                // shapes without a group appear.
                if (shape != null && shape.GroupId == groupId)
                {
                    shapes.Add(shape);
                }
            }

            return View("/Views/Admin/Edit.cshtml", shapes);
        }
    }
}
