using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using System.Xml.Linq;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// An IR builder that builds stub DFIR doesn't do anything to build the IR.
    /// </summary>
    internal sealed class NullComponentIRBuilder : ComponentIRBuilder
    {
        /// <summary>
        /// Marked as non-compiling so this root is never given to the compiler.
        /// </summary>
        public override DfirRootRuntimeType RuntimeType => DfirRootRuntimeType.NonCompilingType;

        /// <inheritdoc />
        protected override ComponentRoot CreateComponentRoot(DfirRoot dfirRoot, XName targetedPlatform)
        {
            return NullComponentRoot.Create(dfirRoot, targetedPlatform);
        }

        /// <summary>
        /// The null component takes on no dependencies on its members, so their changes never cause
        /// it to rebuild.
        /// </summary>
        protected override bool ShouldComponentHaveDependencyToMember(ComponentMember componentMember)
        {
            return false;
        }
    }
}
