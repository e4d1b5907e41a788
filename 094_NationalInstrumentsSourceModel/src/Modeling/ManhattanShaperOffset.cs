using System.Windows;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Composition;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Tells where should we start insetting
    /// </summary>
    internal enum ManhattanShaperOrigin
    {
        /// <summary>
        /// From a target
        /// </summary>
        Target,

        /// <summary>
        /// From a source
        /// </summary>
        Source
    }

    /// <summary>
    /// Tells - on which pair of sub-wires? - to insert
    /// </summary>
    internal enum ManhattanShaperWeight
    {
        /// <summary> 
        /// Will insert on a wire, that is on branches that go from a terminal
        /// </summary>
        Light,

        /// <summary>
        /// Will insert on a heavy wire, that is on branches that go from a source
        /// </summary>
		Heavy
    }

    /// <summary>
    /// Structure to identify an inserted joint along a wire
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class ManhattanShaperOffset
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="point">
        /// The offset
        /// </param>
        /// <param name="element">
        /// Source element (insertion classifier)
        /// </param>
        public ManhattanShaperOffset(Point point, IWireShapingElement element)
        {
            Point = point;
            // Terminal parts are classed as Heavy with Target origin. Every other wire part is
            // classed as Light with Source origin. The element must not be null.
            Weight = element.EffectedWirePart == WireShapingWirePart.Terminal ? ManhattanShaperWeight.Heavy : ManhattanShaperWeight.Light;
            Origin = element.EffectedWirePart == WireShapingWirePart.Terminal ? ManhattanShaperOrigin.Target : ManhattanShaperOrigin.Source;
        }

        /// <summary>
        /// Construct by type/weight
        /// </summary>
        /// <param name="point">
        /// Offset
        /// </param>
        /// <param name="origin">
        /// Source part of a target element
        /// </param>
        public ManhattanShaperOffset(Point point, ManhattanShaperOrigin origin)
        {
            // Offsets built from an origin alone are always Light.
            Point = point;
            Origin = origin;
            Weight = ManhattanShaperWeight.Light;
        }

        /// <summary>
        /// Inserted element origin type
        /// </summary>
        public ManhattanShaperOrigin Origin { get; set; }
        
        /// <summary>
        /// Inserted element weight
        /// </summary>
        public ManhattanShaperWeight Weight { get; set; }
        
        /// <summary>
        /// Inserted element offset
        /// </summary>
        public Point Point { get; set; }
    }
}
