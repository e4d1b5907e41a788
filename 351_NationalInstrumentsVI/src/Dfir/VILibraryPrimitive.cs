using System.Collections.Generic;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.CommonModel;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// A DFIR representation of a LabVIEW NXG VI Library Primitive.
    /// </summary>
    public sealed class VILibraryPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// The node has a single output terminal of type Path and no inputs. OutputTerminal reads
        /// it at index 0.
        /// </summary>
        static private readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData
            = new[]
                {
                    new CommonPluginNodeTerminalInfo()
                    {
                        // This list is static and shared by all nodes, so it must not be changed
                        // for a single instance.
                        Name = "path",
                        Direction = Direction.Output,
                        Usage = TerminalUsage.Required,
                        DataType = SolvaNia.Path
                    }
                };

        // A private constructor so that new nodes are created using the static creation function
        // Also forwards the node data to his base constructors.
        private VILibraryPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// The copy constructor takes a Diagram. CopyNodeInto casts its parent to Diagram, so a
        /// parent that is not a Diagram throws InvalidCastException.
        /// </summary>
        private VILibraryPrimitive(Diagram newParentDiagram, VILibraryPrimitive nodeToCopy, NodeCopyInfo copyInfo) :
            base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new instance of the 'VI Library Primitive' node.
        /// </summary>
        /// <param name="diagram">Diagram that will contain the new node.</param>
        /// <returns>Node that was created.</returns>
        static public VILibraryPrimitive Create(Diagram diagram)
        {
            // Every node gets the same shared terminal description.
            return new VILibraryPrimitive(diagram);
        }

        /// <summary>Gets an object indicating whether this node has any side effects.</summary>
        /// <remarks>Each node provides an integer value in which all flags are clear when the node is
        /// useful in the normal operation of LabVIEW NXG (such as compiling, running, or deploying applications),
        /// or in which the flags are set when the node is useful only for debugging.</remarks>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.UsefulForDebugging;

        /// <summary>
        /// Gets the 'path' terminal.
        /// </summary>
        public Terminal OutputTerminal => Terminals[0];

        /// <summary>
        /// Creates a copy of this node and inserts it into the given parent.
        /// </summary>
        /// <param name="newParentNode">The node (Diagram, VIBlockDiagram, etc.) into which to insert the new node.</param>
        /// <param name="copyInfo">Information about the purpose of the node copy, including indicators of what to copy, and
        /// a map of the old elements to the new ones.</param>
        /// <returns>The newly created node.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast requires that the new parent is a Diagram.
            return new VILibraryPrimitive((Diagram)newParentNode, this, copyInfo);
        }
    }
}
