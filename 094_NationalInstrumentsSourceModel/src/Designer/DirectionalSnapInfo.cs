/*
 * A settable holder for snapping in one dimension: a double score, a Rect and a double value. It
 * computes nothing and does not validate any of them.
 */
using System.Windows;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Represents snapping information in a single dimension.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class DirectionalSnapInfo
    {
        public double SnapScore { get; set; }
        
        public Rect SnapRect { get; set; }
        
        public double SnapValue { get; set; }
    }
}
