using System.ComponentModel.Composition;
using NationalInstruments.Restricted.Search.Plugins.SearchPlugin.OnlineHelp;
using NationalInstruments.Restricted.Search.Plugins.SearchPlugin.Command;
using NationalInstruments.Restricted.Search.Plugins.SearchPlugin.PackageManager;
using NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content;

namespace NationalInstruments.Restricted.Search.Plugins.UI.UnifiedPopup
{
    /// <summary>
    /// A Popup model provider which returns the PopUp Model (view model) for the column plugin models.
    /// </summary>
    [Export(typeof(IProvideCategoryViewModels))]
    public class PluginsViewModelProvider : CategoryViewModelProvider
    {
        /// <summary>
        /// PluginsViewModelProvider ctor
        /// </summary>
        public PluginsViewModelProvider()
        {
            // Supported plugins, keyed by the category plugin type name. The view model is picked by the closest matching plugin type.
            AddSupportedModel<CommandSearchPlugin>((category,  searchPane) => new CommandCategoryViewModel(category, searchPane));
            // The online help and package manager plugins share one view model type.
            AddSupportedModel<ProjectFileIndexPlugin>((category, searchPane) => new ProjectCategoryViewModel(category, searchPane));
            AddSupportedModel<OnlineHelpSearchPlugin>((category, searchPane) => new OnlineContentCategoryViewModel(category, searchPane));
            AddSupportedModel<PackageManagerSearchPlugin>((category, searchPane) => new OnlineContentCategoryViewModel(category, searchPane));
            AddSupportedModel<NationalInstruments.Design.PaletteIndexPlugin>((category, searchPane) => new PaletteCategoryViewModel(category, searchPane));
            // Optional plugins
            AddSupportedModel("NationalInstruments.Restricted.DataManagement.SearchPlugins.DataIndexPlugin", (category, searchPane) => new DataItemCategoryViewModel(category, searchPane));
        }
    }
}
