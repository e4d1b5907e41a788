using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// An element whose place and shape the wires connected to it follow (every wireable: a node, a border node, a
    /// diagram). Written new (declared in no part): 341's system diagram reshapes the cables of hardware whose connectors
    /// were shown or hidden.
    /// </summary>
    public interface IWireShapingElement
    {
    }

    /// <summary>A wireable shapes the wires connected to it.</summary>
    public abstract partial class Wireable : IWireShapingElement
    {
    }

    /// <summary>The shaping of a wire after the elements it connects changed.</summary>
    public partial class Wire
    {
        /// <summary>
        /// Shapes the wire again after elements it connects moved or changed: the wire's wiring behavior lays it again from
        /// its source to its ends and, when asked, cleans it up (loose ends removed, runs simplified). A wire that connects
        /// none of the elements is left as it is.
        /// </summary>
        /// <param name="shapingElements">The elements that changed.</param>
        /// <param name="simplifyResult">Whether the wire is cleaned up after it is laid again.</param>
        public void Shape(IEnumerable<IWireShapingElement> shapingElements, bool simplifyResult)
        {
            var behavior = GetWiringBehavior();
            var connected = ConnectedWireables.ToList();
            if (behavior == null || !(shapingElements ?? Enumerable.Empty<IWireShapingElement>()).Any(element => connected.Contains(element as Wireable)))
            {
                return;
            }
            if (simplifyResult)
            {
                behavior.CleanUpWire(this);
            }
            else
            {
                behavior.RouteWire(this);
            }
        }
    }
}
