namespace NationalInstruments.DAQmx.SystemDesigner.Controls.TableCommon
{
    using NationalInstruments.Controls.Primitives;
    using NationalInstruments.DataManagement.Design;

    /// <summary>
    /// This value formatter supports the concept of units and prefixes
    /// </summary>
    public interface INumericValueFormatter : IMeasurementValueFormatter, IValueFormatter
    {
        /// <summary>
        /// Gets or sets the unit definition.
        /// </summary>
        IUnits Units { get; set; }

        /// <summary>
        /// Update the current unit display if necessary, and return the current value converted to the default display Unit.
        /// </summary>
        /// <param name="value">Value to convert to the new display unit</param>
        /// <returns>The value converted to the new display unit</returns>
        double UpdateUnit(double value);

        /// <summary>
        /// Deep copies the specified other setting.
        /// </summary>
        /// <param name="other">The other settings.</param>
        void DeepCopy(INumericValueFormatter other);

        /// <summary>
        /// Duplicate explicit for implementing the INumericValueFormatter interface for legacy objects
        /// </summary>
        /// <returns>INumericValueFormatter</returns>
        INumericValueFormatter Duplicate();
    }
}
