using System.Windows;
using System.Windows.Markup;
using NationalInstruments.Common;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Graphs.AxisHelper;


namespace NationalInstruments.Controls.LabVIEW.Design
{
    /// <summary>
    /// Which axis
    /// </summary>
    public enum AxisSelection
    { 
        /// <summary>
        /// XAxis
        /// </summary>
        XAxis = 0, 
        
        /// <summary>
        /// YAxis
        /// </summary>
        YAxis = 1
    };
}
