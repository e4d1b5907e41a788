/*
 * Wraps a SimpleStructure as a structure wrapper. It removes the property named DiagramId from the
 * properties compared on the structure itself and passes every other base property through
 * unchanged.
 */
namespace NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers
{
    using System.Collections.Generic;
    using System.Linq;
    using NationalInstruments.Comparison;
    using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
    using NationalInstruments.Comparison.CompareEngine.WrapperFactories;
    using NationalInstruments.Comparison.Matching;
    using NationalInstruments.Core;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.SourceModel;

    /// <summary>
    /// Wrapper for a SimpleStructure
    /// </summary>
    public class SimpleStructureWrapper : StructureWrapper
    {
        /// <inheritdoc />
        protected override IEnumerable<KeyValuePair<PropertySymbol, object>> ComparableDynamicPropertiesFromSelf
        {
            get
            {
                // Filtering is by symbol name rather than by symbol reference, so any property
                // whose name equals DiagramId is dropped regardless of which symbol object defines
                // it. The string comparison is ordinal and case-sensitive, so a name differing
                // only in case is kept.
                return base.ComparableDynamicPropertiesFromSelf
                    .Where(dynamicProperty => dynamicProperty.Key.Name != LocalizationHelpers.NotLocalized("DiagramId"));
            }
        }

        /// <summary>
        /// SimpleStructureWrapper ctor.
        /// </summary>
        /// <param name="simpleStructure">The SimpleStructure being wrapped.</param>
        /// <param name="ownerWrapper">The owning wrapper of this structure.</param>
        public SimpleStructureWrapper(SimpleStructure simpleStructure, ContentWrapper ownerWrapper)
            : base(simpleStructure, ownerWrapper)
        {
        }
    }
}
