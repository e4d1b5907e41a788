namespace NationalInstruments.ShellControls
{
    using System;

    /// <summary>
    /// A NullableNumericTextBox that is styled to work with the Ribbon.
    /// </summary>
    /// <typeparam name="TData">
    /// The backing <see cref="Type"/> of the control. This must be a numeric type.
    /// </typeparam>
    public class NullableRibbonNumericTextBox<TData> : NullableNumericTextBox<TData>
        where TData : struct
    {
    }
}
