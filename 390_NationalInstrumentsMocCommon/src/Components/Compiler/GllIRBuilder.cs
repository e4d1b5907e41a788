/*
 * Builds the IR root for GLL components and reports GllType as its runtime type.
 * CreateComponentRoot creates a GllRoot for the targeted platform. It copies the plugin flag from
 * the active component configuration when that configuration's subtype properties are
 * GLibraryProperties. When dependencies are gathered, an exported member that resolves to a method
 * call target gets a signature dependency and a runnable existence dependency. Every other member
 * is handed to the base class.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.MocCommon.Components.SourceModel;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Implements an IR builder for GLL <see cref="ComponentRoot"/>s.
    /// </summary>
    public sealed class GllIRBuilder : BuildableComponentIRBuilder
    {
        /// <inheritdoc />
        public override DfirRootRuntimeType RuntimeType
        {
            get
            {
                return DfirRootRuntimeType.GllType;
            }
        }

        /// <inheritdoc />
        protected override ComponentRoot CreateComponentRoot(DfirRoot dfirRoot, XName targetedPlatform)
        {
            var gllRoot = GllRoot.Create(dfirRoot, targetedPlatform);

            // If the properties are null or of another type, the pattern match fails and IsPlugin
            // keeps whatever value GllRoot.Create gave it.
            if (ActiveComponentConfiguration.ComponentSubtypeProperties is GLibraryProperties gllProperties)
            {
                gllRoot.IsPlugin = gllProperties.IsPlugin;
            }

            return gllRoot;
        }

        /// <summary>
        /// Gets a sequence of <see cref="DfirDependency"/> objects associated with a member method envoy.
        /// </summary>
        [System.Obsolete("SUSTAINING 188757: This method should be removed once we remove TreatSourceLibrariesAsGlls toggle.")]
        protected override IEnumerable<DfirDependency> GetDfirDependencyForRootMember(Envoy memberEnvoy, ComponentMember componentMember)
        {
            IMethodCallTarget method = memberEnvoy.GetMethodCallTarget();
            // Both conditions must hold. A member that is not exported, or whose envoy yields no
            // method call target, falls through to the base behavior.
            if (componentMember.ExportedState == ExportedState.Exported && method != null)
            {
                return new DfirDependency[]
                {
                    new SignatureDependency(componentMember.NameAsDependencyName, method.Signature),
                    new RunnableExistenceDependency(componentMember.NameAsDependencyName)
                };
            }
            return base.GetDfirDependencyForRootMember(memberEnvoy, componentMember);
        }
    }
}
