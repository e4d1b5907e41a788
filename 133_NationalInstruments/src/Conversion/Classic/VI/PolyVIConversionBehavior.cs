using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.VI.TerminalReordering;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.MocCommon.Design;

namespace NationalInstruments.Conversion.Classic.VI
{
    /// <summary>
    /// Implements IPolyVIConversionBehavior to specifically provide behavior required for converting a polymorphic vi.
    /// Will be provided to the converter if the input VI is a polymorphic vi.
    /// </summary>
    public class PolyVIConversionBehavior : IPolyVIConversionBehavior
    {
        #region IVIConversionBehavior implementation

        /// <summary>
        /// Identifies the VI extension to be used when exporting NextGen VIs. For NextGen, this is always .gmme.
        /// </summary>
        public string NextGenNameExtension => ".gmme";

        /// <summary>
        /// Identifies the model definition type to be used when exporting NextGen VIs. This is always the modes palette document type.
        /// </summary>
        public BindingKeyword NextGenModelDefinitionType =>
            (NationalInstruments.Core.BindingKeyword)NationalInstruments.SourceModel.ModesPaletteDocumentType.ModelDefinitionTypeString;

        /// <summary>
        /// This function returns a VIConversionBehavior for subvis of a Polymorphic VI.
        /// </summary>
        /// <param name="subVIMoc">DependencyMoc of the subVI</param>
        /// <returns>An instance of a VI conversion behavior </returns>
        public IVIConversionBehavior GetSubVIBehavior(DependencyMoc subVIMoc)
        {
            // Every subVI of a polymorphic VI gets a fresh plain VI behavior; the DependencyMoc
            // argument is not consulted, so all MOC values yield the same behavior.
            return new VIConversionBehavior();
        }

        public string CallTarget => "VI";

        /// <summary>
        /// The instance behavior is the same as that of a subVI reached through the same MOC, so
        /// instances and subVIs convert alike.
        /// </summary>
        public IVIConversionBehavior InstanceBehavior => GetSubVIBehavior(DependencyMoc.SameMoc);

        /// <summary>
        /// A new TypeConversionBehavior is created on each read, so callers should not compare
        /// instances by reference.
        /// </summary>
        public IVIConversionBehavior TypeBehavior => new TypeConversionBehavior();

        public string FileNameSuffix => "Host";

        public ReorderingFileTarget ReorderingFileTarget => ReorderingFileTarget.Host;

        public override string ToString()
        {
            return "Host PolyVI";
        }
        #endregion

        #region IPolyVIConversionBehavior implementation
        /// <summary>
        /// A host polymorphic VI never converts coerce-to-type nodes or flat sequence structures;
        /// both flags are fixed at false.
        /// </summary>
        public bool SupportsCoerceToTypeNode => false;

        public bool SupportsFlatSequenceStructure => false;

        /// <summary>
        /// Polymorphic hosts carry no reentrancy setting to convert, so this is left as a no-op.
        /// </summary>
        public void ConvertReentrancy(BasicObjectConversionContext context)
        {
        }
        #endregion
    }
}
