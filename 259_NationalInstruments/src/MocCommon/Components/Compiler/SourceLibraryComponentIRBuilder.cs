/*
 * IR builder for components of the Source Library subtype. It reports the source-library runtime
 * type and creates a SourceLibraryComponentRoot for the targeted platform. All other IR building
 * is inherited from ComponentIRBuilder.
 */
using System.Xml.Linq;
using Envoy = NationalInstruments.SourceModel.Envoys.Envoy;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using NationalInstruments.Linking;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// An implementation of the IComponentIRBuilder family of interfaces specific to the
    /// Source Library topology
    /// </summary>
    internal sealed class SourceLibraryComponentIRBuilder : ComponentIRBuilder
    {
        #region IComponentIRBuilder

        /// <inheritdoc />
        public override DfirRootRuntimeType RuntimeType
        {
            // Matches the runtime type reported by SourceLibraryComponentMocPluginPlugin, so the
            // plugin and its builder agree on the root kind.
            get { return DfirRootRuntimeType.SourceLibraryType; }
        }

        #endregion IComponentIRBuilder

        #region ComponentIRBuilder

        /// <inheritdoc />
        protected override ComponentRoot CreateComponentRoot(DfirRoot dfirRoot, XName targetedPlatform)
        {
            // The root is created from the given DFIR root and targeted platform name, with no
            // subtype-specific setup here.
            return SourceLibraryComponentRoot.Create(dfirRoot, targetedPlatform);
        }

        #endregion ComponentIRBuilder
    }
}
