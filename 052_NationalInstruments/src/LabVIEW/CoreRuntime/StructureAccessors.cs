/*
 * Converts between a System.Windows Point and its two double coordinates, as a pair of library
 * operations: one builds a point from x and y, the other splits a point back into x and y through
 * out parameters.
 */
using NationalInstruments;
using NationalInstruments.SourceModel.Design;
using System.Windows;

namespace NationalInstruments.LabVIEW.CoreRuntime
{
    [Library(@"VI\.Lib")]
    public static class StructureAccessors
    {

        #region Point

        /// <summary>
        /// SetPoint and GetPoint are inverses, so unbundling Bundle Point(3, 4) gives x = 3 and y =
        /// 4.
        /// </summary>
        [VirtualInstrument(@"Bundle\ Point")]
        [Parameter("point")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "y", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "x", Justification = "TODO")]
        public static Point SetPoint(double x, double y)
        {
            return new Point(x, y);
        }

        [VirtualInstrument(@"Unbundle\ Point")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "y", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "1#", Justification = "Haveto")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "x", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "2#", Justification = "Haveto")]
        public static void GetPoint(Point point, out double x, out double y)
        {
            // Point is a struct passed by value, so reading X and Y here leaves the caller's point
            // untouched.
            x = point.X;
            y = point.Y;
        }
        #endregion

    }
}
