/*
 * Carries the configured sort options, the current sort value and the title flag from the view
 * component to the sort selector view.
 */
using GALREVAN.Framework.Entities.Metadata;
using GALREVAN.Framework.MvcModules;
using System.Collections.Generic;

namespace GALREVAN.OPACModules.LibrarySortSelect.Models
{
    /// <summary>
    /// Library Sort Select Module ViewModel
    /// </summary>
    public class LibrarySortSelectViewModel : ModuleViewModel
    {
        public List<MetaKeyValue> Content { get; set; }
        /// <summary>
        /// This is an empty string when no sort is requested, and otherwise it begins with + or -.
        /// </summary>
        public string CurrentSort { get; set; }
        public bool ShowTitle { get; set; }
    }
}
