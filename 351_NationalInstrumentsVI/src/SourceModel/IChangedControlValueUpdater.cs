namespace NationalInstruments.VI.SourceModel
{
    // Written new: no part holds it. The dynamic control XAML generator names its Value property as the name of a control
    // proxy's value property (the property info it records for a control's current value, and the member it looks for
    // on a proxy type).

    /// <summary>
    /// A control proxy that updates the value of its control.
    /// </summary>
    public interface IChangedControlValueUpdater
    {
        /// <summary>Gets or sets the control's value.</summary>
        object Value { get; set; }
    }
}
