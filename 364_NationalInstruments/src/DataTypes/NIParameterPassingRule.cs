namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Whether a caller must, should, may or must not wire a parameter.
    /// </summary>
    public enum NIParameterPassingRule
    {
        NotAllowed = 0,
        Optional,
        Recommended,
        Required,
        DynamicDispatch,
    }
}
