using NationalInstruments.DataTypes;
namespace NationalInstruments.DataInfrastructure
{
    public interface IDataSerializationFactory
    {
        /// <summary>
        /// Creates a factory-specific wrapper for a deserializer
        /// Deserializers are used to deserialize (convert back to an object) a match type to the current one
        /// </summary>
        /// <param name="input">The container for objects, importable from a model</param>
        /// <returns>An instance of IDataDeserializer to interpret the elements</returns>
        IDataDeserializer CreateDeserializer(EnumeratedElementCollection input);

        /// <summary>
        /// Creates a factory-specific wrapper for a enumerator, to allow the user to pick apart the object generically
        /// </summary>
        /// <param name="data">The strongly typed data object that holds the values to write to table ex: TimedData is passed in</param>
        /// <param name="dataType">The ValriTor specified for the data being enumerated</param>
        /// <returns>An instance of IDataEnumerator to code generically against the object</returns>
        IDataEnumerator CreateEnumerator(object data, ValriTor dataType, bool oneBasedTable);
    }
}
