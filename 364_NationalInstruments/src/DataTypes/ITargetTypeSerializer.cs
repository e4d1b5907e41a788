namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Writes data types and values in the form the runtime of a target reads, and reads the runtime's flattened
    /// data back (the contract named "NationalInstruments.DataTypes.ITargetTypeSerializer" in 163's cache).
    /// </summary>
    public interface ITargetTypeSerializer
    {
        /// <summary>
        /// Writes a data type for the target's runtime.
        /// </summary>
        string CreateRuntimeTypeString(ValriTor type, string topLevelTypeName);

        /// <summary>
        /// Writes a value of a data type for the target's runtime.
        /// </summary>
        string CreateRuntimeValueString(ValriTor type, object value);

        /// <summary>
        /// Reads flattened runtime data of a flattened type into a managed value.
        /// </summary>
        object UnflattenToManagedData(string flattenedType, string flattenedValue);
    }
}
