using System;
using System.Globalization;

namespace NationalInstruments.Comparison
{
    /// <summary>
    /// A difference between two PropertyDocumentations
    /// </summary>
    public class ArtificialPropertyDifferenceDescription : DifferenceDescription
    {
        /// <summary>
        /// Extension lookups compare this symbol by reference, so the same symbol instance must be
        /// used when searching.
        /// </summary>
        private readonly ArtificialPropertySymbol _propertySymbol;

        /// <summary>
        /// Gets the ArtificialPropertySymbol that represents the property documentation
        /// </summary>
        public ArtificialPropertySymbol PropertySymbol
        {
            get { return _propertySymbol; }
        }

        /// <summary>
        /// Initializes a new instance of the ArtificialPropertyDifferenceDescription class.
        /// </summary>
        /// <param name="compareResult">The compare result for this difference description.</param>
        /// <param name="sourceValue">The value of the source property.</param>
        /// <param name="targetValue">The target of the source property.</param>
        /// <param name="propertySymbol">The artificial property symbol of this difference description.</param>
        /// <param name="differenceTypes">The difference types of this difference description.</param>
        public ArtificialPropertyDifferenceDescription(CompareResult compareResult, Object sourceValue,
            Object targetValue, ArtificialPropertySymbol propertySymbol, DifferenceTypes differenceTypes)
            : base(compareResult, sourceValue, targetValue, differenceTypes)
        {
            // Not checked for null; a null symbol makes PropertyName and PropertyDisplayName throw
            // NullReferenceException.
            _propertySymbol = propertySymbol;
        }

        /// <summary>
        /// PropertySymbol for this DifferenceDescription
        /// </summary>
        public override object Symbol
        {
            // Exposed as object so that the symbol-based helpers in
            // DifferenceDescriptionExtensions can match it by reference.
            get { return PropertySymbol; }
        }

        /// <summary>
        /// The display name of the difference.
        /// </summary>
        public override string PropertyDisplayName
        {
            get { return PropertySymbol.DisplayName; }
        }

        /// <summary>
        /// The property name of the difference.
        /// </summary>
        public override string PropertyName
        {
            get { return PropertySymbol.PropertyName; }
        }

        /// <summary>
        /// The string representation of this difference.
        /// </summary>
        /// <returns>The string representation of this difference.</returns>
        public override string ToString()
        {
            // Values are formatted with the current culture, so numeric source and target values
            // can read differently between locales.
            return string.Format(CultureInfo.CurrentCulture,
                "Artificial Property Name: {0}; Display Name: {1}; Source: {2}; Target: {3}", PropertyName,
                PropertyDisplayName, SourceValue, TargetValue);
        }
    }
}
