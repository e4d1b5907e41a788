using System;
using System.ComponentModel.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Restricted.Comparison.ViewModel.ComparableValueConverter
{
    /// <summary>
    /// Provides the ability to convert <see cref="RangeDivisionsMode"/> to comparable value.
    /// </summary>
    [Export(typeof(IComparableValueConverter))]
    public class RangeLabeledDivisionsModeValueConverter
        : IComparableValueConverter
    {
        #region IComparableValueConverter Implementation
        /// <summary>
        /// The supported <see cref="DiagramItemModel"/>'s <see cref="PropertySymbol"/>.
        /// </summary>
        public PropertySymbol SupportedSymbol
        {
            get { return RangeLabeledDivisionsModel.ModeSymbol; }
        }

        /// <summary>
        /// Converts source <see cref="RangeDivisionsMode"/> to comparable property value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="viewModel">The viewModel.</param>
        /// <returns><see cref="Object"/></returns>
        public object Convert(object value, IViewModel viewModel)
        {
            // Only a RangeDivisionsMode on a polar graph is converted. Any other value or model is
            // returned unchanged.
            var sourceValue = value as RangeDivisionsMode;
            if (sourceValue != null && viewModel != null && viewModel.Model is PolarGraphModel)
            {
                // The division count is reduced by one, so a mode that counts 6 compares as 5.
                return (int)new RangeDivisionsModeToCountConverter().Convert(sourceValue, null,
                    null, System.Globalization.CultureInfo.CurrentCulture) - 1;
            }
            return value;
        }
        #endregion
    }
}
