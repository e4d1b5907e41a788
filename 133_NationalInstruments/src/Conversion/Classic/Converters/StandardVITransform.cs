using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs;
using System;
using System.Collections.Immutable;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Helper class which can be used to redirect certain standard VI (e.g. Clear Errors) paths to alternate paths (e.g. to VI in a next gen LLB)
    /// </summary>
    public abstract class StandardVITransform : SingleTypeConversionTransformer<InstrumentUse>
    {
        /// <summary>
        /// Determines whether the converter supports the specified path.
        /// </summary>
        /// <param name="pathToVI">The path to the VI.</param>
        public abstract bool SupportsPath(LVPath pathToVI);

        /// <inheritdoc />
        protected override bool ShouldTransformOfT(InstrumentUse obj)
        {
            // An InstrumentUse that has no link ref is never claimed.
            return obj.Linkref != null && SupportsPath(obj.Linkref.Path);
        }

        /// <inheritdoc/>
        protected override void SkippedOfT(InstrumentUse obj, BasicObjectConversionContext context, TransformSkipReason reason)
        {
            // Since ShouldTransformOfT was true for this object, Linkref is non-null when a skip
            // reaches this point.
            throw new InvalidOperationException("There should not be more than one converter for " + obj.Linkref.Path);
        }
    }
}
