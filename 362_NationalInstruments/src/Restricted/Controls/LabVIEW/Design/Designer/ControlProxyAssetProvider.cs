using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// Provides access to the assets for drawing a ControlProxy type.
    /// </summary>
    public class ControlProxyTypeAssetProvider : TypeAssetProvider
    {
        ValriTor _type;
        Assembly _resourceAssembly;
        private const string ControlProxyHelpIdString = "Reference";

        /// <summary>
        /// Creates a new instance of ControlProxyTypeAssetProvider
        /// </summary>
        /// <param name="resourceKey"></param>
        /// <param name="baseResourceName"></param>
        /// <param name="baseColor"></param>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <param name="resourceAssembly"></param>
        public ControlProxyTypeAssetProvider(Type resourceKey, string baseResourceName, PlatformColor baseColor, string name, ValriTor type, Assembly resourceAssembly) :
            base(resourceKey, ControlProxyHelpIdString, baseResourceName, baseColor, name)
        {
            _type = type;
            _resourceAssembly = resourceAssembly;
        }

        /// <summary>
        /// Gets documentation about a field of this type.
        /// </summary>
        /// <param name="fieldPath">The field path to the field.</param>
        /// <param name="fieldNameFormat">The format for the field names.</param>
        /// <returns>The field documentaiton.</returns>
        public override FieldDocumentation GetFieldDocumentation(IEnumerable<string> fieldPath, FieldNameFormat fieldNameFormat)
        {
            // We currently only return information about the final field in the path. We don't currently
            // support multi-level type assets for deals with path types.
            string name = fieldPath.Last();
            string displayName;

            // The return value is ignored because TryFindResource always sets displayName, either
            // to the localized text or to the raw field name.
            TryFindResource(name, out displayName);

            Documentation documentation = new Documentation() { Name = displayName };

            return new FieldDocumentation(documentation, displayName.ToEnumerable(), false);
        }

        /// <summary>
        /// Attempts to find the property resource from a proxy class
        /// </summary>
        /// <param name="property"></param>
        /// <param name="propertyName"></param>
        /// <returns>true if the field was found</returns>
        internal bool TryFindResource(string property, out string propertyName)
        {
            propertyName = null;
            // Property names are matched with exact, case-sensitive equality.
            var valritor = _type.GetProperties().FirstOrDefault(f => f.GetName().Equals(property));
            // Only a property that carries the .NET class property attribute has a resource key to
            // look up; without one, the raw name is kept.
            var propertyXmlTag = valritor.IsUnset() ? string.Empty : DotNetValriTorHelper.GetDotNetClassPropertyAttribute(valritor);
            if (!String.IsNullOrEmpty(propertyXmlTag))
            {
                var validatedLocalizedStringsResourcesName = LocalizationHelpers.GetValidatedLocalizedStringsResourcesName(_resourceAssembly, null);
                propertyName = LocalizationHelpers.GetLocalizedString(_resourceAssembly, propertyXmlTag, validatedLocalizedStringsResourcesName);
            }

            // An empty or missing localized string falls back to the field's own name, so callers
            // always get a non-null name even when this returns false.
            if (string.IsNullOrEmpty(propertyName))
            {
                propertyName = property;
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Provides Type Asset Provider service support for ProxyClasses.
    /// </summary>
    [ExportTypeServiceProvider(typeof(ITypeAssetProvider))]
    [RequiredKeyword("ReferenceType")]
    public class ControlProxyTypeServiceProvider : ITypeServiceProvider
    {
        private readonly IList<Assembly> _assemblies = new List<Assembly>();
        /// <summary>
        /// Query for a Type Asset Provider for a particular ProxyClass type.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="type"></param>
        /// <returns></returns>
        public QueryResult<T> QueryService<T>(ValriTor type) where T : class
        {
            if (typeof(T) == typeof(ITypeAssetProvider))
            {
                return new QueryResult<T>(GetTypeAssetProviderForType(type) as T);
            }

            return new QueryResult<T>();
        }

        /// <summary>
        /// Gets the type asset for a proxy class
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public ITypeAssetProvider GetTypeAssetProviderForType(ValriTor type)
        {
            if (type.IsReferenceType())
            {
                var proxyClassId = DotNetValriTorHelper.GetDotNetClassIdAttribute(type);
                if (!string.IsNullOrEmpty(proxyClassId))
                {
                    var assemblyName = DotNetValriTorHelper.GetDotNetAssemblyName(type);
                    // Loaded assemblies are cached by full name, so each assembly is loaded at
                    // most once per provider; a failed load is not cached and is tried again on
                    // the next query.
                    var resourceAssembly = _assemblies.Find(a => a.FullName == assemblyName);
                    if (resourceAssembly == null)
                    {
                        resourceAssembly = LocalizationHelpers.LoadAssemblyByName(assemblyName);
                        if (resourceAssembly != null)
                        {
                            _assemblies.Add(resourceAssembly);
                        }
                    }

                    if (resourceAssembly == null)
                    {
                        return null;
                    }

                    // Get the type name
                    var validatedLocalizedStringsResourcesName = LocalizationHelpers.GetValidatedLocalizedStringsResourcesName(resourceAssembly, null);
                    // The type's display name is looked up under the key "ProxyName_" followed by
                    // the class id attribute.
                    var proxyName = LocalizationHelpers.GetLocalizedString(resourceAssembly, "ProxyName_" + proxyClassId, validatedLocalizedStringsResourcesName);

                    return new ControlProxyTypeAssetProvider(typeof(PlatformFrameworkResourceKey), @"Resources/Reference",
                        StockTypeAssets.ReferenceAndPathTypeColor, proxyName, type, resourceAssembly);
                }
            }

            return null;
        }
    }
}
