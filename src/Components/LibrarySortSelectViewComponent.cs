/*
 * Builds the sort selector's view model from the module configuration and the current request. It
 * processes the raw module view model and copies its shared fields. It then reads the option list
 * and title flag from the settings. Finally it takes the sort parameter from the query string,
 * gives it a direction sign and renders the module's view.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Localization;
using GALREVAN.Framework.Common;
using GALREVAN.Framework.MvcModules;
using GALREVAN.OPACModules.LibrarySortSelect;
using GALREVAN.OPACModules.LibrarySortSelect.Models;
using GALREVAN.PortalModules.Base.Business;
using System;
using System.Threading.Tasks;
using Weikio.PluginFramework.Abstractions;

namespace GALREVAN.OPACModules.LibrarySortSelect.Components
{
    /// <summary>
    /// Library Sort Select View Component
    /// </summary>
    public class LibrarySortSelectViewComponent : BaseModuleComponent
    {
        public LibrarySortSelectViewComponent(IServiceProvider serviceProvider, IPluginCatalog pluginCatalog, IPortalSettingService portalSettingService, TenantSettings tenantSetting)
            : base(serviceProvider, pluginCatalog, portalSettingService, tenantSetting)
        {
        }

        /// <summary>
        /// Invoke Async
        /// </summary>
        public async override Task<IViewComponentResult> InvokeAsync(string moduleViewModel)
        {
            // The processed model supplies the ModuleConfig that every setting lookup below reads
            // from.
            var baseModuleViewModel = await Process(moduleViewModel);
            var viewModel = baseModuleViewModel.AutoMap<ModuleViewModel, LibrarySortSelectViewModel>();
            var content = GetMetaFieldSelectionValues(baseModuleViewModel.ModuleConfig, "Content");

            // An empty default lets a missing setting be told apart from an explicit false.
            var showTitle = GetMetaFieldValue(baseModuleViewModel.ModuleConfig, "ShowTitle", "");
            if (!string.IsNullOrEmpty(showTitle))
            {
                // Convert.ToBoolean accepts only true or false, ignoring case and surrounding
                // spaces, and throws FormatException on any other text.
                viewModel.ShowTitle = Convert.ToBoolean(showTitle);
            }
            else
            {
                // The title is shown when the setting is absent or empty.
                viewModel.ShowTitle = true;
            }

            // When no options come back, Content keeps whatever the mapping gave it.
            if (content != null)
            {
                viewModel.Content = content;
            }

            // A missing parameter yields null, and repeated parameters are joined with commas.
            viewModel.CurrentSort = HttpContext.Request.Query["sort"];

            if (!string.IsNullOrEmpty(viewModel.CurrentSort))
            {
                // A value without a sign gets an ascending prefix, so ?sort=title becomes +title
                // while -year stays as it is. Only this unsigned branch trims the value.
                if (!viewModel.CurrentSort.StartsWith("+") && !viewModel.CurrentSort.StartsWith("-"))
                {
                    viewModel.CurrentSort = "+" + viewModel.CurrentSort.Trim();
                }
            }
            else
            {
                // Null becomes an empty string, so the view always receives a string.
                viewModel.CurrentSort = "";
            }

            string viewPath = GetViewPath(baseModuleViewModel, "LibrarySortSelect", "LibrarySortSelect.cshtml");

            return View(viewPath, viewModel);
        }
    }
}
