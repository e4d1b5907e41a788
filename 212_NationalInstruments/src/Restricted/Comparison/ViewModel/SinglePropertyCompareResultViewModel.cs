using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using RestrictedLocalizedStrings = NationalInstruments.Restricted.Comparison.CompareEngine.Resources.LocalizedStrings;

namespace NationalInstruments.Restricted.Comparison.ViewModel
{
    /// <summary>
    /// View model for the compare results for single property.
    /// </summary>
    public class SinglePropertyCompareResultViewModel : ViewModelBase
    {
        /// <summary>
        /// Only the property-difference constructor sets this. It stays null for added and deleted
        /// results.
        /// </summary>
        private readonly DifferenceDescription _differenceDescription;

        /// <summary>
        /// Gets the property name.
        /// </summary>
        public string PropertyName { get; private set; }

        /// <summary>
        /// Gets the source value.
        /// </summary>
        public string SourceValue { get; private set; }

        /// <summary>
        /// Gets the target value.
        /// </summary>
        public string TargetValue { get; private set; }

        /// <summary>
        /// Gets the source original value.
        /// </summary>
        public object SourceOriginalValue { get; private set; }

        /// <summary>
        /// Gets the target original value.
        /// </summary>
        public object TargetOriginalValue { get; private set; }

        /// <summary>
        /// Gets the left wrapper.
        /// </summary>
        public ElementWrapper Source { get; private set; }

        /// <summary>
        /// Gets the right wrapper.
        /// </summary>
        public ElementWrapper Target { get; private set; }

        /// <summary>
        /// Gets the DifferenceDescription of the Difference
        /// </summary>
        public DifferenceDescription DifferenceDescription
        {
            get { return _differenceDescription; }
        }

        /// <summary>
        /// Gets the compare result.
        /// </summary>
        public CompareResult CompareResult { get; private set; }

        /// <summary>
        /// Joins path segments. For example, ancestors [Root, Loop, Add] and property "Color" give
        /// "Loop➤Add➤Color" before spacing is inserted.
        /// </summary>
        internal const string NameSeparator = "➤";

        /// <summary>
        /// Initializes a new instance of the <see cref="SinglePropertyCompareResultViewModel"/> class which deals with
        /// creating properties that change along with nature of change.
        /// </summary>
        /// <param name="sourceAncestors">List of source ancestors including itself.</param>
        /// <param name="targetAncestors">List of target ancestors including itself.</param>
        /// <param name="compareResult">The compare result.</param>
        public SinglePropertyCompareResultViewModel(IList<ElementWrapper> sourceAncestors, IList<ElementWrapper> targetAncestors, CompareResultAdded compareResult) : base(compareResult)
        {
            // Each ancestor list ends with the element itself, so the last entry is the compared
            // element. An empty list yields null.
            Source = sourceAncestors.LastOrDefault();
            Target = targetAncestors.LastOrDefault();

            // An added element exists only on the target side, so its path comes from the target
            // ancestors. The target column shows the localized "added" text. The source column
            // gets an empty string, which is not null and so does not get the null-value text.
            SetProperties(BuildName(targetAncestors), string.Empty, RestrictedLocalizedStrings.ModifiedType_Added);
            CompareResult = compareResult;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SinglePropertyCompareResultViewModel"/> class.
        /// </summary>
        /// <param name="sourceAncestors">List of source ancestors including itself.</param>
        /// <param name="targetAncestors">List of target ancestors including itself.</param>
        /// <param name="compareResult">The compare result.</param>
        public SinglePropertyCompareResultViewModel(IList<ElementWrapper> sourceAncestors, IList<ElementWrapper> targetAncestors, CompareResultDeleted compareResult) : base(compareResult)
        {
            Source = sourceAncestors.LastOrDefault();
            Target = targetAncestors.LastOrDefault();

            // This mirrors the added case. The path comes from the source ancestors, because only
            // they hold the element.
            SetProperties(BuildName(sourceAncestors), string.Empty, RestrictedLocalizedStrings.ModifiedType_Deleted);
            CompareResult = compareResult;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SinglePropertyCompareResultViewModel"/> class.
        /// </summary>
        /// <param name="sourceAncestors">List of source ancestors including itself.</param>
        /// <param name="targetAncestors">List of target ancestors including itself.</param>
        /// <param name="description">The value of the difference.</param>
        /// <param name="result">The compare result.</param>
        public SinglePropertyCompareResultViewModel(IList<ElementWrapper> sourceAncestors, IList<ElementWrapper> targetAncestors, DifferenceDescription description, CompareResult result) : base(result)
        {
            Source = sourceAncestors.LastOrDefault();
            Target = targetAncestors.LastOrDefault();
            _differenceDescription = description;
            // The path always comes from the source side, even when the target ancestors differ.
            var elementsName = BuildName(sourceAncestors);
            var propertyName = description.PropertyDisplayName;
            // If there are no ancestors beyond the first entry, the path is empty. The property
            // name is then shown alone, without a leading separator.
            elementsName = !string.IsNullOrEmpty(elementsName)
                ? string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}", elementsName, NameSeparator, propertyName)
                : propertyName;
            SetProperties(elementsName, description.SourceValue, description.TargetValue);
            CompareResult = result;
        }

        private void SetProperties(string propertyName, object sourceValue, object targetValue)
        {
            // Spacing is applied to the whole path, separators included.
            PropertyName = CompareEngineUtilityFunctions.InsertSpaceBetweenWords(propertyName);
            SourceValue = GetStringValue(sourceValue);
            TargetValue = GetStringValue(targetValue);
            SourceOriginalValue = sourceValue;
            TargetOriginalValue = targetValue;
        }

        /// <summary>
        /// The checks run in order and the first match wins. Null is handled before any type test,
        /// and ValriTor before the generic fallback.
        /// </summary>
        private string GetStringValue(object value)
        {
            if (value == null)
            {
                return RestrictedLocalizedStrings.CompareResult_NullValue;
            }
            else if (value is ValriTor)
            {
                // The ValriTor text is used to build a resource key, so known types get a readable
                // name.
                return GetReadableName(value.ToString());
            }
            else if (value is ElementWrapper)
            {
                return DifferenceViewModelUtilities.GetDisplayName((ElementWrapper)value);
            }
            else if (value is Element)
            {
                return DifferenceViewModelUtilities.GetDisplayName((Element)value);
            }

            // If the value is of type ValueExpression<T>, get its value and build the display string for that.
            var content = (value as ValueExpression)?.Value;
            // A ValueExpression whose Value is null falls through to the later checks.
            if (content != null)
            {
                return DataToDisplayString(content, content.GetValriTor());
            }

            // If the value is of type ValueTypePair, display the value of the value expression
            var pair = value as ValueTypePair;
            if (pair != null)
            {
                return DataToDisplayString(pair.Value, pair.ValueType);
            }

            return DataToDisplayString(value, value.GetValriTor());
        }

        /// <summary>
        /// Enums are resolved from the .NET type first. An empty or null localized string falls
        /// back to the general display helper.
        /// </summary>
        private static string DataToDisplayString(object data, ValriTor valriTor)
        {
            string dataString = null;
            // data can be null here, for example a ValueTypePair with no value. That skips the
            // enum branch.
            var dataTypeInfo = data?.GetType();

            // ValriTor does not know about corelib types, so we use .NET type to figure out any corelib enum types
            if (dataTypeInfo != null && dataTypeInfo.IsEnum)
            {
                dataString = data.GetLocalizedEnumString(dataTypeInfo);
            }

            // Not a corelib enum, fallback
            if (string.IsNullOrEmpty(dataString))
            {
                dataString = DataDisplayHelper.DataToDisplayString(data, 1000, valriTor);
            }

            return dataString;
        }

        /// <summary>
        /// Index 0 is skipped, so the topmost ancestor never appears. For example, [Root, Loop,
        /// Add] gives "Loop➤Add". Null or a one-entry list gives an empty string.
        /// </summary>
        private string BuildName(IList<ElementWrapper> parents)
        {
            StringBuilder nameBuilder = new StringBuilder();
            if (parents != null)
            {
                for (int i = 1; i < parents.Count; i++)
                {
                    if (nameBuilder.Length > 0)
                    {
                        nameBuilder.Append(NameSeparator);
                    }
                    var name = DifferenceViewModelUtilities.GetDisplayName(parents[i]);
                    // Trimming keeps stray spaces from sitting next to the separator.
                    nameBuilder.Append(name.Trim());
                }
            }

            return nameBuilder.ToString();
        }

        private string GetReadableName(string originalName)
        {
            string lookupString = string.Format(CultureInfo.InvariantCulture, RestrictedLocalizedStrings.ValriTorFormate, originalName);
            // The lookup uses the current UI culture, so the resources for that language are read.
            // A missing key returns null, and the raw name is kept.
            string localizedString = RestrictedLocalizedStrings.ResourceManager.GetString(lookupString, CultureInfo.CurrentUICulture);

            if (localizedString != null)
            {
                return localizedString;
            }
            else
            {
                return originalName;
            }
        }
    }
}
