using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Design
{
    // Written new (no part declares it; 309, 341, 351, 362 and 258 name it): an entry of the data type gallery. The
    // gallery's command (DataTypeCommand) registers the options its parameter asks for with each selected gallery
    // editor (IDataTypeGalleryEditor.RegisteredOptions) and hands the chosen one to the editor's SetDataType.

    /// <summary>
    /// An option of the data type gallery: a data type, or a rule (auto) that an editor turns into one. Services such as
    /// <see cref="IAdaptableOptions"/> may be attached to it.
    /// </summary>
    public abstract class DataTypeOption : ServiceAggregator
    {
        /// <summary>
        /// Gets the data type this option sets (unset for an option that is no single type).
        /// </summary>
        public abstract ValriTor DataType { get; }

        /// <summary>
        /// Returns whether a data type is the one this option stands for.
        /// </summary>
        /// <param name="dataType">The data type, e.g. an editor's selected data type.</param>
        /// <returns>True if the type matches the option.</returns>
        public abstract bool IsCompatibleType(ValriTor dataType);
    }

    /// <summary>
    /// A gallery option that sets one data type.
    /// </summary>
    public class ValriTorDataTypeOption : DataTypeOption
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ValriTorDataTypeOption"/> class.
        /// </summary>
        /// <param name="dataType">The data type the option sets.</param>
        public ValriTorDataTypeOption(ValriTor dataType)
        {
            DataType = dataType;
        }

        /// <inheritdoc />
        public override ValriTor DataType { get; }

        /// <inheritdoc />
        public override bool IsCompatibleType(ValriTor dataType)
        {
            // Any fixed-point type matches the fixed-point entry: its word and integer lengths are configured apart.
            if (DataType.IsAnyFixedPoint())
            {
                return dataType.IsAnyFixedPoint() && dataType.IsComplex() == DataType.IsComplex();
            }
            return dataType == DataType;
        }
    }

    /// <summary>
    /// The gallery's auto option: the editor adapts its type to the wired (or entered) data instead of a fixed type.
    /// </summary>
    public class AutoDataTypeOption : DataTypeOption
    {
        /// <summary>
        /// Gets no single data type: an editor sets its adapt flag for this option.
        /// </summary>
        public override ValriTor DataType => default(ValriTor);

        /// <summary>
        /// Gets the tool tip the gallery shows for the option (the command parameter's <see cref="DataTypeCommandParameter.AutoToolTipText"/>).
        /// </summary>
        public string ToolTipText { get; set; }

        /// <inheritdoc />
        public override bool IsCompatibleType(ValriTor dataType) => false;
    }
}
