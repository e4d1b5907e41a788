namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Tracks the state of the ProduceValue function
    /// </summary>
    public enum ProduceValueState
    {
        /// <summary>
        /// The value hasn't been produced
        /// </summary>
        ValueNotProduced,

        /// <summary>
        /// The value was produced with no error
        /// </summary>
        ValueProducedNoError,

        /// <summary>
        /// There was an error producing the value
        /// </summary>
        ErrorProducingValue
    }
}
