/*
 * Chooses a property-node type helper for a given type from one shared list, filled with every
 * exported IPropertyNodeTypeHelper at construction and changed later through register and
 * unregister calls. A lookup returns the first helper, in list order, that accepts the type, so
 * exported helpers take precedence over ones registered afterwards.
 */
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Manages all known IPropertyNodeTypeHelper instances.
    /// </summary>
    [Export(typeof(IPropertyNodeTypeHelperProvider))]
    [Export(typeof(PropertyNodeTypeHelperManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class PropertyNodeTypeHelperManager : IPropertyNodeTypeHelperProvider
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="host">The composition host.</param>
        [ImportingConstructor]
        public PropertyNodeTypeHelperManager(ICompositionHost host)
        {
            // Reading each Lazy's Value creates every exported helper here, before any lookup.
            _helpers.AddRange(host.GetExports<IPropertyNodeTypeHelper>().Select(lazy => lazy.Value));
        }

        /// <summary>
        /// Adds an IPropertyNodeTypeHelper.
        /// </summary>
        /// <param name="typeHelper">The helper to register</param>
        public void RegisterTypeHelper(IPropertyNodeTypeHelper typeHelper)
        {
            // Appended at the end, so it is asked only after all earlier helpers decline; adding
            // the same instance twice keeps two entries.
            _helpers.Add(typeHelper);
        }

        /// <summary>
        /// Removes an IPropertyNodeTypeHelper.
        /// </summary>
        /// <param name="typeHelper">The helper to unregister</param>
        public void UnregisterTypeHelper(IPropertyNodeTypeHelper typeHelper)
        {
            // Removes only the first matching entry and does nothing if the helper is absent.
            _helpers.Remove(typeHelper);
        }

        /// <see cref="IPropertyNodeTypeHelperProvider.GetTypeHelper(ValriTor)" />
        public IPropertyNodeTypeHelper GetTypeHelper(ValriTor type)
        {
            // Searches a copy of the list in order, and the first HandlesType match wins.
            IPropertyNodeTypeHelper helper = _helpers.ToList().FirstOrDefault(typeHelper => typeHelper.HandlesType(type));
            if (helper == null)
            {
                // With this fallback the method never returns null.
                helper = DefaultPropertyNodeTypeHelper.Singleton;
            }

            return helper;
        }

        private readonly List<IPropertyNodeTypeHelper> _helpers = new List<IPropertyNodeTypeHelper>();
    }
}
