using System;
using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Keeps the keyed resources (converters, ...) that generated XAML refers to by key, one a type, for the XAML's
    /// resource dictionary.
    /// </summary>
    public partial class XamlResourceHelper
    {
        private readonly Dictionary<string, TypelessXamlElement> _keyedResources = new Dictionary<string, TypelessXamlElement>();
        private readonly List<string> _resourceDictionaries = new List<string>();

        /// <summary>Gets the resources added, by key.</summary>
        public IReadOnlyDictionary<string, TypelessXamlElement> KeyedResources => _keyedResources;

        /// <summary>Gets the sources of the resource dictionaries the XAML merges, in the order they were added.</summary>
        public IReadOnlyList<string> ResourceDictionaries => _resourceDictionaries;

        /// <summary>
        /// Adds the resources a control type's XAML needs; a control needs none by default, a skinning helper adds
        /// the dictionary of the control's skin.
        /// </summary>
        /// <param name="controlType">The control type.</param>
        /// <param name="supportsSkins">Whether the control is drawn with a skin.</param>
        public virtual void AddControlSpecificResources(Type controlType, bool supportsSkins)
        {
        }

        /// <summary>
        /// Adds a resource dictionary for the XAML to merge (once).
        /// </summary>
        /// <param name="source">The dictionary's source.</param>
        public void AddResourceDictionary(string source)
        {
            if (!_resourceDictionaries.Contains(source))
            {
                _resourceDictionaries.Add(source);
            }
        }

        /// <summary>
        /// Adds an instance of a type as a keyed resource (once; later calls reuse it), keyed by the type's name.
        /// </summary>
        /// <param name="resourceType">The type of the resource.</param>
        /// <returns>The resource's key.</returns>
        public string AddKeyedResource(Type resourceType)
        {
            var key = resourceType.Name;
            if (!_keyedResources.ContainsKey(key))
            {
                var xmlNamespace = "clr-namespace:" + resourceType.Namespace + ";assembly=" + resourceType.Assembly.GetName().Name;
                _keyedResources.Add(key, new TypelessXamlElement(new NameWithNamespace(resourceType.Name, xmlNamespace)));
            }
            return key;
        }
    }
}
