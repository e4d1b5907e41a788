using System.Xml.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using NationalInstruments.MocCommon.Components.SourceModel;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Compile stage implementation creating a DFIR for a Moc Library
    /// </summary>
    public sealed class LibraryIRBuilder : BuildableComponentIRBuilder
    {
        /// <summary>
        /// The run-time type for the library
        /// </summary>
        public override DfirRootRuntimeType RuntimeType => DfirRootRuntimeType.LibraryType;

        /// <summary>
        /// This should return the derived Library Builder implementation of the ComponentRoot that this builder class builds the IR
        /// from.
        /// </summary>
        /// <param name="dfirRoot">This is the DFIR root to use to create the ComponentRoot.</param>
        /// <param name="targetedPlatform">Name of the target platform.</param>
        /// <returns>DFIR for a ComponentRoot</returns>
        protected override ComponentRoot CreateComponentRoot(DfirRoot dfirRoot, XName targetedPlatform)
        {
            // The target platform may be null for a library component.
            var returnRoot = GllRoot.Create(dfirRoot, targetedPlatform);
            // The cast assumes the active configuration is not null and that its subtype
            // properties are GLibraryProperties; either failing throws here.
            returnRoot.IsPlugin = ((GLibraryProperties)ActiveComponentConfiguration.ComponentSubtypeProperties).IsPlugin;

            return returnRoot;
        }
    }
}
