/*
 * Builds IR for source libraries. It reports the source library runtime type and, when the base
 * builder asks for a component root, returns a SourceLibraryComponentRoot created for the given
 * DFIR root and targeted platform.
 */
using System.Xml.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// An IR builder for source libraries.
    /// </summary>
    internal sealed class SourceLibraryComponentIRBuilder : ComponentIRBuilder
    {
        /// <inheritdoc />
        public override DfirRootRuntimeType RuntimeType => DfirRootRuntimeType.SourceLibraryType;

        /// <inheritdoc />
        protected override ComponentRoot CreateComponentRoot(DfirRoot dfirRoot, XName targetedPlatform)
        {
            return SourceLibraryComponentRoot.Create(dfirRoot, targetedPlatform);
        }
    }
}
