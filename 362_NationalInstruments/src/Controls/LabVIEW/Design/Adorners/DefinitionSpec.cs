using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    /// <summary>
    /// Lightweight class used to serialize/deserialize a column or row definition
    /// </summary>
    internal class DefinitionSpec
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="unit">GridUnitType</param>
        /// <param name="pixelExtent">For GridUnitType.Absolute, pixels; otherwise (*) factor</param>
        public DefinitionSpec(GridUnitType unit, double pixelExtent)
        {
            Extent = pixelExtent;
            Unit = unit;
            MinExtent = 0;
            // By default there is no minimum and no maximum limit, matching the framework defaults
            // for definitions.
            MaxExtent = double.PositiveInfinity;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public DefinitionSpec(ColumnDefinition cd)
        {
            // Stores ActualWidth, the laid-out size in pixels, even for star columns, so Extent is
            // a pixel value here rather than a star factor.
            Extent = cd.ActualWidth;
            Unit = cd.Width.GridUnitType;
            MinExtent = cd.MinWidth;
            MaxExtent = cd.MaxWidth;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public DefinitionSpec(RowDefinition rd)
        {
            Extent = rd.ActualHeight;
            Unit = rd.Height.GridUnitType;
            MinExtent = rd.MinHeight;
            MaxExtent = rd.MaxHeight;
        }

        /// <summary>
        /// Pixel extent: absolute or factor
        /// </summary>
        public double Extent { get; set; }

        /// <summary>
        /// GridUnitType.
        /// </summary>
        public GridUnitType Unit { get; set; }

        /// <summary>
        /// Minimum pixel extent (unused)
        /// </summary>
        public double MinExtent { get; set; }

        /// <summary>
        /// Maximum pixel extent (unused)
        /// </summary>
        public double MaxExtent { get; set; }
    }
}
