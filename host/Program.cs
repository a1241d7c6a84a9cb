// Does Orchard Core's part in place of it: loads the modules beside this program, enables every
// feature their manifests declare, builds the tenant's container from the host services and the
// features' startups, and serves the admin pages and the task runs (AdminController).
using System.Reflection;
using Host;
using OrchardCore.DisplayManagement;
using OrchardCore.Environment.Shell;
using OrchardCore.Settings;
using OrchardCore.Workflows;

var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ApplicationName = typeof(Shell).Assembly.GetName().Name });
var modules = Directory.GetFiles(AppContext.BaseDirectory, "Summary.*.dll").Select(Assembly.LoadFrom).ToList();
var mvc = builder.Services.AddControllersWithViews().AddViewLocalization();
modules.ForEach(x => mvc.AddApplicationPart(x));
builder.Services.AddHttpContextAccessor();
builder.Services.AddSingleton<ISiteService>(new Site());
builder.Services.AddSingleton(new ShellSettings { Name = "Default" });
builder.Services.AddSingleton<IShapeFactory, ShapeFactory>();
builder.Services.AddSingleton(new HttpRequestClient(new HttpClient()));
var shell = new Shell(builder.Services, modules);
builder.Services.AddSingleton<IShellHost>(shell);
builder.Services.AddSingleton(shell);

var app = builder.Build();
app.Use(shell.InvokeAsync);
app.MapControllers();
app.Run();
