using NationalInstruments.Restricted.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Defines a structure that contains information required for anchoring an arrow to nodes.
    /// This includes a reference to the <see cref="SystemHardwareArrow"/> and <see cref="EndpointOperation"/>.
    /// </summary>
    internal sealed class AnchoringInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AnchoringInfo"/> class.
        /// </summary>
        /// <param name="arrow">The arrow.</param>
        /// <param name="endpoint">The endpoint.</param>
        public AnchoringInfo(SystemHardwareArrow arrow, EndpointOperation endpoint)
        {
            // Stores references as given; null arguments are not rejected here.
            this.Arrow = arrow;
            this.Endpoint = endpoint;
        }

        /// <summary>
        /// Gets the arrow.
        /// </summary>
        public SystemHardwareArrow Arrow
        {
            // Equality is by reference, so two instances with the same arrow and endpoint are
            // distinct to List.Contains, while removal compares fields instead.
            get;
            private set;
        }

        /// <summary>
        /// Gets the end point operation that specifies whether the start or end point of the arrow is anchored.
        /// </summary>
        public EndpointOperation Endpoint
        {
            get;
            private set;
        }
    }
}
