using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Represents the state of an external element-specific named datum.
    /// </summary>
    public class ConfigurableNamedGlobalDatum
    {
        /// <summary>
        /// Storage for property Name.
        /// </summary>
        private readonly string _name;

        /// <summary>
        /// Storage for property Value.
        /// </summary>
        private readonly string _value;

        /// <summary>
        /// Storage for Datatype.
        /// </summary>
        private readonly IDataType _dataType;

        /// <summary>
        /// Storage for Datum Kind.
        /// </summary>
        private readonly ConfigurableNamedGlobalDatumKind _kind;

        /// <summary>
        /// Creates a new instance of the <see cref="ConfigurableNamedGlobalDatum"/> class.
        /// </summary>
        /// <param name="name">The name of the datum.</param>
        /// <param name="value">The value of the datum.</param>
        /// <param name="dataType">The type of the datum.</param>
        /// <param name="kind">The kind of the datum.</param>
        public ConfigurableNamedGlobalDatum(string name, string value, IDataType dataType, ConfigurableNamedGlobalDatumKind kind)
        {
            // The fields are readonly and set only here, so a datum never changes after
            // construction; nulls are not checked.
            this._name = name;
            this._value = value;
            this._dataType = dataType;
            this._kind = kind;
        }
        
        /// <summary>
        /// Gets the name of the datum.
        /// </summary>
        public string Name { get { return this._name; } }

        /// <summary>
        /// Gets the value of the datum.
        /// </summary>
        public string Value { get { return this._value; } }

        /// <summary>
        /// Gets the type of the datum.
        /// </summary>
        public IDataType DataType { get { return this._dataType; } }

        /// <summary>
        /// Gets the kind of the datum.
        /// </summary>
        public ConfigurableNamedGlobalDatumKind Kind { get { return this._kind; } }
    }
}
