using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Context necessary to deserialize a <see cref="WireDescription"/>.
    /// </summary>
    public interface IWireDescriptionContext
    {
        /// <summary>
        /// Try get the wireable terminal represented by the given connectable / terminal ID.
        /// </summary>
        /// <param name="connectableId">The connectable ID of the terminal to find.</param>
        /// <param name="terminalId">The terminal ID of the terminal to find.</param>
        /// <param name="terminal">The input terminal found</param>
        /// <returns>true if the object is found, false otherwise.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Wireable", Justification = "TODO")]
        bool TryGetWireableTerminal(string connectableId, string terminalId, out WireableTerminal terminal);

        /// <summary>
        /// Get the wireable terminal represented by the given connectable / terminal ID.
        /// </summary>
        /// <param name="connectableId">The connectable ID of the terminal to find.</param>
        /// <param name="terminalId">The terminal ID of the terminal to find.</param>
        /// <returns>The wireable terminal.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Wireable", Justification = "TODO")]
        WireableTerminal GetWireableTerminal(string connectableId, string terminalId);
        
        /// <summary>
        /// Returns true if the segment specified by the given start and end points
        /// is a valid candidate to be a segment of a Wire
        /// </summary>
        /// <param name="p1">The start point of the given segment</param>
        /// <param name="p2">The end point of the given segment</param>
        /// <param name="wiringBehavior">The wiring behavior used to determine if the segment is valid</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "p", Justification = "TODO")]
        bool ValidateSegment(Point p1, Point p2, IWiringBehavior wiringBehavior);
        
		/// <summary>
		/// Simplifies the wire.
		/// </summary>
        /// <param name="wire">The wire.</param>
		void SimplifyWire(Wire wire);
        
		/// <summary>
		/// Shapes the wire.
		/// </summary>
        /// <param name="wire">The wire.</param>
		bool ShapeWire(Wire wire);

        /// <summary>
        /// Patches up bad wire with joints.
        /// </summary>
        /// <param name="wireDescription">The wire description.</param>
        bool PatchUpBadWireWithJoints(WireDescription wireDescription); 
    }
}
