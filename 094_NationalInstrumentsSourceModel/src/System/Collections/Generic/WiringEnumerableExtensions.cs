using System.Linq;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.Modeling;

namespace System.Collections.Generic
{
    /// <summary>
    /// Extension methods for enumerables used for wiring.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    public static class WiringEnumerableExtensions
    {
        /// <summary>
        /// Get the wires that lie entirely within a set of wireables.
        /// </summary>
        /// <typeparam name="T">The Wireable</typeparam>
        /// <param name="wireables">the wireables.</param>
        /// <returns>The wires within those wireables.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "wireables", Justification = "TODO")]
        public static IEnumerable<Wire> GetIntraWires<T>(this IEnumerable<T> wireables) 
            where T : Wireable
        {
            // Narrows to the IWireShapingElement overload; this relies on every Wireable being an
            // IWireShapingElement, otherwise Cast throws when enumerated.
            return wireables.Cast<IWireShapingElement>().GetIntraWires();
        }

        /// <summary>
        /// Get the wires that lie entirely within a set of elements.
        /// </summary>
        /// <param name="elements">the elements.</param>
        /// <returns>The wires within those elements.</returns>
        public static IEnumerable<Wire> GetIntraWires(this IEnumerable<IWireShapingElement> elements) 
        {
            // Gathers every joint touched by any element so a wire is judged internal only if all
            // of its terminal joints fall in this set.
            var effectedJoints = elements.SelectMany(e => e.EffectedJoints).Distinct().ToList();
            
            // Each wire is examined once even when it is reached from several joints or elements,
            // so no wire is yielded twice.
            List<Wire> visitedWires = new List<Wire>();

            // Lazy iterator: elements is enumerated once up front and again here, so a one-shot or
            // changing sequence gives inconsistent results.
            foreach (var e in elements)
            {
                foreach (var j in e.EffectedJoints)
                {
                    var w = j.Wire;
                    if (!visitedWires.Contains(w))
                    {
                        visitedWires.Add(w);

                        // Single-terminal wires and wires whose connectivity is anything other
                        // than None are never returned as internal.
                        if (w.Terminals.Count > 1 && w.Connectivity == WireConnectivity.None)
                        {
                            bool interWire = false;
                            foreach (var c in w.WireTerminals)
                            {
                                // A terminal on the current joint counts as inside; any terminal
                                // on a joint outside the collected set marks the wire as crossing
                                // out of the selection.
                                if (c.Joint != j && !effectedJoints.Contains(c.Joint))
                                {
                                    interWire = true;
                                    break;
                                }
                            }

                            if (!interWire)
                            {
                                yield return w;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get the wires for a set of wireables.
        /// </summary>
        /// <typeparam name="T">The Wireable</typeparam>
        /// <param name="elements">The wireables.</param>
        /// <returns>The wires for those wireables.</returns>
        public static IEnumerable<Wire> GetWires<T>(this IEnumerable<T> elements) 
            where T : Wireable
        {
            return elements.Cast<IWireShapingElement>().GetWires();
        }

        /// <summary>
        /// Get the wires for a set of elements.
        /// </summary>
        /// <param name="elements">the elements.</param>
        /// <returns>The wires for those elements.</returns>
        public static IEnumerable<Wire> GetWires(this IEnumerable<IWireShapingElement> elements)
        {
            // Returns every wire touching any element, inside or crossing out, with duplicates
            // removed; an empty input gives an empty result.
            return elements.SelectMany(e => e.EffectedJoints).Select(t => t.Wire).Distinct();
        }
    }
}
