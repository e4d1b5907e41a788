using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Simple class to represent a diagram coordinate point with an exit
    /// direction.
    /// </summary>    
    public class DirectedDiagramPoint 
    {        
        /// <summary>
        /// Gets or sets the coordinate.
        /// </summary>
        public DiagramPoint Point 
        {
			// This is the position the route leaves from or arrives at.
			get; 
			set;
		}

        /// <summary>
        /// Gets or sets the evacuation direction for this point.
        /// </summary>
		public WireRouteDirections Direction 
		{ 
			// This is the side from which a router should leave this point.
			get; 
			set; 
		}
    }
}
