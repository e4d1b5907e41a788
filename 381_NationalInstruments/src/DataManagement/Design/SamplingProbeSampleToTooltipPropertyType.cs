using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.MocCommon.Views;
using NationalInstruments.SharedImages;
using NationalInstruments.UI.Shape;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Specifies the property type for the sampling probe tooltip.
    /// </summary>
    internal enum SamplingProbeSampleToTooltipPropertyType
    {
        /// <summary>
        /// The content property.
        /// </summary>
        Content,
        /// <summary>
        /// The horizontal offset of the tooltip.
        /// </summary>
        HorizontalOffset,
        /// <summary>
        /// The vertical offset of the tooltip.
        /// </summary>
        VerticalOffset,
    }
}
