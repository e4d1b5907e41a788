using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Naming;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.SemanticAnalysis
{
    /// <summary>
    /// A DataItemConflict object identifies the conflict as being that the property does not accept the data item type.  This can be because it is especially bound in a way that cannot be accomplished with a boundness measure, or because the property does not accept the data item type.
    /// </summary>
    public class PropertyConflictsWithDataItemType : DataItemBindingsConflictUserMessage
    {
        /// <summary>
        /// Gets the data type of the data item that conflicts with the property.
        /// </summary>
        public IDataType DataItemType { get; private set; }

        /// <summary>
        /// Determines whether the data item type is buffered.
        /// </summary>
        public bool Buffered { get; private set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="controlName">The name of the control involved in the conflict.</param>
        /// <param name="propertyName">The name of the property involved in the conflict.</param>
        /// <param name="dataItemType">The data type of the data item that conflicts with the property.</param>
        /// <param name="buffered">True if the data item type is buffered.</param>
        public PropertyConflictsWithDataItemType(
            QualifiedName controlName,
            string propertyName,
            IDataType dataItemType,
            bool buffered)
            : base(0, controlName, propertyName)
        {
            // Both values are kept only to build the message text in ToString.
            this.DataItemType = dataItemType;
            this.Buffered = buffered;
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            // The word "buffered " is inserted only when Buffered is true. For example, an int
            // type reads "...the data item type of buffered int". The sentence has no closing
            // period, unlike the sibling messages.
            return "The property, " + PropertyName +
                ", of control, " + ControlName +
                ", does not accept the data item type of " + (Buffered ? "buffered " : string.Empty) + DataItemType;
        }
    }

}
