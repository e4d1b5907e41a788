using System;
using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Keeps the keyed resources (converters, ...) that generated XAML refers to by key, one a type, for the XAML's
    /// resource dictionary.
    /// </summary>
    public class XamlResourceHelper
    {
        private readonly Dictionary<string, TypelessXamlElement> _keyedResources = new Dictionary<string, TypelessXamlElement>();

        /// <summary>Gets the resources added, by key.</summary>
        public IReadOnlyDictionary<string, TypelessXamlElement> KeyedResources => _keyedResources;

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
