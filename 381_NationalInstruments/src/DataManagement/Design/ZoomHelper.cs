using NationalInstruments.UI.Shape;
using NationalInstruments.Core;
using NationalInstruments.LabVIEW.VI;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Common.Data;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Specifies the zoom step option.
    /// </summary>
    public enum ZoomStep
    {
        /// <summary>
        /// Represents a large zoom step.
        /// </summary>
        Large,

        /// <summary>
        /// Represents a small zoom step.
        /// </summary>
        Small
    }

    /// <summary>
    /// Specifies the zoom direction option.
    /// </summary>
    public enum ZoomDirection
    {
        /// <summary>
        /// Represents a zoom-in operation.
        /// </summary>
        In,

        /// <summary>
        /// Represents a zoom-out operation.
        /// </summary>
        Out,
    }
}
