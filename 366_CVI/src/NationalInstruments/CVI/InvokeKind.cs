namespace NationalInstruments.CVI
{
    /// <summary>
    /// The member access a C caller asks for; Module1.ToInvokeKind maps the numeric kinds 0-4 to it.
    /// </summary>
    internal enum InvokeKind
    {
        InvokeMethod,
        GetProperty,
        SetProperty,
        GetField,
        SetField
    }
}
