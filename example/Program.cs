/*
 * Example host doing the portal's part: registers MVC and the component's services; Pages/Index
 * renders the module at /.
 */
using GALREVAN.Framework.Common;
using GALREVAN.PortalModules.Base.Business;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Weikio.PluginFramework.Abstractions;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddRazorPages().Services
    .AddSingleton<IPluginCatalog, Portal>()
    .AddSingleton<IPortalSettingService, Portal>()
    .AddSingleton<TenantSettings>();
var app = builder.Build();
app.MapRazorPages();
app.Run();

class Portal : IPluginCatalog, IPortalSettingService
{
}
