namespace NationalInstruments.Restricted.Comparison.CompareEngine.WrapperFactories
{
    using System.ComponentModel.Composition;
    using NationalInstruments.Comparison.CompareEngine.WrapperFactories;
    using NationalInstruments.MocCommon.SourceModel;
    using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;

    /// <summary>
    /// Factory for <see cref="ArrayLiteral"/> wrappers.
    /// </summary>
    [Export(typeof(ICompareWrapperFactory))]
    public class ArrayLiteralWrapperFactory : GenericWrapperFactory<ArrayLiteral, ArrayLiteralWrapper>
    {
    }
}
