using NationalInstruments.SourceModel.DataTypes;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
namespace NationalInstruments.LabVIEW.DFIR.Transforms.Decomposition
{
    /// <summary>
    /// Implements a transform which explosively decomposes
    /// polymorphic nodes with any array-of-primitive-like input
    /// This is only a 'poor man's' implementation: see the design notes for
    /// a discussion of a better approach
    /// </summary>
    public sealed class PolymorphicDecomposition : IDFIRTransform
    {
        /// <summary>
        /// Gets or sets the modified nodes attribute token.
        /// </summary>
        /// <value>
        /// The modified nodes attribute token. This will be created as a base attribute token with the same name
        /// as DFIRTransformSemanticAnalysisNodeMarkingToken with type bool. If this is not present, then the transform should treat
        /// the ModifiedNodesAttributeToken as non-existant/unused since it will not be present if
        /// the SemanticAnalysisMarkingTransform is not being run.    
        /// </value>
        internal SparseAttributeToken<bool> ModifiedNodesAttributeToken { get; set; }

        /// <summary>
        /// Creates a tunnel from a node's terminal
        /// </summary>
        /// <param name="forloop">the node that will contain the new tunnel</param>
        /// <param name="directionOfTunnel">the direction the terminal should point</param>
        /// <param name="outsideType">the chosen data type for the tunnel</param>
        /// <returns>the newly created tunnel</returns>
        private static Tunnel CreateTunnel(ForLoop forloop, Direction directionOfTunnel, IDataType outsideType)
        {
            // Array terminals become auto-indexing tunnels so the loop iterates over the elements;
            // a scalar passes into every iteration unchanged.
            bool isIndexable = outsideType.IsArray;
            TunnelIndexingMode tunnelMode = isIndexable ? TunnelIndexingMode.Indexing : TunnelIndexingMode.NonIndexing;
            IDataType insideType = isIndexable ? DecrementArrayDimension(outsideType) : outsideType;
            Tunnel result = forloop.CreateTunnel(directionOfTunnel, tunnelMode, outsideType, insideType);
            return result;
        }

        /// <summary>
        /// This function takes an array type and reduces its rank
        /// </summary>
        /// <param name="arrayType">the array type to be reduced in rank by 1, if 
        /// not an array, return the same type</param>
        /// <returns>an array type of rank - 1</returns>
        private static IDataType DecrementArrayDimension(IDataType arrayType)
        {
            if (arrayType.IsArray)
            {
                int rank = arrayType.GetArrayRank();
                // For example a 2-D array of doubles becomes a 1-D array, and a 1-D array becomes
                // the scalar element type.
                return DataTypeHelper.MakeArrayOrScalar(arrayType.GetElementType(), rank - 1);
            }
            return arrayType;
        }

        /// <summary>
        /// Gets the polymorphic terminals.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns>an IEnumerable list of connected terminals for the given node that are
        /// polymorphic. For a SelectPrimitive only the STerminal is returned</returns>
        private static IEnumerable<Terminal> GetPolymorphicTerminals(Node node)
        {
            // Unconnected terminals keep their default type and say nothing about the wired
            // polymorphism, so they are left out.
            IEnumerable<Terminal> terminals = node.Terminals.Where(t => t.IsConnected);

            SelectPrimitive selectNode = node as SelectPrimitive;
            if (selectNode != null)
            {
                // For a select, only the selector terminal decides; an array selector with scalar
                // or mixed values still needs an element-wise loop.
                terminals = new List<Terminal>() { selectNode.STerminal };
            }
            return terminals;
        }

        /// <summary>
        /// Determines whether the specified node is structurally polymorphic.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns>
        ///   <c>true</c> if the specified node is one of a finite set of predetermined polymorphic nodes; otherwise, <c>false</c>.
        /// </returns>
        internal static bool IsStructurallyPolymorphic(Node node)
        {
            bool result = false;

            Primitive primitive = node as Primitive;
            if (primitive != null)
            {
                // Only primitives whose resource id is in this list are candidates; any other
                // node, including non-primitives, is never decomposed here.
                switch ((uint)primitive.TypeSpecificData.ResourceId)
                {
                        // expanded switch from DIAGRAM_POLYMORPHIC_TERMINAL_TYPE in primop.h
                        // a set of predetermined polymorphic nodes
                    case 1049:  // prim-extended-plus
                    case 1050:
                    case 1051:  // prim-extended-bit-and
                    case 1052:  // prim-extended-bit-or
                    case 1053:  // prim-extended-bit-xor
                    case 1054:  // prim-extended-times
                    case 1055:  // prim-extended-and
                    case 1056:  // prim-extended-bit-xand
                    case 1057:  // prim-extended-or
                    case 1058:  // prim-extended-xor
                    case 1059:  // prim-extended-maximum
                    case 1060:  // prim-extended-minimum
                    case 1061:  // prim-extended-equal-polymorphic
                    case 1062:  // prim-extended-notequal-polymorphic
                    case 1063:  // prim-extended-bit-nand
                    case 1064:  // prim-extended-divide
                    case 1069:  // prim-extended-power
                    case 1071:  // prim-extended-mod
                    case 1072:  // prim-extended-rem
                    case 1073:  // prim-extended-implicit-divide
                    case 1074:  // prim-extended-split-number
                    case 1075:  // prim-extended-minus
                    case 1076:  // prim-extended-power-with-scaling
                    case 1080:  // prim-extended-lesser-polymorphic
                    case 1081:  // prim-extended-lesser-or-equal-polymorphic
                    case 1082:  // prim-extended-greater-polymorphic
                    case 1112:  // prim-extended-clip
                    case 1113:
                    case 1114:
                    case 1115:
                    case 1116:
                    case 1117:
                    case 1118:
                    case 1119:  // prim-polymorphic-array-subset
                    case 1123:  // prim-polymorphic-array-subset-with-many-indices
                    case 1124:  // prim-polymorphic-insert-array-subset-with-many-indices
                    case 1125:  // prim-polymorphic-delete-array-subset-with-many-indices 
                    case 1128:
                    case 1129:  // prim-polymorphic-insert-array-subset
                    case 1140:  // prim-extended-atan2
                    case 1141:  // prim-extended-bitwise-circular-shift
                    case 1142:  // CR 290248 - all bitwise shifts have been polymorphic for some time and need polymorphic decomposition
                    case 1143:  // prim-extended-bit-test-l2r
                    case 1144:  // prim-extended-bit-test-r2l
                    case 1145:  // prim-extended-integer-divide
                    case 1146:  // prim-extended-remainder
                    case 1147:  // prim-extended-quotient-and-remainder
                    case 1150:  // prim-extended-bitwise-arithmetic-shift
                    case 1155:  // prim-extended-get-bit-l2r
                    case 1156:  // prim-extended-get-bit-r2l 
                    case 1162:  // prim-extended-integer-power-of-2
                    case 1163:  // prim-extended-bit-position
                    case 1167:  // prim-extended-format-numeric
                    case 1170:  // prim-extended-build-error-cluster
                    case 1171:  // prim-extended-array-order
                    case 1180:  // prim-extended-ast-add
                    case 1181:  // prim-extended-ast-subtract
                    case 1182:  // prim-extended-ast-multiply
                    case 1183:  // prim-extended-ast-divide
                    case 1184:  // prim-extended-ast-equal1D
                    case 1185:  // prim-extended-ast-greaterEqual1D
                    case 1186:  // prim-extended-ast-greater1D
                    case 1187:  // prim-extended-ast-less1D
                    case 1188:  // prim-extended-ast-lessEqual1D
                    case 1189:  // prim-extended-ast-minmax1D
                    case 1200:  // prim-extended-greater-than
                    case 1201:  // prim-extended-less-than
                    case 1202:  // prim-extended-less-than-or-equal
                    case 1203:  // prim-extended-greater-than-or-equal
                    case 1204:  // prim-extended-not-equal
                    case 1205:  // prim-extended-equal
                    case 1206:  // prim-extended-or-case
                    case 1207:  // prim-extended-and-case
                    case 1208:  // prim-extended-xor-case
                    case 1209:  // prim-extended-join-items
                    case 1210:  // prim-extended-join-items-with-bools
                    case 1211:  // prim-extended-join-items-with-passthru
                    case 1212:  // prim-extended-common-divisor
                    case 1213:  // prim-extended-common-multiple
                    case 1214:  // prim-extended-compare-eq
                    case 1215:  // prim-extended-compare-ne
                    case 1216:  // prim-extended-compare-gt
                    case 1217:  // prim-extended-compare-ge
                    case 1218:  // prim-extended-compare-lt
                    case 1219:  // prim-extended-compare-le
                    case 1220:  // prim-extended-compare3
                    case 1221:  // prim-extended-bring-independent-colors
                    case 1222:  // prim-extended-bring-dependent-colors 
                    case 1223:  // prim-extended-scale-colors
                    case 1224:  // prim-extended-compound-arithmetic
                    case 1225:
                    case 1227:  // prim-extended-abs
                    case 1228:  // prim-polymorphic-ast-array-sum
                    case 1502:  // prim-extended-or2
                    case 1505:  // prim-extended-and2
                    case 1506:  // prim-extended-xor2
                    case 1516:  // prim-extended-select 
                    case 1536:  // prim-extended-replace-subset
                    case 1537:  // prim-extended-set-subset
                    case 1606:  // prim-extended-pack-color
                    case 1607:  // prim-extended-unpack-color
                    case 23050: // PolyAdd (And all the rest from 23050 to 23059)
                    case 23051:
                    case 23052:
                    case 23053:
                    case 23054:
                    case 23055:
                    case 23056:
                    case 23057:
                    case 23058:
                    case 23059:
                    case 23062: // PolyMaxMin
                        {
                            result = true;
                            break;
                        }

                    case 1102:  // prim-extended-array-equal
                    case 1103:  // prim-extended-array-notequal
                    case 1104:  // prim-extended-array-or-equal
                    case 1105:  // prim-extended-array-and-equal
                    case 1108:  // prim-extended-divide-array
                    case 1110:  // prim-extended-array-greater
                    case 1111:  // prim-extended-array-less
                    case 1127:  // CR 263149 - PolyGreaterOrEqual polymorphic node should be decomposed
                        {
                            // Only element-wise comparisons are decomposed
                            result = !((IHasCompareAggregatesProperty)primitive).CompareAggregates;
                            break;
                        }

                    case 1814: // CR 295698
                    case 1815:
                        {
                            result = false;
                            break;
                        }

                    default:
                        {
                            result = false;
                            break;
                        }
                }
            }

            return result;
        }

        /// <summary>
        /// Needs to be decomposed if node is structurally polymorphic and
        /// any of its potentially polymorphic terminals are arrays
        /// Polymorphic terminals are usually the same as connected
        /// terminals, but for the select, we want to decompose
        /// mixed scalar/array selects
        /// </summary>
        /// <param name="node">the given node</param>
        /// <returns>a boolean indicating whether or not this node should be decomposed</returns>
        internal static bool NeedToDecompose(Node node)
        {
            bool needToDecompose = false;

            if (IsStructurallyPolymorphic(node))
            {
                IEnumerable<Terminal> polymorphicTerminals = GetPolymorphicTerminals(node);

                foreach (Terminal terminal in polymorphicTerminals)
                {
                    if (terminal.DataType.IsArray)
                    {
                        needToDecompose = true;
                        break;
                    }
                }
            }

            return needToDecompose;
        }

        /// <summary>
        /// Performs a decomposition that explodes polymorphic nodes into a loop
        /// Warning: if we take the back-end out of the puzzle, this will take a 
        /// 'plugin' which takes an unlimited number of homogenous inputs ala
        /// Concatenate Strings and will explode it into a forloop with single input
        /// tunnels. To avoid this, we would need to perform a negation of the function
        /// f := polymorphic(x) || terminal[n-1].IsMultiplex || terminal[n-2].IsMultiplex || ... terminal[0].IsMultiplex
        /// which is beyond the poor man's version of this transform
        /// </summary>
        /// <param name="structure">the structure which contains the diagram(s) with node(s) to decompose</param>
        internal void ExpandPolymorphicNodes(Structure structure)
        {
            foreach (Diagram diagram in structure.Diagrams)
            {
                ExpandPolymorphicNodes(diagram);
            }
        }

        /// <summary>
        /// Performs a decomposition (currently a poor man's implementation) that explodes polymorphic nodes into a loop
        /// </summary>
        /// <param name="diagram">the diagram which contains the node(s) to decompose</param>
        internal void ExpandPolymorphicNodes(Diagram diagram)
        {
            // Both lists are taken up front because the loop adds for loops to the diagram while
            // iterating.
            List<Node> nodesToDecompose = diagram.Nodes.Where(x => NeedToDecompose(x)).ToList();
            List<Structure> structures = diagram.Nodes.OfType<Structure>().ToList();

            foreach (Node node in nodesToDecompose)
            {
                // Each qualifying node gets its own for loop in the same parent diagram, and the
                // node is later moved into it.
                ForLoop forloop = ForLoop.Create(node.ParentDiagram);

                // If the ModifiedNodes attribute is being used (expected to indicate need for splitting misses) then
                // we need to mark this node (since it is getting decomposed and is going away), as well as the 
                // new containing node (the for loop), so that splitting misses can handle them (even though
                // they might end up marked with attributes indicating there is no need - then to clear
                // any changes).
                if (ModifiedNodesAttributeToken != null)
                {
                    node.SetAttribute(ModifiedNodesAttributeToken, true);
                    // Mark the for loop as modified as well so that pattern probe will handle it as well
                    // This allows the code the decomposition code to avoid checking the parent for null
                    // to see if it is handled.
                    forloop.SetAttribute(ModifiedNodesAttributeToken, true);
                }

                // Preserve the order constraints for nodes outside the loop.
                foreach (Node downstreamNode in node.OrderDownstreamNodes.ToList())
                {
                    Node.DestroyOrderConnection(node, downstreamNode);
                    Node.CreateOrderConnection(forloop, downstreamNode);
                }

                foreach (Node upstreamNode in node.OrderUpstreamNodes.ToList())
                {
                    Node.DestroyOrderConnection(upstreamNode, node);
                    Node.CreateOrderConnection(upstreamNode, forloop);
                }

                // All currently connected terminals on our node
                Dictionary<Terminal, Terminal> connectedTerminals = new Dictionary<Terminal, Terminal>();

                // Find the connected terminals, and use it to build tunnels, 
                // and connect the terminals of the node to our tunnels
                var tunnelSet = from terminal in node.Terminals
                                where terminal.IsConnected
                                select terminal;
                foreach (Terminal terminal in tunnelSet)
                {
                    // The tunnel type comes from the outer terminal, so an array input or output
                    // is indexed element by element across iterations.
                    Tunnel tunk = CreateTunnel(forloop, terminal.Direction, terminal.DataType);
                    tunk.GetOuterTerminal(0).ConnectTo(terminal.ConnectedTerminal);

                    Wire wire = Wire.Create(forloop.Diagram, new Terminal[] { tunk.GetInnerTerminal(0, 0), terminal });
                    // If the ModifiedNodesAttributeToken is being used (expected to indicate need for splitting misses) then
                    // we need to mark these node so that they are handled.
                    if (ModifiedNodesAttributeToken != null)
                    {
                        tunk.SetAttribute(ModifiedNodesAttributeToken, true);
                        wire.SetAttribute(ModifiedNodesAttributeToken, true);
                        tunk.GetOuterTerminal(0).ConnectedTerminal.ParentNode.SetAttribute(ModifiedNodesAttributeToken, true);
                    }

                    // The outside partner is stored before the move breaks the connection, so it
                    // can be restored afterwards.
                    connectedTerminals.Add(terminal, terminal.ConnectedTerminal);

                    // Locally decrement the array dimension of elements we are about to pull out of the node once more
                    terminal.DataType = DecrementArrayDimension(terminal.DataType);
                }

                // move the node to our Forloop so that we won't have to recreate the lines to it and rebind
                // the terminals
                forloop.Diagram.DisconnectAndMove(node);

                // reconnect the terminals in reverse to the tunnels that we just created
                foreach (var key in connectedTerminals)
                {
                    // Reconnects each terminal to its remembered partner, which is now the inner
                    // tunnel terminal wired above.
                    key.Key.ConnectTo(key.Value);
                }

                // The new loop is added so the recursion below also expands polymorphic nodes that
                // were moved into it, when their terminals are still arrays.
                structures.Add(forloop);
            }

            // now descend to it (this allows the main diagram to iterate of the nodeList
            // even if we add loops mid-iteration)
            foreach (Structure structure in structures)
            {
                ExpandPolymorphicNodes(structure);
            }
        }

        #region IDFIRTransform Members

        /// <summary>
        /// Performs a decomposition that explodes polymorphic nodes into a loop
        /// This is only a 'poor man's' implementation: see the design notes for
        /// a better approach
        /// </summary>
        /// <param name="dfirVI">The root structure of the transform</param>
        void IDFIRTransform.Execute(VirtualInstrument dfirVI)
        {
            Verifier.VerifyArgumentIsNotNull(dfirVI, "dfirVI");

            if (dfirVI.HasNamedBaseAttributeToken("DFIRTransformSemanticAnalysisNodeMarkingToken"))
            {
                ModifiedNodesAttributeToken = dfirVI.GetNamedSparseAttributeToken<bool>("DFIRTransformSemanticAnalysisNodeMarkingToken");
            }
            else
            {
                ModifiedNodesAttributeToken = null;
            }

            ExpandPolymorphicNodes(dfirVI);
        }
        #endregion
    }
}
