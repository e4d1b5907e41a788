/*
 * Marks six numeric text box properties as non-bindable for NumericTextBoxModel, on top of the
 * list inherited from the numeric control property info, so binding tools leave them out.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// NumericTextBoxPropertyInfo specifies properties specific to numeric text box control.
    /// </summary>
    [ExportModelPropertyInfo(typeof(NumericTextBoxModel))]
    public class NumericTextBoxPropertyInfo : NumericControlModelPropertyInfo
    {
        #region public methods

        /// <summary>
        /// Gets the non bindable properties.
        /// </summary>
        /// <value>The non bindable properties.</value>
        public override IEnumerable<PropertySymbol> NonBindableProperties
        {
            // Builds a new enumeration on each read; the static array is shared across instances
            // and never copied.
            get
            {
                // Base entries come first and the six are appended lazily; a symbol in both lists
                // would appear twice, since Concat does not remove duplicates.
                return base.NonBindableProperties.Concat(_nonBindableProperties);
            }
        }

        /// <summary>
        /// _nonBindableProperties
        /// </summary>
        private static readonly PropertySymbol[] _nonBindableProperties = new PropertySymbol[]
        {
            NumericTextBoxModel.ButtonsLocationSymbol,
            NumericTextBoxModel.ValueFormatterSymbol,
            NumericTextBoxModel.InteractionModeSymbol,
            NumericTextBoxModel.RadixVisibilitySymbol,
            NumericTextBoxModel.UnitAnnotationSymbol,
            NumericTextBoxModel.IsReadOnlySymbol
        };
        #endregion
    }
}
