using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using System;
using System.Globalization;

namespace NationalInstruments.Comparison
{
    /// <summary>
    /// A difference between two PropertyDocumentations
    /// </summary>
    public class DynamicPropertyDifferenceDescription : DifferenceDescription
    {
        private readonly PropertySymbol _dynamicPropertySymbol;
        /// <summary>
        /// May be null. In that case the display name falls back to the property name.
        /// </summary>
        private readonly Element _sourceModelOwnerElement;

        /// <summary>
        /// Gets the DynamicPropertySymbol that represents the property documentation
        /// </summary>
        public PropertySymbol DynamicPropertySymbol
        {
            get { return _dynamicPropertySymbol; }
        }

        /// <summary>
        /// The SourceModel Element which this difference exists on
        /// </summary>
        public Element SourceModelOwnerElement
        {
            get { return _sourceModelOwnerElement; }
        }

        /// <summary>
        /// Initializes a new instance of the DynamicPropertyDifferenceDescription class.
        /// </summary>
        /// <param name="dynamicPropertySymbol">The property symbol of this difference description.</param>
        /// <param name="ownerElement">The ownerElement of this difference description</param>
        /// <param name="compareResult">The compare result for this difference description.</param>
        /// <param name="dataSource">The value of the source property.</param>
        /// <param name="dataTarget">The target of the source property.</param>
        /// <param name="differenceTypes">The difference types</param>
        public DynamicPropertyDifferenceDescription(CompareResult compareResult, Object dataSource,
            Object dataTarget, PropertySymbol dynamicPropertySymbol, Element ownerElement,
            DifferenceTypes differenceTypes)
            : base(compareResult, dataSource, dataTarget, differenceTypes)

        {
            _dynamicPropertySymbol = dynamicPropertySymbol;
            // ownerElement is optional; only PropertyDisplayName reads it.
            _sourceModelOwnerElement = ownerElement;
        }

        /// <summary>
        /// PropertySymbol for this DifferenceDescription
        /// </summary>
        public override object Symbol
        {
            get { return DynamicPropertySymbol; }
        }

        /// <summary>
        /// The display name of the difference.
        /// </summary>
        public override string PropertyDisplayName
        {
            get
            {
                string displayName = null;
                // With no owner element there is no documentation to look up.
                if (_sourceModelOwnerElement != null)
                {
                    // The returned documentation is used directly; only a null Name triggers the
                    // fallback below.
                    displayName = _sourceModelOwnerElement.GetPropertyDocumentation(DynamicPropertySymbol).Name;
                }

                // Covers both a missing owner and documentation without a name, so the result is
                // null only when the symbol's own Name is null.
                if (displayName == null)
                {
                    displayName = PropertyName;
                }

                return displayName;
            }
        }

        /// <summary>
        /// The property name of the difference.
        /// </summary>
        public override string PropertyName
        {
            // This is the symbol's raw name, not the documented display name.
            get { return DynamicPropertySymbol.Name; }
        }

        /// <summary>
        /// The string representation of this difference.
        /// </summary>
        /// <returns>The string representation of this difference.</returns>
        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture,
                "Dynamic Property Name: {0}; Display Name: {1}; Source: {2}; Target: {3}", PropertyName,
                PropertyDisplayName, SourceValue, TargetValue);
        }
    }
}
