using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.NationalInstruments;
using System.Windows.Shapes;
using NationalInstruments.Controls;
using NationalInstruments.Controls.LabVIEW.Design;
using NationalInstruments.UI.CanvasSupport.Utilities;

namespace NationalInstruments.Controls.LabVIEW.Design.ShapeBuilders
{
    /// <summary>Build state of Bezier</summary>
    public enum BezierBuildStates
    {
        /// <summary>Start</summary>
        Start,
        /// <summary>Line</summary>
        Line,

        /// <summary>QuadraticBezier</summary>
        QuadraticBezier,

        /// <summary>Bezier</summary>
        Bezier,
    }
}
