namespace NationalInstruments.CVI
{
    /// <summary>
    /// The kind of C wrapper a Function builds; it picks the invoke kind and the help text.
    /// </summary>
    internal enum FunctionType
    {
        Initialize,
        Close,
        CreateEnum,
        Constructor,
        DelegateCallback,
        Method,
        GetProperty,
        SetProperty,
        GetField,
        SetField
    }
}
