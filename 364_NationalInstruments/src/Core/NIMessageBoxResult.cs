namespace NationalInstruments.Core
{
    /// <summary>
    /// The answer of a message box. The first values are those of WPF's <see cref="System.Windows.MessageBoxResult"/>
    /// (callers cast one to the other); the custom values answer the boxes whose buttons carry their own texts.
    /// Written new: the later parts compare message box answers with it.
    /// </summary>
    public enum NIMessageBoxResult
    {
        None = 0,
        OK = 1,
        Cancel = 2,
        Yes = 6,
        No = 7,
        CustomButton1 = 100,
        CustomButton2,
        CustomButton3,
    }
}
