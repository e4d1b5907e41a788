using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.VI.TerminalReordering;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.VI
{
    /// <summary>
    /// This interface encapsulated the conversion behavior particular to the different file types.
    /// </summary>
    public interface IVIConversionBehavior
    {
        /// <summary>
        /// The suffix that gets appended to file names.
        /// </summary>
        string NextGenNameExtension { get; }
        /// <summary>
        /// The type of the model definition.
        /// </summary>
        BindingKeyword NextGenModelDefinitionType { get; }
        /// <summary>
        /// The file target to look for the appropriate reordering profile in.
        /// </summary>
        ReorderingFileTarget ReorderingFileTarget { get; }

        /// <summary>
        /// For this conversion, determine which VI behavior to use to convert a SubVI.
        /// </summary>
        /// <param name="subVIMoc">the SubVI moc</param>
        /// <returns>The behavior for converting the SubVI.</returns>
        IVIConversionBehavior GetSubVIBehavior(DependencyMoc subVIMoc);

        /// <summary>
        /// The conversion behavior for this conversion.
        /// Some times there is a difference between the behavior of the conversion,
        /// and the behavior of a particular type in it.
        /// One example is State Diagrams. The State Diagram conversion behavior is as an LVClass,
        /// but within it there are VIs with common function behavior.  
        /// </summary>
        IVIConversionBehavior TypeBehavior { get; }

        /// <summary>
        /// Whether coerce-to-type nodes are supported in the output document.
        /// </summary>
        bool SupportsCoerceToTypeNode { get; }

        /// <summary>
        /// The suffix that gets appended to the file name. The default is an empty string.
        /// </summary>
        string FileNameSuffix { get; }

        /// <summary>
        /// This flag determines if flat sequence structures are supported in the output document.
        /// </summary>
        bool SupportsFlatSequenceStructure { get; }

        /// <summary>
        /// Converts the reentrancy settings.
        /// </summary>
        /// <param name="context">The conversion context.</param>
        void ConvertReentrancy(BasicObjectConversionContext context);
    }

    /// <summary>
    /// Exended IVIConversionBehavior interface to support poly VIs.
    /// </summary>
    public interface IPolyVIConversionBehavior : IVIConversionBehavior, ITargetConversionBehavior
    {
        /// <summary>
        /// The IVIConversionBehavior for the instance for which this behavior is created.
        /// </summary>
        IVIConversionBehavior InstanceBehavior { get; }
    }

    /// <summary>
    /// Conversion behavior that provides a call target.
    /// </summary>
    public interface ITargetConversionBehavior
    {
        /// <summary>
        /// The call target.
        /// </summary>
        string CallTarget { get; }
    }

    /// <summary>
    /// Provides the conversion behavior of the owning poly VI.
    /// </summary>
    public interface IOwningPolyVIConversionBehavior
    {
        /// <summary>
        /// The IVIConversionBehavior for the poly VI.
        /// </summary>
        IVIConversionBehavior OwningPolyVIConversionBehavior { get; }
    }
}
