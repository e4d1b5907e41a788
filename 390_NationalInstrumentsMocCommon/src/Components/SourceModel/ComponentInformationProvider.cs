/*
 * Answers component questions about envoys and names for whoever imports
 * IComponentInformationProvider. Export checks take the component envoy's read lock and ask only
 * the default configuration of its associated definition. Default-component checks compare against
 * DefaultComponentHelpers.DefaultComponentName.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// An implementation of <see cref="IComponentInformationProvider"/>.
    /// </summary>
    [Export(typeof(IComponentInformationProvider))]
    internal sealed class ComponentInformationProvider : IComponentInformationProvider
    {
        public bool IsMemberExportedByComponent(Envoy component, Envoy member)
        {
            using (component.AcquireModelReadLock())
            {
                if (component.IsComponentDefinitionEnvoy())
                {
                    var associatedComponentDefinition = component.GetAssociatedComponentDefinition();
                    if (associatedComponentDefinition != null)
                    {
                        // A non-component envoy, or one with no associated definition, falls
                        // through to false.
                        return associatedComponentDefinition.DefaultConfiguration.IsExportedEnvoy(member);
                    }
                }
            }
            return false;
        }
        public bool IsDefaultComponent(string component)
        {
            // Only the last segment of the default name is compared here, while the Envoy overload
            // below compares the whole qualified name.
            if (component == DefaultComponentHelpers.DefaultComponentName.Last)
            {
                return true;
            }
            return false;
        }

        public bool IsDefaultComponent(Envoy component)
        {
            if (component.Name == DefaultComponentHelpers.DefaultComponentName)
            {
                return true;
            }
            return false;
        }

        public string ConstructInEditComponentName(string component)
        {
            // For example, "Foo" becomes "Foo.gcomp"; the input is not checked for an existing
            // extension.
            return component + ".gcomp";
        }

        public bool IsComponentEnvoy(Envoy envoy)
        {
            return envoy.IsComponentDefinitionEnvoy();
        }
    }
}
