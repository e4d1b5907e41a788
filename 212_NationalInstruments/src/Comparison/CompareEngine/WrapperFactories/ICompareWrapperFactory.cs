using System;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Comparison.CompareEngine.WrapperFactories
{
    /// <summary>
    /// Makes the compare wrapper of one kind of model element (exported; the engine picks the factory of the closest type).
    /// </summary>
    public interface ICompareWrapperFactory
    {
        /// <summary>The element type this factory wraps.</summary>
        Type ContentType { get; }

        /// <summary>Wraps the element under its owner's wrapper.</summary>
        ElementWrapper CreateComparisonWrapper(Element content, ElementWrapper ownerWrapper);
    }
}
