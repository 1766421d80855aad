/*
 * Stand-in for the portal that loads the module and for Weikio's plug-in catalogue: only what the
 * module calls. The module view model is JSON text.
 */
using Microsoft.AspNetCore.Mvc;
using GALREVAN.Framework.Common;
using GALREVAN.Framework.Entities.Metadata;
using GALREVAN.PortalModules.Base.Business;
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading.Tasks;
using Weikio.PluginFramework.Abstractions;

namespace GALREVAN.Framework.Entities.Metadata
{
    /// <summary>
    /// A selection option
    /// </summary>
    public class MetaKeyValue
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}

namespace GALREVAN.Framework.MvcModules
{
    /// <summary>
    /// Module ViewModel
    /// </summary>
    public class ModuleViewModel
    {
        public JsonElement ModuleConfig { get; set; }
    }

    /// <summary>
    /// Base Module Component
    /// </summary>
    public abstract class BaseModuleComponent : ViewComponent
    {
        public BaseModuleComponent(IServiceProvider serviceProvider, IPluginCatalog pluginCatalog, IPortalSettingService portalSettingService, TenantSettings tenantSetting)
        {
        }

        public abstract Task<IViewComponentResult> InvokeAsync(string moduleViewModel);

        protected Task<ModuleViewModel> Process(string moduleViewModel)
        {
            return Task.FromResult(JsonSerializer.Deserialize<ModuleViewModel>(moduleViewModel));
        }

        protected string GetMetaFieldValue(JsonElement config, string name, string defaultValue)
        {
            return config.TryGetProperty(name, out var value) ? value.ToString() : defaultValue;
        }

        protected List<MetaKeyValue> GetMetaFieldSelectionValues(JsonElement config, string name)
        {
            return config.TryGetProperty(name, out var value) ? value.Deserialize<List<MetaKeyValue>>() : null;
        }

        protected string GetViewPath(ModuleViewModel model, string module, string view)
        {
            return $"~/Views/{module}/{view}";
        }
    }
}

namespace GALREVAN.Framework.Common
{
    /// <summary>
    /// Tenant Settings
    /// </summary>
    public class TenantSettings
    {
    }

    /// <summary>
    /// Copies the properties that two types share
    /// </summary>
    public static class MappingExtensions
    {
        public static TDest AutoMap<TSource, TDest>(this TSource source)
        {
            return JsonSerializer.Deserialize<TDest>(JsonSerializer.Serialize(source));
        }
    }
}

namespace GALREVAN.PortalModules.Base.Business
{
    /// <summary>
    /// Portal Setting Service
    /// </summary>
    public interface IPortalSettingService
    {
    }
}

namespace Weikio.PluginFramework.Abstractions
{
    /// <summary>
    /// Plugin Catalog
    /// </summary>
    public interface IPluginCatalog
    {
    }
}
