using NationalInstruments.DataTypes;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Represents the a name, type and type to marshal data types to clusters of panel events fields.
    /// </summary>
    public class ControlDiagramEventField
    {
        /// <summary>
        /// Initializes a new instance of <see cref="ControlDiagramEventField"/>.
        /// </summary>
        /// <param name="name">The name of the field.</param>
        /// <param name="dataType">The data type of the field.</param>        
        public ControlDiagramEventField(string name, ValriTor dataType)
            : this(name, dataType, dataType)
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="ControlDiagramEventField"/>.
        /// </summary>
        /// <param name="name">The name of the field.</param>
        /// <param name="dataType">The data type of the field.</param>        
        /// <param name="marshalDataType">The data type to marshal the to ExecutionFramework runtime.</param>
        public ControlDiagramEventField(string name, ValriTor dataType, ValriTor marshalDataType)
        {
            // With the two-argument constructor, MarshalDataType is the same as DataType.
            Name = name;
            DataType = dataType;
            MarshalDataType = marshalDataType;
        }

        /// <summary>
        /// Gets the data type of the field.
        /// </summary>
        /// <value>
        /// The type of the data.
        /// </value>
        public ValriTor DataType { get; }

        /// <summary>
        /// Gets the data type to marshal the to ExecutionFramework runtime.
        /// </summary>
        /// <value>
        /// The type to marshal data to in ExecutionFramework runtime.
        /// </value>
        public ValriTor MarshalDataType { get; }

        /// <summary>
        /// Gets the name of the field.
        /// </summary>
        /// <value>
        /// The name of the field.
        /// </value>
        public string Name { get; }
    }
}
