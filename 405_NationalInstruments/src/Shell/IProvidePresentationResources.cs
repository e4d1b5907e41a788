using System;
using System.ComponentModel.Composition;
using System.Windows;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part of this generation; the composition caches list the exports of
    // NationalInstruments.Shell.IProvidePresentationResources with the metadata DictionaryType and PresentationTypes):
    // the providers of the resource dictionaries of editors (309's types, 341's system diagram, 351's constants).

    /// <summary>
    /// Provides the resources (templates, styles) that an editor's presentation uses.
    /// </summary>
    public interface IProvidePresentationResources
    {
        /// <summary>Gets the identity of the resources (an editor merges a dictionary once).</summary>
        Guid ResourcesId { get; }

        /// <summary>Gets the resources of the editor's presentation.</summary>
        /// <returns>The dictionary, or null.</returns>
        ResourceDictionary GetResources();

        /// <summary>Gets the resources the provider adds to the application's, or null.</summary>
        /// <returns>The dictionary, or null.</returns>
        ResourceDictionary GetApplicationResources();
    }

    /// <summary>
    /// Names the editor (its type name) whose presentation a provider of resources serves (the export's metadata;
    /// the provider is exported as <see cref="IProvidePresentationResources"/>).
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportProvidePresentationResourcesAttribute : Attribute
    {
        /// <summary>Initializes a new instance of the <see cref="ExportProvidePresentationResourcesAttribute"/> class.</summary>
        /// <param name="dictionaryType">The type name of the editor served.</param>
        public ExportProvidePresentationResourcesAttribute(string dictionaryType)
        {
            DictionaryType = dictionaryType;
        }

        /// <summary>Gets the type name of the editor served.</summary>
        public string DictionaryType { get; }

        /// <summary>Gets or sets the type names of the presentations served, or null for all of the editor's.</summary>
        public string[] PresentationTypes { get; set; }
    }

    /// <summary>
    /// The base of the providers whose resources are XAML resource dictionaries of their own assembly: the dictionary at a
    /// path (and the application's at another), loaded once.
    /// </summary>
    public abstract class PresentationResourceProvider : IProvidePresentationResources
    {
        private readonly string _resourcePath;
        private readonly string _applicationResourcePath;
        private ResourceDictionary _resources;
        private ResourceDictionary _applicationResources;

        /// <summary>Initializes a new instance of the <see cref="PresentationResourceProvider"/> class.</summary>
        /// <param name="resourcePath">The path of the dictionary in the provider's assembly.</param>
        /// <param name="resourceId">The identity of the resources.</param>
        /// <param name="applicationResourcePath">The path of the application's dictionary, or null.</param>
        protected PresentationResourceProvider(string resourcePath, Guid resourceId, string applicationResourcePath = null)
        {
            _resourcePath = resourcePath;
            _applicationResourcePath = applicationResourcePath;
            ResourcesId = resourceId;
        }

        /// <inheritdoc />
        public Guid ResourcesId { get; }

        /// <summary>Gets the type whose assembly holds the dictionaries: by default the provider's own.</summary>
        protected virtual Type ResourceTypeKey => GetType();

        /// <inheritdoc />
        public ResourceDictionary GetResources()
        {
            if (_resources == null && !string.IsNullOrEmpty(_resourcePath))
            {
                _resources = Load(_resourcePath);
                OnResourcesLoaded(_resources);
            }
            return _resources;
        }

        /// <inheritdoc />
        public ResourceDictionary GetApplicationResources()
        {
            if (_applicationResources == null && !string.IsNullOrEmpty(_applicationResourcePath))
            {
                _applicationResources = Load(_applicationResourcePath);
            }
            return _applicationResources;
        }

        /// <summary>Called once the dictionary is loaded, to add to it.</summary>
        /// <param name="dictionary">The dictionary.</param>
        protected virtual void OnResourcesLoaded(ResourceDictionary dictionary)
        {
        }

        private ResourceDictionary Load(string path)
        {
            var assemblyName = ResourceTypeKey.Assembly.GetName().Name;
            return new ResourceDictionary { Source = new Uri("/" + assemblyName + ";component/" + path.TrimStart('/'), UriKind.Relative) };
        }
    }
}
