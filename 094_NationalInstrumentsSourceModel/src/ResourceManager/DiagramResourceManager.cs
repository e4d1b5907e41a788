using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace NationalInstruments.SourceModel.ResourceManager
{
    /// <summary>
    /// Implementation of <see cref="IResourceManager"/> interface designed to provide resources for Diagramming.
    /// </summary>
    [Export(typeof(IResourceManager))]
    public class DiagramResourceManager : IResourceManager
    {
        /// <summary>
        /// A cache that holds only assemblies whose manager was found. Misses are not stored, so
        /// the import list is searched again on each lookup.
        /// </summary>
        private Dictionary<Assembly, System.Resources.ResourceManager> _resourceManagers;
        private CultureInfo _culture;

        /// <summary>
        /// Constructor
        /// </summary>
        public DiagramResourceManager()
        {
            // The UI culture is captured once at construction, so later culture changes do not
            // affect lookups.
            _culture = CultureInfo.CurrentUICulture;
            _resourceManagers = new Dictionary<Assembly, System.Resources.ResourceManager>();
        }

        #region IResourceManager implementation

        /// <summary>
        /// Tries to resolve a string with the specified <see cref="Type"/>
        /// </summary>
        /// <param name="forType">The <see cref="Type"/> that that identifies the Module which is the resource scope</param>
        /// <param name="stringName">The name of the string resource to be retrieved</param>
        /// <returns>The string resource if it can be found - otherwise null</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#", Justification = "TODO")]
        public string LoadString(Type forType, string stringName)
        {
            // Throws if forType is null.
            return LoadString(forType.Assembly, stringName);
        }

        /// <summary>
        /// Tries to resolve a string with the specified <see cref="Assembly"/>
        /// </summary>
        /// <param name="assembly">The <see cref="Assembly"/> that that identifies the Module which is the resource scope</param>
        /// <param name="stringName">The name of the string resource to be retrieved</param>
        /// <returns>The string resource if it can be found - otherwise null</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#", Justification = "TODO")]
        public string LoadString(Assembly assembly, string stringName)
        {
            string result = null;

            // First check in module resources for type
            if (InitResources(assembly))
            {
                // A missing key or a key holding "" counts as not found, which sends the search on
                // to the prefix lookup.
                result = _resourceManagers[assembly].GetString(stringName, _culture);
            }

            // If nothing found, check all assemblies and resources, matching on the resource string prefix
            if (string.IsNullOrEmpty(result))
            {
                foreach (var assemblyMetadata in AssemblyResources)
                {
                    var prefix = assemblyMetadata.Metadata.ProvidedResourcesPrefix;
                    // Exports with an empty prefix, such as this library's own AssemblyResources,
                    // are never used in this fallback. They are reachable only through the
                    // assembly-name match. The ordinal prefix match throws if stringName is null.
                    if(!string.IsNullOrEmpty(prefix) && stringName.StartsWith(prefix, StringComparison.Ordinal))
                    {
                        // Creates the lazy export on first use. The first matching export with a
                        // non-empty value wins, in import order.
                        var rm = assemblyMetadata.Value.GetResources();
                        result = rm.GetString(stringName, _culture);
                        if (!string.IsNullOrEmpty(result))
                            break;
                    }    
                }
            }

            return result;
        }

        #endregion

        #region MEF Imports

        /// <summary>
        /// Gets or sets the exports for the <see cref="IAssemblyResources"/> service.
        /// </summary>
        [ImportMany]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        public IEnumerable<Lazy<IAssemblyResources, IAssemblyResourcesInfo>> AssemblyResources
        {
            get;
            set;
        }

        #endregion

        #region Private Impl

        /// <summary>
        /// Loads the resources for the specified type module. 
        /// </summary>
        /// <param name="assembly">The assembly whose resources will be loaded</param>
        /// <returns>True - if the resources have been already loaded or loaded successfully - otherwise false</returns>
        private bool InitResources(Assembly assembly)
        {
            if (assembly == null)
                return false;

            if (_resourceManagers.ContainsKey(assembly))
                return true;

            // Keeps the simple name, the text before the first ',' of the full display name, to
            // match the AssemblyName metadata.
            var assemblyName = assembly.FullName.Substring(0, assembly.FullName.IndexOf(','));

            System.Resources.ResourceManager resourceManager = null;
            foreach (var assemblyMetadata in AssemblyResources)
            {
                // The name is matched case-sensitively, and the first matching export is used.
                if(assemblyMetadata.Metadata.AssemblyName == assemblyName)
                {
                    resourceManager = assemblyMetadata.Value.GetResources();
                    break;
                }
            }

            // if this is a resourceManager, store it and return true
            if (resourceManager != null)
            {
                _resourceManagers.Add(assembly, resourceManager);
                return true;
            }

            return false;
        }

        #endregion
    }
}
