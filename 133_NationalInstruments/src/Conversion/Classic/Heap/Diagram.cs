using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Conversion.Classic.Heap
{
    // Class Diagram of Project
    // * digraph "" {    node [ shape="box"];    "Diagram" -> "SelfReference"  [ arrowhead="odiamond"];    }
    /// <summary>
    /// BDDiagram
    /// </summary>
    [ClassID(ClassID.Diagram)]
    public class Diagram : AbstractDiagram
    {
        /// <summary>
        /// Gets the SelfReference
        /// </summary>
        public SelfReference SelfReference
        {
            get { return this.Nodes.OfType<SelfReference>().FirstOrDefault(); }
        }

        /// <summary>
        /// Yields front panel terminals and their constant controllers first, then sequence frame
        /// owners, then remaining nodes, z-plane labels and signals, so design links and comments
        /// are converted even when no nodes are found.
        /// </summary>
        internal override IEnumerable<BasicObject> Children
        {
            get
            {
                // SelfReference is the first SelfReference node or null; this dereference assumes
                // every diagram holds one.
                if (this.SelfReference.Terminals != null)
                {
                    foreach (var terminal in this.SelfReference.Terminals)
                    {
                        if (terminal is FrontPanelTerminal)
                        {
                            yield return terminal;
                        }
                        else if (terminal.Controller is BlockDiagramConstant)
                        {
                            // Keep this converted even if unwired since the constant represents the value the
                            // inspector panel will show on initial display of the VI.
                            yield return terminal.Controller;
                        }
                    }
                }

                // Several frames can share one owner, so Distinct keeps the owning structure from
                // being yielded more than once.
                var labels = Nodes.Where(node => node is SequenceFrame).Select(node => node.Owner).Distinct();
                foreach (var owner in labels)
                {
                    yield return owner;
                }

                // SelfReference and sequence frames are skipped here because their terminals and
                // owners were already yielded above.
                foreach (var node in Nodes)
                {
                    if (!(node is SelfReference) && !(node is SequenceFrame))
                    {
                        yield return node;
                    }
                }

                // It seems SM may think there are no nodes, so post-traversal
                // may not get called; regardless, we will lose comments if we do not
                // push zplane labels here.
                foreach (var label in ZPlaneList.OfType<Label>())
                {
                    yield return label;
                }

                // It's important to walk the signals list so design links are converted.
                foreach (var item in Signals)
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Wiring is deferred: the diagram is only queued here so wires are built after all of its
        /// children are converted.
        /// </summary>
        internal override System.Threading.Tasks.Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // add the object containing the diagram to the list of diagrams needing wiring
            context.DiagramsToWire.Add(this);
            return AsyncHelpers.CompletedTask;
        }
    }
}
