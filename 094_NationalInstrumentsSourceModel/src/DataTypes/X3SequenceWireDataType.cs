namespace NationalInstruments.SourceModel.DataTypes
{
    /// <summary>
    /// Represents a type of wire that transports X3 sequences of instructions.
    /// </summary>
    public sealed class X3SequenceWireDataType
    {
        /// <summary>
        /// Private so the type is never instantiated; it is used only as a type token.
        /// </summary>
        private X3SequenceWireDataType()
        {
        }

        /// <summary>
        /// Gets the singleton X3 sequence data type object instance.
        /// </summary>
        public static IDataType DataType
        {
            get
            {
                // A new lookup runs on every access; no instance is cached in this class.
                IDataType dataType = BuiltinDataType.FromType(typeof(X3SequenceWireDataType));

                return dataType;
            }
        }

    }
}
