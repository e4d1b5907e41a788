using System;
using System.Collections.Generic;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.ProjectCompare
{
    /// <summary>
    /// The base of the project compare engines whose contents are envoys (the project's files): every envoy
    /// wrapper is compared on its own, so each one is a leaf (envoys have no z order).
    /// </summary>
    public abstract class EnvoysCompareEngine : CompareEngineBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EnvoysCompareEngine"/> class.
        /// </summary>
        protected EnvoysCompareEngine(IDictionary<Content, ContentWrapper> source, IDictionary<Content, ContentWrapper> target)
            : base(source, target)
        {
        }

        /// <inheritdoc />
        protected override Func<ContentWrapper, bool> IsLeaf => contentWrapper => true;
    }
}
