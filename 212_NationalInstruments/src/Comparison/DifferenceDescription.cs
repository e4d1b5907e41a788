/*
 * Holds one difference: its source and target values, its difference types and the CompareResult
 * that owns it, with editable overview text. Symbol, PropertyName and PropertyDisplayName return
 * null or empty here; the artificial and dynamic subclasses override them to name the compared
 * property.
 */
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Comparison
{
    public class DifferenceDescription
    {
        public object SourceValue { get; }

        public object TargetValue { get; }

        public DifferenceTypes DifferenceTypes { get; }

        public string OverviewDetails { get; set; }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public DifferenceDescription(CompareResult compareResult, object sourceValue, object targetValue, DifferenceTypes differenceTypes)
        {
            CompareResult = compareResult;
            SourceValue = sourceValue;
            TargetValue = targetValue;
            DifferenceTypes = differenceTypes;
        }

        public CompareResult CompareResult { get; internal set; }

        /// <summary>
        /// Lookups that compare Symbol by reference, such as FirstOrDefault or RemoveDifference,
        /// never match a plain instance against a non-null symbol.
        /// </summary>
        public virtual object Symbol
        {
            get { return null; }
        }

        public virtual string PropertyDisplayName
        {
            get { return string.Empty; }
        }

        public virtual string PropertyName
        {
            get { return string.Empty; }
        }
    }
}
