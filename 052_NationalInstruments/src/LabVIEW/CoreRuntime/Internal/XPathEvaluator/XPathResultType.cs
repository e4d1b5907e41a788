namespace NationalInstruments.LabVIEW.CoreRuntime.Internal.XPathEvaluator
{
    /// <summary>
    /// The type of an <see cref="XPathResult"/>; Unknown allows no operation.
    /// </summary>
    internal enum XPathResultType
    {
        Unknown,
        String,
        Numeric,
        Boolean,
        NodeSet
    }
}
