// Stand-in for Orchard Core: shapes, the shape factory behind New, display drivers and their
// results, the site settings section driver, and the Razor page base the compiled views derive from.
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Localization;
using Microsoft.AspNetCore.Mvc.Razor.Internal;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using OrchardCore.DisplayManagement.Handlers;
using OrchardCore.DisplayManagement.ModelBinding;
using OrchardCore.DisplayManagement.Views;
using OrchardCore.Entities;
using OrchardCore.Settings;

namespace OrchardCore.DisplayManagement
{
    /// <summary>
    /// Something to display: the view named after Type shows Model.
    /// </summary>
    public interface IShape
    {
        string Type { get; }
        object Model { get; }
    }

    /// <summary>
    /// A shape made by New; its view reads the named properties it was made with.
    /// </summary>
    public class Shape : DynamicObject, IShape
    {
        public Shape(string type, IDictionary<string, object> properties)
        {
            Type = type;
            Properties = properties;
        }

        public string Type { get; }
        public object Model => this;
        public IDictionary<string, object> Properties { get; }

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            Properties.TryGetValue(binder.Name, out result);
            return true;
        }
    }

    public interface IShapeFactory
    {
        IShape Create(string type, IDictionary<string, object> properties);
    }

    /// <summary>
    /// New.TextField(Name: …, Title: …) makes a TextField shape holding those named arguments.
    /// </summary>
    public class ShapeFactory : DynamicObject, IShapeFactory
    {
        public IShape Create(string type, IDictionary<string, object> properties) => new Shape(type, properties);

        public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
        {
            var names = binder.CallInfo.ArgumentNames;
            result = Task.FromResult(Create(binder.Name, names.Select((x, i) => (x, args[args.Length - names.Count + i])).ToDictionary(x => x.Item1, x => x.Item2)));
            return true;
        }
    }

    public static class ShapeHtmlHelperExtensions
    {
        /// <summary>
        /// Renders the shape with the compiled view named after its type, '_' read as '.', under
        /// /Views/ or /Views/Items/; a null shape displays nothing.
        /// </summary>
        public static async Task<IHtmlContent> DisplayAsync(this IHtmlHelper html, IShape shape)
        {
            if (shape == null)
            {
                return HtmlString.Empty;
            }

            var engine = html.ViewContext.HttpContext.RequestServices.GetRequiredService<ICompositeViewEngine>();
            var name = shape.Type.Replace('_', '.') + ".cshtml";
            var path = new[] { "/Views/", "/Views/Items/" }.Select(x => x + name).FirstOrDefault(x => engine.GetView(null, x, false).Success)
                ?? throw new InvalidOperationException($"No view for the shape {shape.Type}.");
            return await html.PartialAsync(path, shape.Model);
        }
    }
}

namespace OrchardCore.DisplayManagement.Views
{
    public interface IDisplayResult : IShape
    {
        string GroupId { get; }
    }

    public class ShapeResult : IDisplayResult
    {
        public ShapeResult(string type, object model)
        {
            Type = type;
            Model = model;
        }

        public string Type { get; }
        public object Model { get; }
        public string GroupId { get; private set; }
        public string LocationName { get; private set; }

        public ShapeResult Location(string location)
        {
            LocationName = location;
            return this;
        }

        public ShapeResult OnGroup(string groupId)
        {
            GroupId = groupId;
            return this;
        }
    }
}

namespace OrchardCore.DisplayManagement.ModelBinding
{
    /// <summary>
    /// Binds a model from the request; an MVC Controller already has this method.
    /// </summary>
    public interface IUpdateModel
    {
        Task<bool> TryUpdateModelAsync<TModel>(TModel model, string prefix) where TModel : class;
    }
}

namespace OrchardCore.DisplayManagement.Handlers
{
    public class BuildEditorContext
    {
        public BuildEditorContext(string groupId, IUpdateModel updater)
        {
            GroupId = groupId;
            Updater = updater;
        }

        public string GroupId { get; }
        public IUpdateModel Updater { get; }
    }

    public interface IDisplayDriver<TModel>
    {
        Task<IDisplayResult> BuildEditorAsync(TModel model, BuildEditorContext context);

        Task<IDisplayResult> UpdateEditorAsync(TModel model, BuildEditorContext context);
    }
}

namespace OrchardCore.DisplayManagement.Entities
{
    /// <summary>
    /// Edits one section of the site settings, stored under the section's type name.
    /// </summary>
    public abstract class SectionDisplayDriver<TModel, TSection> : IDisplayDriver<TModel>
        where TModel : ISite
        where TSection : new()
    {
        protected string Prefix { get; set; } = "";

        public abstract Task<IDisplayResult> EditAsync(TSection section, BuildEditorContext context);

        public abstract Task<IDisplayResult> UpdateAsync(TSection section, BuildEditorContext context);

        protected ShapeResult Initialize<TViewModel>(string shapeType, Action<TViewModel> initialize) where TViewModel : new()
        {
            var model = new TViewModel();
            initialize(model);
            return new ShapeResult(shapeType, model);
        }

        public Task<IDisplayResult> BuildEditorAsync(TModel model, BuildEditorContext context) => EditAsync(model.As<TSection>(), context);

        public async Task<IDisplayResult> UpdateEditorAsync(TModel model, BuildEditorContext context)
        {
            var section = model.As<TSection>();
            var result = await UpdateAsync(section, context);
            model.Properties[typeof(TSection).Name] = JObject.FromObject(section);
            return result;
        }
    }
}

namespace OrchardCore.DisplayManagement.Razor
{
    /// <summary>
    /// Base of the compiled views: Html, the view localizer T, New to make shapes and
    /// DisplayAsync to show them.
    /// </summary>
    public abstract class RazorPage<TModel> : Microsoft.AspNetCore.Mvc.Razor.RazorPage<TModel>
    {
        [RazorInject]
        public IHtmlHelper<TModel> Html { get; set; }

        [RazorInject]
        public IViewLocalizer T { get; set; }

        public dynamic New => Context.RequestServices.GetRequiredService<IShapeFactory>();

        public Task<IHtmlContent> DisplayAsync(IShape shape) => Html.DisplayAsync(shape);

        public async Task<IHtmlContent> DisplayAsync(IShape shape, IHtmlContent content)
        {
            return new HtmlContentBuilder().AppendHtml(await DisplayAsync(shape)).AppendHtml(content);
        }
    }
}
