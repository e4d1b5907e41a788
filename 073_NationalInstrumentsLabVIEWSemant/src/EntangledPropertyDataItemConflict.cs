using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Naming;
using Node=NationalInstruments.LabVIEW.DFIR.Node;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.SemanticAnalysis
{
    /// <summary>
    /// A DataItemConflict object identifies problems with the type bindings of a specific data item.
    /// </summary>
    public class EntangledPropertyDataItemConflict : DataItemBindingsConflictUserMessage
    {
        /// <summary>
        /// Gets the type of the entangled property, which conflicts with the other data item bindings.
        /// </summary>
        public IDataType PropertyType { get; private set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="controlName">
        /// The name of the control involved in the conflict.
        /// </param>
        /// <param name="propertyName">
        /// The name of the entangled property involved in the conflict.
        /// </param>
        /// <param name="propertyType">
        /// The type of the property conflicting with the other bindings.
        /// </param>
        public EntangledPropertyDataItemConflict(QualifiedName controlName, string propertyName, IDataType propertyType)
            : base(0, controlName, propertyName)
        {
            // The base receives 0 as the resource ID, so the text comes only from the ToString
            // override below, not from a resource.
            this.PropertyType = propertyType;
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            // PropertyType is concatenated through its own ToString; a null type yields an empty
            // gap rather than an exception.
            return "The property, " + PropertyName + ", of control, " + ControlName + ", has a type, " + PropertyType + ", incompatible with this data item's other bindings.";
        }
    }
}
