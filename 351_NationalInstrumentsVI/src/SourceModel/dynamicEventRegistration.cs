using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a event registration node.
    /// </summary>
    public abstract class DynamicEventRegistration : EventTunnel
    {
        /// <summary>
        /// The width of the node.
        /// </summary>
        public static readonly float NodeWidth = 25;

        /// <summary>
        /// The height of the node.
        /// </summary>
        public static readonly float NodeHeight = 20;

        /// <summary>
        /// Initializes a new instance of the <see cref="DynamicEventRegistration"/> class.
        /// </summary>
        protected DynamicEventRegistration()
        {
        }

        /// <summary>
        /// Used to fetch the default size of the event item.
        /// </summary>
        /// <value>The default size of the event item.</value>
        /// <remarks>This property is used when we know how much empty space it takes
        /// to view the node and all of its associated children.</remarks>
        public override SMSize DefaultSize => new SMSize(NodeWidth, NodeHeight);
    }
}
