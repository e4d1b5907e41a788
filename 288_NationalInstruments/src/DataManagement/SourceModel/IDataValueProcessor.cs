namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Turns the values a probe receives while its code runs into the value its data view shows (for instance a
    /// history or a statistic of the values): one processor per clone of the probed code.
    /// </summary>
    public interface IDataValueProcessor
    {
        /// <summary>Starts a new run: the values processed so far are forgotten.</summary>
        void ExecutionStarted();

        /// <summary>Processes a value the probe received.</summary>
        /// <param name="value">The value.</param>
        /// <returns>True if the processed value changed.</returns>
        bool ProcessNewValue(object value);

        /// <summary>Gets the processed value.</summary>
        object ProcessedValue { get; }

        /// <summary>Gets the processed value as text.</summary>
        string TextValue { get; }
    }

    /// <summary>
    /// Creates the value processors of a probe.
    /// </summary>
    public interface IDataValueProcessorFactory
    {
        /// <summary>Creates a processor.</summary>
        /// <returns>The new processor.</returns>
        IDataValueProcessor CreateDataValueProcessor();
    }
}
