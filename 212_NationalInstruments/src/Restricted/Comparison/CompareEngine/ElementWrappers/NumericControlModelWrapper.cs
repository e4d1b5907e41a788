/*
 * Wraps a NumericControlModel as a visual model wrapper. It leaves its ValueTypeSymbol out of the
 * properties compared on the element. Two wrappers count as the same type only when their wrapped
 * elements have exactly the same runtime type.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// NumericControlModelWrapper
    /// </summary>
    public class NumericControlModelWrapper : VisualModelWrapper
    {
        /// <summary>
        /// ComparableDynamicPropertiesFromSelf
        /// </summary>
        protected override IEnumerable<KeyValuePair<PropertySymbol, object>> ComparableDynamicPropertiesFromSelf
        {
            get
            {
                // Only NumericControlModel.ValueTypeSymbol is removed, so a change to the value
                // type alone yields no difference from this property list.
                return base.ComparableDynamicPropertiesFromSelf.Where(property => property.Key != NumericControlModel.ValueTypeSymbol);
            }
        }

        /// <summary>
        /// NumericControlModelWrapper ctor
        /// </summary>
        /// <param name="numericControlModel"></param>
        /// <param name="owner"></param>
        public NumericControlModelWrapper(NumericControlModel numericControlModel, ContentWrapper owner) : base(numericControlModel, owner)
        {
        }

        /// <inheritdoc />
        public override bool IsSameType(ElementWrapper target)
        {
            // This uses exact GetType equality, so an element whose runtime type is a subclass of
            // the other side's type counts as a different type.
            return target.Element.GetType() == Element.GetType();
        }
    }
}
