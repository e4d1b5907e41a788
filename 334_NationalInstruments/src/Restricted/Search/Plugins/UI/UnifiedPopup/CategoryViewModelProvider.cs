using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Search;

namespace NationalInstruments.Restricted.Search.Plugins.UI.UnifiedPopup
{
    /// <summary>
    /// A base class for supported model provider.
    /// </summary>
    public abstract class CategoryViewModelProvider : IProvideCategoryViewModels
    {
        private readonly Dictionary<string, CreateViewModelMethod> _factories = new Dictionary<string, CreateViewModelMethod>();
        
        /// <summary>
        /// Configure supported model. Should be called in constructor to configure all supported plugins.
        /// </summary>
        /// <typeparam name="T">Supported Type. Should be a sub class of ICategoryPlugin</typeparam>
        /// <param name="createViewModelMethod">CreateViewModelMethod.</param>
        protected void AddSupportedModel<T>(CreateViewModelMethod createViewModelMethod)
        {
            // Types are keyed by full name, so registering the same type again replaces the
            // earlier factory.
            _factories[typeof(T).FullName] = createViewModelMethod;
        }

        /// <summary>
        /// Configure supported model. Should be called in constructor to configure all supported plugins.
        /// </summary>
        /// <param name="categoryPluginType">Plugin type</param>
        /// <param name="createViewModelMethod">CreateViewModelMethod.</param>
        protected void AddSupportedModel(string categoryPluginType, CreateViewModelMethod createViewModelMethod)
        {
            // This overload takes the name as a string, so plugins whose assembly may be absent
            // can be registered without a compile-time reference.
            _factories[categoryPluginType] = createViewModelMethod;
        }
        
        /// <summary>
        /// Gets supported plugin full name.
        /// </summary>
        public IEnumerable<string> SupportedPlugins
        {
            get { return _factories.Keys; }
        }

        /// <summary>
        /// View model creator.
        /// </summary>
        /// <param name="categoryInfo">CategoryInfo</param>
        /// <param name="searchPaneViewModel">SearchPaneViewModel</param>
        /// <returns>CategoryViewModel</returns>
        public CategoryViewModel CreateViewModel(CategoryInfo categoryInfo, SearchPaneViewModel searchPaneViewModel)
        {
            // The plugin's runtime type is matched to the closest registered type, so subclasses
            // of a supported plugin reuse its factory. The lambda returns null when there is no
            // entry.
            var factory = TypeHelpers.FindClosestTypeMatch(categoryInfo.CategoryPlugin.Value.GetType(), type =>
            {
                CreateViewModelMethod method;
                _factories.TryGetValue(type.FullName, out method);
                return method;
            });

            if (factory != null)
            {
                return factory(categoryInfo, searchPaneViewModel);
            }

            // Null means the plugin is unsupported, so callers must handle a missing view model.
            return null;
        }

    }
}
