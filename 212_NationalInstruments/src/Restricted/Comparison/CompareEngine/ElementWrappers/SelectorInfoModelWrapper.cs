using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.DynamicProperties;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers
{
    using NationalInstruments.PanelCommon.SourceModel;

    /// <summary>
    /// Class for comparing SelectorInfoModels
    /// </summary>
    public class SelectorInfoModelWrapper : UIModelWrapper
    {
        /// <summary>
        /// Filters out properties that shouldn't be compared directly (like ValueType)
        /// </summary>
        protected override IEnumerable<KeyValuePair<PropertySymbol, object>> ComparableDynamicPropertiesFromSelf
        {
            get
            {
                // Only ValueType is dropped. Every other property from the base set is still
                // compared, so a change to ValueType alone yields no property difference for this
                // selector.
                return base.ComparableDynamicPropertiesFromSelf.Where(property => property.Key != SelectorInfoModel.ValueTypeSymbol);
            }
        }

        /// <summary>
        /// Custom wrapper for SelectorInfoModel
        /// </summary>
        /// <param name="selectorInfoModel">The SelectorInfoModel to wrap</param>
        /// <param name="owner">The wrapper that owns this wrapper</param>
        public SelectorInfoModelWrapper(SelectorInfoModel selectorInfoModel, ContentWrapper owner)
            : base(selectorInfoModel, owner)
        {
        }
    }
}
