namespace NationalInstruments.DataInfrastructure
{
    /// <summary>
    /// Turns the input it was created with back into an object; see the factory's
    /// CreateDeserializer.
    /// </summary>
    public interface IDataDeserializer
    {
        /// <summary>
        /// Invokes parser to transform input (string, enumerator, etc) into an object
        /// </summary>
        object ParseInput();
    }
}
