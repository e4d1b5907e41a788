using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    internal static class ComponentMemberLinkingMessageHandlerHelper
    {
        //Will return true if the callee envoy is not the same as the caller component.
        internal static bool AreInDifferentComponent(SpecAndQName leftEnvoySpecAndQName, SpecAndQName rightEnvoySpecAndQName)
        {
            // Only the component names are compared, so two different members of one component
            // count as the same component.
            return leftEnvoySpecAndQName.ComponentName != rightEnvoySpecAndQName.ComponentName;
        }

        // Our Assumption is that all components exposed to Target Scope are Exported Source Files,
        // Including Source Libraries in the Library Search Path. In addition to whatever a project
        // can see. And finally if a project is being compiled, we bail out early in
        // ComponentsObservationResourceService.OnCompileSignatureErrorsAdded, because until we
        // determine the proper workflow for Projects, we don't want to display cross-component
        // compilation errors.
        //
        // For Source Libraries we have the requirement that a reference to any member
        // is only allowed if it can see the entire Source Library.
        // This is different from being exported, any component should be able to export parts
        // of a Source Library.
        internal static bool IsSelfOrAncestorExported(Envoy envoy)
        {
            // The check is made on the envoy directly owned by the component, so a nested member
            // inherits its owner's export state.
            var ownerDefinitionEnvoy = envoy.GetEnvoyOwnedDirectlyByComponent();
            // Anything owned by a project counts as exported.
            if (ownerDefinitionEnvoy.EnvoyManager is Project)
            {
                return true;
            }
            var configuration = ownerDefinitionEnvoy.GetActiveComponentConfiguration();
            if (configuration == null)
            {
                // An owner with no active configuration cannot be exported.
                return false;
            }
            return configuration.IsExportedEnvoy(ownerDefinitionEnvoy);
        }

        internal static bool IsEnvoyAClassFromNonSourceLibrary(Envoy memberEnvoy)
        {
            var owningConfiguration = memberEnvoy.GetActiveComponentConfiguration();
            if (owningConfiguration == null)
            {
                return false;
            }
            // Source libraries are excluded by their subtype identifier, whatever the envoy's
            // kind.
            if (owningConfiguration.ComponentSubtypeIdentifier == "Source")
            {
                return false;
            }
            return IsEnvoyAClassOrMemberOfClass(memberEnvoy);
        }

        internal static bool IsEnvoyAClassOrMemberOfClass(Envoy envoy)
        {
            var memberDefinitionEnvoy = envoy.GetEnvoyOwnedDirectlyByComponent();
            var gTypeDefinitionCache = memberDefinitionEnvoy.GetGTypeDefinitionCache();
            if (gTypeDefinitionCache == null)
            {
                // An owner with no type definition cache cannot be a class.
                return false;
            }
            var dataType = gTypeDefinitionCache.DataType;
            return dataType.IsClass();
        }
    }
}
