using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Adorners
	{
	/// <summary>
    /// Private helper class that bundles together extent specification
    /// properties for rows and columns in an implementation independent
    /// manner.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class DefinitionSpec
        {
        /// <summary>
        /// Creates a new instance of the defintion specification from the
        /// exact pixel length of the length in the grid unit.
        /// </summary>
        public DefinitionSpec(GridUnitType unit, double pixelExtent)
            {
            // Limits default to unbounded, with a minimum of 0 and a maximum of infinity.
            Extent = pixelExtent;
            Unit = unit;
            MinExtent = 0.0;
            MaxExtent = double.PositiveInfinity;
            }

        /// <summary>
        /// Creates a new instance of the definition specification from the
        /// defined column definition.
        /// </summary>
        public DefinitionSpec(ColumnDefinition cd)
            {
            // Extent is the laid-out pixel width, even for star or auto columns. Unit keeps the
            // declared type.
            Extent = cd.ActualWidth;
            Unit = cd.Width.GridUnitType;
            MinExtent = cd.MinWidth;
            MaxExtent = cd.MaxWidth;
            }

        /// <summary>
        /// Creates a new instance of the definition specification from the
        /// defined row definition.
        /// </summary>
        public DefinitionSpec(RowDefinition rd)
            {
            // Same rule as for columns: the pixel height plus the declared unit.
            Extent = rd.ActualHeight;
            Unit = rd.Height.GridUnitType;
            MinExtent = rd.MinHeight;
            MaxExtent = rd.MaxHeight;
            }

        /// <summary>
        /// Extent of the definition in whatever measurement
        /// defined by this point.
        /// </summary>
        public double Extent { get; set; }

        /// <summary>
        /// The grid unit being used in that measurement.
        /// </summary>
        public GridUnitType Unit { get; set; }

        /// <summary>
        /// The min extent of the definition.
        /// </summary>
        public double MinExtent { get; set; }

        /// <summary>
        /// The max extent of the definition.
        /// </summary>
        public double MaxExtent { get; set; }

        }
	}
