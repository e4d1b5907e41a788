namespace NationalInstruments.Controls
{
    /// <summary>
    /// Size of the scroll bars of a control.
    /// </summary>
    public enum NIScrollBarSize
    {
        Normal = 0,
        Large,
    }
}
