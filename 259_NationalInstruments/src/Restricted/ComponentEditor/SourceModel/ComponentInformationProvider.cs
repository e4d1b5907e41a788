using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.ComponentEditor.SourceModel
{
    /// <summary>
    /// This is the implementation of the component information provider interface from the old compiler code.
    /// </summary>
    [Export(typeof(IComponentInformationProvider))]
    [SuppressMessage("Microsoft.Performance", "CA1812", Justification = "Instantiated using MEF.")]
    internal sealed class ComponentInformationProvider : IComponentInformationProvider
    {
        /// <summary>
        /// Determine if an element under a component is included in the complete component information.
        /// The component information contains public methods, init methods, the init method summary, main parameters,
        /// the main parameter summary, the data type table, and the component nodes view.
        /// </summary>
        /// <param name="component">The component that is being determined if the toplevel is included in the list of exported methods</param>
        /// <param name="member">The method or variable that is being determined if it is exported</param>
        /// <returns>If the element is exported by this component</returns>
        public bool IsMemberExportedByComponent(Envoy component, Envoy member)
        {
            // The read lock keeps the definition and its configuration stable while export
            // membership is checked.
            using (component.AcquireModelReadLock())
            {
                // Anything that is not a component definition envoy, or whose definition is not
                // available, exports nothing.
                if (component.IsComponentDefinitionEnvoy())
                {
                    var configuration = component.GetAssociatedComponentDefinition();
                    if (configuration != null)
                    {
                        // Only the default configuration decides export; other configurations are
                        // not consulted.
                        return configuration.DefaultConfiguration.IsExportedEnvoy(member);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// This function returns true if the provided component is the generic undefined component.
        /// </summary>
        /// <param name="component">The component to test.</param>
        /// <returns>true if the provided component is the undefined component name.</returns>
        public bool IsDefaultComponent(string component)
        {
            // Only the last identifier of the default component name is compared, with an exact,
            // case-sensitive match.
            if (component == DefaultComponentHelpers.DefaultComponentName.Last)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the edit-time name of the given component name
        /// </summary>
        /// <param name="component">The component to construct the edit time name for</param>
        /// <returns>The edit-time name of the given component</returns>
        public string ConstructInEditComponentName(string component)
        {
            // Appends the component file extension, e.g. "MyLib" becomes "MyLib.gcomp".
            return component + ".gcomp";
        }
    }
}
