using NationalInstruments.VI.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Controls;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Defines where the significant digits should appear on digital controls and indicators.
    /// </summary>
    public enum DigitalDisplayPosition
    {
        /// <summary>
        /// The digits will appear on left of the element.
        /// </summary>
        Left,

        /// <summary>
        /// The digits will appear on right of the element.
        /// </summary>
        Right,

        /// <summary>
        /// The digits will appear on top of the element.
        /// </summary>
        Top,

        /// <summary>
        /// The digits will appear on the bottom of the element.
        /// </summary>
        Bottom,

        /// <summary>
        /// The digits will appear in the center of the element.
        /// </summary>
        Center,
    }
}
