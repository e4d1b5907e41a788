using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Dfir.Transforms
{
	/// <summary>
	/// Contains helper methods for decomposers that decompose polymorhpic nodes.
	/// </summary>
	public static class PolymorphicDecomposerCore
	{
		/// <summary>
		/// Decomposes Greater Than, Less Than, Greater Than or Equal and Less Than or Equal nodes.
		/// </summary>
		/// <param name="node">Node to decompose. It should be either Greater Than, Less Than, Greater Than or Equal and Less Than or Equal nodes.</param>
		/// <param name="terminalX">X-input terminal of the node to decompose.</param>
		/// <param name="terminalY">Y-input terminal of the node to decompose.</param>
		/// <param name="inequalityPrim">inequality node. ie. greater than. Should be null for inequality nodes.</param>
		/// <param name="inequalityXTerminal">inequalityNode's X-input terminal. Should be null for inequality nodes.</param>
		/// <param name="inequalityYTerminal">inequalityNode's Y-input terminal. Should be null for inequality nodes.</param>
		/// <returns>List of new nodes.</returns>
		public static IEnumerable<Node> DecomposeComparisonOrEqualOperator(
			Primitive node,
			Terminal terminalX,
			Terminal terminalY,
			Primitive inequalityPrim,
			Terminal inequalityXTerminal,
			Terminal inequalityYTerminal)
		{
			// With CompareAggregates set, "x op-or-equal y" is built as (x strict-op y) OR (x ==
			// y) over whole aggregates. Otherwise the node is decomposed element-wise.
			if ((node as IHasCompareAggregatesProperty).CompareAggregates)
			{
				// The caller supplies the strict inequality primitive, for example Greater Than
				// for Greater Than or Equal. This path dereferences it without a null check.
				Log.Assert((uint)1262142874, inequalityPrim != null && inequalityXTerminal != null && inequalityYTerminal != null,
					"You must specify inequality primitive and its terminals");

				var newNodes = new List<Node>();

				var diagram = node.ParentDiagram;

				var associator = new DecompositionAssociator();

				// create isEqual node
				var isEqual = IsEqualPrimitive.Create(diagram);
				isEqual.CompareAggregates = true;

				// create or node
				var or = OrPrimitive.Create(diagram);

				// enable compare aggregates property for inequality node
				(inequalityPrim as IHasCompareAggregatesProperty).CompareAggregates = true;

				// wire-up the newly created nodes
				WiringHelpers.WireTogether(inequalityPrim.OutputTerminals.First(), or.XTerminal);
				WiringHelpers.WireTogether(isEqual.OutputTerminal, or.YTerminal);

				// connect terminals
				associator.UpdateConnections(terminalX, inequalityXTerminal);
				associator.UpdateConnections(terminalY, inequalityYTerminal);
				// The same original inputs are associated with both the inequality node and the
				// equality node, so each of them receives x and y.
				associator.UpdateConnections(terminalX, isEqual.XTerminal);
				associator.UpdateConnections(terminalY, isEqual.YTerminal);
				associator.UpdateConnections(node.OutputTerminals.First(), or.OutputTerminal);

				newNodes.AddRange(new List<Node>() { inequalityPrim, isEqual, or });
				associator.UpdateNodes(node, newNodes);
				// This must run after UpdateConnections and UpdateNodes, which still need the
				// original node's terminals and wiring.
				node.RemoveFromGraphWithUnwire();

				return newNodes;
			}

			return DecomposeComparisonOperator(node, terminalX, terminalY, node.OutputTerminals.First());
		}

		/// <summary>
		/// Decomposes a polymorhpic node into cluster nodes, array nodes, or non-compound data type nodes.
		/// </summary>
		/// <param name="node">Node to decompose.</param>
		public static IEnumerable<Node> DecomposePolymorphicOperator(Node node)
		{
			// A node with no connected output produces nothing, so it is dropped.
			// ToComplexFixedPointPrimitive is exempt and is still decomposed.
			if (!node.ConnectedOutputs.Any() && !(node is ToComplexFixedPointPrimitive))
			{
				return Enumerable.Empty<Node>();
			}
			var inputTerminals = node.InputTerminals.ToList();

			// The array check runs before the cluster check. For an array of clusters, the loop's
			// copied node sees cluster elements and can be decomposed again later.
			if (inputTerminals.Any(terminal => terminal.DataType.IsArray()))
			{
				return DecomposeArrayPolymorphicOperator(node);
			}

			if (inputTerminals.Any(terminal => terminal.DataType.IsCluster()))
			{
				return DecomposeClusterPolymorphicOperator(node);
			}
			return Enumerable.Empty<Node>();
		}

		/// <summary>
		/// Wires array node decomposition.
		/// </summary>
		/// <param name="node">The polymorphic node to decompose (can be equals or notEquals).</param>
		/// <param name="isAggregateEquality">Whether the node compares aggregates for equality.</param>
		/// <param name="isNegated">Boolean value. True of node is Not Equal/ False if node is Equal.</param>
		/// <returns>Returns list of newly created nodes.</returns>
		private static IEnumerable<Node> DecomposeArrayPolymorphicOperator(Node node, bool isAggregateEquality = false, bool isNegated = false)
		{
			if (!node.ConnectedOutputs.Any() && !(node is ToComplexFixedPointPrimitive))
			{
				return Enumerable.Empty<Node>();
			}
			var associator = new DecompositionAssociator();
			var newNodes = new List<Node>();
			var loop = ForLoop.Create(node.ParentDiagram);

			// The copy placed inside the loop keeps the original's type. It is marked because its
			// terminals receive element types, which may require a coercion.
			var copyInfo = loop.Diagram.CopyNode(node);
			var mappedNode = copyInfo.GetMappingFor(node);
			MarkAsMayNeedCoercion(mappedNode);
			mappedNode.ReparentNodeInto(loop.Diagram);

			if (!isAggregateEquality)
			{
				// Wire and create tunnels for each terminal
				node.Terminals.ForEach(t => SetupTerminal(loop, t, copyInfo, associator));
			}
			else
			{
				// only setup the input terminal for comparison operations
				node.InputTerminals.ForEach(t => SetupTerminal(loop, t, copyInfo, associator));

				// create tunnel for outputs
				var outputTerminalCopy = copyInfo.GetMappingFor(node.OutputTerminals.First());
				// In the aggregate case, the per-element booleans are collected into an array so
				// that they can be reduced with And (for Equal) or Or (for Not Equal).
				var outputTunnel = loop.CreateTunnel(outputTerminalCopy.Direction, TunnelMode.AutoIndexing, outputTerminalCopy.DataType.MakeArray(), outputTerminalCopy.DataType);
				WiringHelpers.WireTogether(outputTunnel.GetInnerTerminal(), outputTerminalCopy, node.SourceModelIds);

				// create and wire And/Or array elements node
				Node arrayElementsNode;
				// Equal is true only if every element matches and the sizes match. Not Equal is
				// true if any element differs or the sizes differ.
				if (!isNegated)
				{
					arrayElementsNode = AndArrayElementsPrimitive.Create(node.ParentDiagram);
				}
				else
				{
					arrayElementsNode = OrArrayElementsPrimitive.Create(node.ParentDiagram);
				}

				WiringHelpers.WireTogether(outputTunnel.GetOuterTerminal(), arrayElementsNode.InputTerminals.First(), node.SourceModelIds);

				newNodes.Add(arrayElementsNode);

				// create and wire array size primitive on first input terminal
				var arraySizePrimOnInput1 = ArraySizePrimitive.Create(node.ParentDiagram);
				associator.UpdateConnections(node.InputTerminals.First(), arraySizePrimOnInput1.InputTerminal);
				newNodes.Add(arraySizePrimOnInput1);

				// create and wire array size primitive on second input terminal
				var arraySizePrimOnInput2 = ArraySizePrimitive.Create(node.ParentDiagram);
				associator.UpdateConnections(node.InputTerminals.ElementAt(1), arraySizePrimOnInput2.InputTerminal);
				newNodes.Add(arraySizePrimOnInput2);

				// create equals node to compare array sizes
				Terminal comparisonOutputTerminal;
				if (isNegated)
				{
					// create Not Equal node
					var notEqualPrim = IsNotEqualPrimitive.Create(node.ParentDiagram);
					newNodes.Add(notEqualPrim);

					// if node is multidimensional set CompareAggregates to true
					if (node.InputTerminals.First().DataType.IsMultiDimensional())
					{
						notEqualPrim.CompareAggregates = true;
					}

					WiringHelpers.WireTogether(arraySizePrimOnInput1.OutputTerminal, notEqualPrim.XTerminal);
					WiringHelpers.WireTogether(arraySizePrimOnInput2.OutputTerminal, notEqualPrim.YTerminal);

					// create or node
					var orPrim = OrPrimitive.Create(node.ParentDiagram);
					newNodes.Add(orPrim);
					WiringHelpers.WireTogether(arrayElementsNode.OutputTerminals.First(), orPrim.XTerminal);
					WiringHelpers.WireTogether(notEqualPrim.OutputTerminal, orPrim.YTerminal);

					comparisonOutputTerminal = orPrim.OutputTerminal;
				}
				else
				{
					// create Equal node
					var equalsPrim = IsEqualPrimitive.Create(node.ParentDiagram);
					newNodes.Add(equalsPrim);

					// if node is multidimensional set CompareAggregates to true
					if (node.InputTerminals.First().DataType.IsMultiDimensional())
					{
						equalsPrim.CompareAggregates = true;
					}

					WiringHelpers.WireTogether(arraySizePrimOnInput1.OutputTerminal, equalsPrim.XTerminal);
					WiringHelpers.WireTogether(arraySizePrimOnInput2.OutputTerminal, equalsPrim.YTerminal);

					// create and
					var andPrim = AndPrimitive.Create(node.ParentDiagram);
					newNodes.Add(andPrim);
					WiringHelpers.WireTogether(arrayElementsNode.OutputTerminals.First(), andPrim.XTerminal);
					WiringHelpers.WireTogether(equalsPrim.OutputTerminal, andPrim.YTerminal);
					comparisonOutputTerminal = andPrim.OutputTerminal;
				}
				associator.UpdateConnections(node.OutputTerminals.First(), comparisonOutputTerminal);
			}
			newNodes.Add(loop);

			associator.UpdateNodes(node, newNodes);
			node.RemoveFromGraphWithUnwire();
			return newNodes;
		}

		/// <summary>
		/// Wires cluster node decomposition.
		/// </summary>
		/// <param name="node">The polymorphic node to decompose (can be equals or notEquals).</param>
		/// <param name="isClusterCompareAggregates">Whether the element results are aggregated into one comparison result.</param>
		/// <param name="isNegated">Boolean value. True of node is Not Equal/ False if node is Equal.</param>
		/// <remarks>Returns list of newly created nodes.</remarks>
		private static IEnumerable<Node> DecomposeClusterPolymorphicOperator(Node node, bool isClusterCompareAggregates = false, bool isNegated = false)
		{
			var newNodes = new List<Node>();

			var inputTerminals = node.InputTerminals.ToList();
			var associator = new DecompositionAssociator();
			var outputTerminals = node.OutputTerminals;
			var dataType = inputTerminals.First(t => t.DataType.IsCluster()).DataType;

			var diagram = node.ParentDiagram;
			// One copy of the operator is created per cluster field. The result array is indexed
			// by field position, so all input clusters are assumed to share that field order and
			// count.
			int elementCount = dataType.GetFields().Count();

			var elementalInputTerminals = new List<List<Terminal>>();

			// wire up input elements of cluster properties with the new nodes
			inputTerminals.ForEach((t, i) =>
			{
				// For an unconnected input, each field copy receives null, and the matching input
				// of that copy is left unwired.
				if (!t.IsConnected)
				{
					elementalInputTerminals.Add(Enumerable.Repeat<Terminal>(null, elementCount).ToList());
				}
				else if (t.DataType.IsCluster())
				{
					var propertyNode = PropertyNode.Create(diagram, t.DataType, false);
					newNodes.Add(propertyNode);

					// set the SourceModelId of the Cluster Property Nodes to be the same as the node being copied
					propertyNode.SetSourceModelIdsForNodeAndTerminals(t);

					elementalInputTerminals.Add(new List<Terminal>());
					foreach (var element in t.DataType.GetFields())
					{
						var wrapper = propertyNode.AddPropertyItem(
							NIFieldAccessPolicies.Read,
							element.GetDataType(),
							element.GetName());
						elementalInputTerminals.Last().Add(wrapper.Terminal);
					}
					associator.UpdateConnections(t, propertyNode.InstanceInTerminal);
				}
				else
				{
					// A non-cluster input, such as a scalar, is broadcast: its one source is wired
					// to the same input on every field copy.
					elementalInputTerminals.Add(Enumerable.Repeat<Terminal>(WiringHelpers.GetImmediateSourceTerminal(t), elementCount).ToList());
				}
			});

			// create new nodes with input elements being wired to cluster property nodes
			var polymorphicPrims = new List<NodeCopyInfo>();

			for (int i = 0; i < elementCount; i++)
			{
				var copy = node.ParentDiagram.CopyNode(node);
				// A coercion copy must be retyped per field, from the field type of the first
				// input to the matching field type of the output.
				if (copy.GetMappingFor(node) is CoercionNode coercion)
				{
					coercion.InputTerminal.DataType = node.InputTerminals.First().DataType.GetFields().ElementAt(i).GetDataType();
					coercion.OutputTerminal.DataType = outputTerminals.First().DataType.GetFields().ElementAt(i).GetDataType();
				}
				polymorphicPrims.Add(copy);
			}
			
			var copiedNodes = polymorphicPrims.Select(p => p.GetMappingFor(node)).ToList();
			foreach (var copiedNode in copiedNodes)
			{
				MarkAsMayNeedCoercion(copiedNode);
			}
			newNodes.AddRange(copiedNodes);

			elementalInputTerminals.ForEach((tl, i) =>
			{
				tl.ForEach((t, j) =>
				{
					if (t != null)
					{
						// Here i is the input position and j is the field index. Copy j receives
						// field j of every input at the same position i.
						WiringHelpers.WireTogether(polymorphicPrims[j].GetMappingFor(node).InputTerminals[i], t);
					}
				});
			});

			if (isClusterCompareAggregates)
			{
				// Aggregate equality folds the per-field booleans into one result. Otherwise, the
				// field results are reassembled into an output cluster.
				var compoundArithmeticNode = CompoundArithmeticNode.Create(node.ParentDiagram, polymorphicPrims.Count, isNegated ? CompoundArithmeticNodeMode.Or : CompoundArithmeticNodeMode.And);

				for (int i = 0; i < polymorphicPrims.Count; i++)
				{
					WiringHelpers.WireTogether(polymorphicPrims[i].GetMappingFor(node).OutputTerminals.First(), compoundArithmeticNode.InputTerminals[i]);
				}

				newNodes.Add(compoundArithmeticNode);
				associator.UpdateConnections(outputTerminals.First(), compoundArithmeticNode.OutputTerminal);
			}
			else
			{
				foreach (var outputTerminal in outputTerminals)
				{
					var cluster = outputTerminal.DataType;

					var createClusterNode = PropertyNode.Create(diagram, cluster);
					foreach (var element in cluster.GetFields())
					{
						createClusterNode.AddPropertyItem(NIFieldAccessPolicies.Write, element.GetDataType(), element.GetName());
					}

					// A default constant supplies the cluster instance whose fields the write
					// property node overwrites.
					var constantNode = Constant.Create(diagram,
						outputTerminal.DataType.CreateDefaultValue(),
						outputTerminal.DataType);
					WiringHelpers.WireTogether(createClusterNode.InstanceInTerminal, constantNode.OutputTerminal, SourceModelIdSource.SourceTerminal);
					newNodes.Add(constantNode);

					for (int i = 0; i < polymorphicPrims.Count; i++)
					{
						// Property item i is assumed to be field i, which holds because the items
						// were added in GetFields order.
						WiringHelpers.WireTogether(
							polymorphicPrims.ElementAt(i).GetMappingFor(outputTerminal),
							createClusterNode.PropertyItems.ElementAt(i).Terminal,
							SourceModelIdSource.SourceParentNode);
					}

					associator.UpdateConnections(outputTerminal, createClusterNode.OutputTerminals.First());
					newNodes.Add(createClusterNode);
				}
			}

			associator.UpdateNodes(node, newNodes);
			node.RemoveFromGraphWithUnwire();
			return newNodes;
		}

		/// <summary>
		/// Decomposes comparison nodes.
		/// </summary>
		/// <param name="node">The node to decompose.</param>
		/// <param name="terminalX">X-input terminal of the node to decompose.</param>
		/// <param name="terminalY">Y-input terminal of the node to decompose.</param>
		/// <param name="output">Output terminal.</param>
		/// <returns>List of new nodes.</returns>
		public static IEnumerable<Node> DecomposeComparisonOperator(
			Node node,
			Terminal terminalX,
			Terminal terminalY,
			Terminal output)
		{
			// Only aggregate comparison takes the special path. A cluster input takes precedence
			// over an array input, as in DecomposePolymorphicOperator.
			if (node is IHasCompareAggregatesProperty hasCompareAggregatesProperty && hasCompareAggregatesProperty.CompareAggregates)
			{
				// variants of comparison primitives
				if (node.InputTerminals.Any(t => t.DataType.IsCluster()))
				{
					return DecomposeClusterAggregatesComparison(node, terminalX, terminalY, output);
				}

				if (node.InputTerminals.Any(t => t.DataType.IsArray()))
				{
					return DecomposeArrayAggregatesComparison(node, terminalX, terminalY, output);
				}
				return Enumerable.Empty<Node>();
			}

			return DecomposePolymorphicOperator(node);
		}

		//<summary>
		//Decomposes array comparison nodes for EQ and NEQ.
		//</summary>
		//<param name="node">The node to decompose.</param>
		//<param name="x">X-input terminal of the node to decompose.</param>
		//<param name="y">Y-input terminal of the node to decompose.</param>
		//<param name="output">Output terminal.</param>
		//<returns>List of new nodes.</returns>
		private static IEnumerable<Node> DecomposeArrayAggregatesComparison(Node node, Terminal x, Terminal y, Terminal output)
		{
			// Multidimensional arrays need one loop per dimension. This single-loop path handles
			// only 1D arrays.
			if (x.DataType.IsMultiDimensional())
			{
				return DecomposeMultiDimensionalArrayAggregatesComparison(node, x, y, output);
			}
			var associator = new DecompositionAssociator();
			var newNodes = new List<Node>();
			var diagram = node.ParentDiagram;

			// insert the compare aggregates node
			var encompassCompareNode = InsertArrayComparisonAggregation(node, x, y, diagram, newNodes, associator);

			// create array-size nodes on the non-empty inputs
			var arraySizeX = ArraySizePrimitive.Create(node.ParentDiagram);
			associator.UpdateConnections(x, arraySizeX.InputTerminal);
			newNodes.Add(arraySizeX);
			var arraySizeY = ArraySizePrimitive.Create(node.ParentDiagram);
			associator.UpdateConnections(y, arraySizeY.InputTerminal);
			newNodes.Add(arraySizeY);

			// create node to perform op on the sizes
			var lengthOperatorCopy = diagram.CopyNode(node);
			newNodes.Add(lengthOperatorCopy.GetMappingFor(node));

			// wire up array sizes to new comparison node
			WiringHelpers.WireTogether(arraySizeX.OutputTerminal, lengthOperatorCopy.GetMappingFor(x));
			WiringHelpers.WireTogether(arraySizeY.OutputTerminal, lengthOperatorCopy.GetMappingFor(y));

			// check whether the array sizes differ
			var notEqualPrim = IsNotEqualPrimitive.Create(node.ParentDiagram);
			WiringHelpers.WireTogether(arraySizeX.OutputTerminal, notEqualPrim.XTerminal);
			WiringHelpers.WireTogether(arraySizeY.OutputTerminal, notEqualPrim.YTerminal);
			newNodes.Add(notEqualPrim);

			// and the size comparison with the size inequality
			var arrayLengthCheckCopy = AndPrimitive.Create(diagram);
			newNodes.Add(arrayLengthCheckCopy);
			// The copied operator receives array sizes instead of arrays, so its output is a size
			// comparison and not an element comparison.
			WiringHelpers.WireTogether(lengthOperatorCopy.GetMappingFor(output), arrayLengthCheckCopy.XTerminal);
			WiringHelpers.WireTogether(notEqualPrim.OutputTerminal, arrayLengthCheckCopy.YTerminal);

			var orArrayElementsPrim = OrArrayElementsPrimitive.Create(diagram);
			newNodes.Add(orArrayElementsPrim);

			var forLoopCopy = (ForLoop)newNodes.First(n => n is ForLoop);
			var booleanTunnel = forLoopCopy.CreateTunnel(Direction.Output, TunnelMode.AutoIndexing, SolvaNia.BooleanArray1D, SolvaNia.Boolean);
			// The element-wise Not Equal node that InsertArrayComparisonAggregation placed inside
			// the loop is found by type, so this relies on it being the only IsNotEqualPrimitive
			// in that loop diagram; its per-element results feed the Or Array Elements node
			// through a new auto-indexing output tunnel.
			WiringHelpers.WireTogether(((IsNotEqualPrimitive)forLoopCopy.Diagram.Nodes.First(n => n is IsNotEqualPrimitive)).OutputTerminal, booleanTunnel.GetInnerTerminal());
			WiringHelpers.WireTogether(booleanTunnel.GetOuterTerminal(), orArrayElementsPrim.InputTerminal);

			var selectPrim = SelectPrimitive.Create(node.ParentDiagram);
			newNodes.Add(selectPrim);

			// The select is driven by whether any element pair differs. If some pair differs, the
			// aggregated per-element result is used; otherwise every compared element matched, and
			// the result falls back to the size check.
			WiringHelpers.WireTogether(orArrayElementsPrim.OutputTerminal, selectPrim.SelectTerminal);
			// The size check is the operator applied to the two lengths, ANDed with "lengths
			// differ". When all compared elements match, only a length difference can decide the
			// answer. For example, [1,2] against [1,2,3] gives (2 op 3) AND true, while [1,2]
			// against [1,2] gives (2 op 2) AND false, which is false.
			WiringHelpers.WireTogether(arrayLengthCheckCopy.OutputTerminal, selectPrim.FalseValueTerminal);
			WiringHelpers.WireTogether(encompassCompareNode.OperatorAggregateTerminal, selectPrim.TrueValueTerminal);

			associator.UpdateConnections(output, selectPrim.OutputTerminal);

			associator.UpdateNodes(node, newNodes);
			node.RemoveFromGraphWithUnwire();

			return newNodes;
		}

		//<summary>
		//Decomposes array comparison nodes for EQ and NEQ for multidimensional arrays.
		//</summary>
		//<param name="node">The node to decompose.</param>
		//<param name="x">X-input terminal of the node to decompose.</param>
		//<param name="y">Y-input terminal of the node to decompose.</param>
		//<param name="output">Output terminal.</param>
		//<returns>List of new nodes.</returns>
		private static IEnumerable<Node> DecomposeMultiDimensionalArrayAggregatesComparison(Node node, Terminal x, Terminal y, Terminal output)
		{
			// The loops are pushed outermost first, and each new loop is created inside the
			// previous loop's diagram. Popping therefore returns the innermost loop first, so the
			// chain can be wired from the inside outward.
			var forLoopList = new Stack<ForLoop>();
			int rank = x.DataType.GetRank();
			var elementTypeX = x.DataType.GetElementTypeUsingEphemeral();
			var elementTypeY = y.DataType.GetElementTypeUsingEphemeral();
			var diagram = node.ParentDiagram;
			// One loop is created per dimension. A rank-3 array gets three nested loops, and after
			// this loop ends, diagram is the innermost loop's diagram.
			for (var i = 0; i < rank; i++)
			{
				var forLoop = ForLoop.Create(diagram);
				forLoopList.Push(forLoop);
				diagram = forLoop.Diagram;
			}

			// The innermost loop indexes scalar elements. Both the operator and Not Equal are
			// applied to each element pair there.
			var forLoopCopy = forLoopList.Pop();
			var tunnelXCopy = forLoopCopy.CreateTunnel(Direction.Input, TunnelMode.AutoIndexing, elementTypeX.MakeArray(), elementTypeX);
			var tunnelYCopy = forLoopCopy.CreateTunnel(Direction.Input, TunnelMode.AutoIndexing, elementTypeY.MakeArray(), elementTypeY);

			var notEqual = IsNotEqualPrimitive.Create(diagram);
			var forLoopDiagramNodeCopy = diagram.CopyNode(node);

			WiringHelpers.WireTogether(tunnelXCopy.GetInnerTerminal(), notEqual.XTerminal);
			WiringHelpers.WireTogether(tunnelXCopy.GetInnerTerminal(), forLoopDiagramNodeCopy.GetMappingFor(x));

			WiringHelpers.WireTogether(tunnelYCopy.GetInnerTerminal(), notEqual.YTerminal);
			WiringHelpers.WireTogether(tunnelYCopy.GetInnerTerminal(), forLoopDiagramNodeCopy.GetMappingFor(y));

			// These two boolean arrays accumulate, level by level, the operator results and the
			// inequality results that ComparisonAggregationNode consumes at the top.
			var sizeEqualsCheckTunnelCopy = forLoopCopy.CreateTunnel(Direction.Output, TunnelMode.AutoIndexing, SolvaNia.BooleanArray1D, SolvaNia.Boolean);
			var isNotEqualResult = forLoopCopy.CreateTunnel(Direction.Output, TunnelMode.AutoIndexing, SolvaNia.BooleanArray1D, SolvaNia.Boolean);

			WiringHelpers.WireTogether(sizeEqualsCheckTunnelCopy.GetInnerTerminal(), forLoopDiagramNodeCopy.GetMappingFor(output));
			WiringHelpers.WireTogether(isNotEqualResult.GetInnerTerminal(), notEqual.OutputTerminal);

			var xOuter = tunnelXCopy;
			var yOuter = tunnelYCopy;
			var dim = 1;
			while (forLoopList.Any())
			{
				forLoopCopy = forLoopList.Pop();
				// Each outer level indexes an array one dimension higher than the level inside it.
				// At dim 1 the loop takes 2D arrays and passes 1D rows inward.
				var sliceXTunnel = forLoopCopy.CreateTunnel(Direction.Input, TunnelMode.AutoIndexing, elementTypeX.MakeArray(dim + 1), elementTypeX.MakeArray(dim));
				var sliceYTunnel = forLoopCopy.CreateTunnel(Direction.Input, TunnelMode.AutoIndexing, elementTypeY.MakeArray(dim + 1), elementTypeY.MakeArray(dim));

				WiringHelpers.WireTogether(sliceXTunnel.GetInnerTerminal(), xOuter.GetOuterTerminal());
				WiringHelpers.WireTogether(sliceYTunnel.GetInnerTerminal(), yOuter.GetOuterTerminal());
				var sizeXCopy = ArraySizePrimitive.Create(forLoopCopy.Diagram);
				WiringHelpers.WireTogether(sizeXCopy.InputTerminal, sliceXTunnel.GetInnerTerminal());
				var arraySizeX = sizeXCopy.OutputTerminal;
				var sizeYCopy = ArraySizePrimitive.Create(forLoopCopy.Diagram);
				WiringHelpers.WireTogether(sizeYCopy.InputTerminal, sliceYTunnel.GetInnerTerminal());
				var arraySizeY = sizeYCopy.OutputTerminal;
				// Above the first level, Array Size returns an array of dimension sizes. Element 0
				// is picked so that the size comparison uses a single integer.
				if (dim > 1)
				{
					var arrayIndex1 = ArrayIndexNode.Create(forLoopCopy.Diagram, 1, 1);
					WiringHelpers.WireTogether(arrayIndex1.ArrayInTerminal, arraySizeX);
					arraySizeX = arrayIndex1.GetElementOutTerminal(0);
					var arrayIndex2 = ArrayIndexNode.Create(forLoopCopy.Diagram, 1, 1);
					WiringHelpers.WireTogether(arrayIndex2.ArrayInTerminal, arraySizeY);
					arraySizeY = arrayIndex2.GetElementOutTerminal(0);
				}

				notEqual = IsNotEqualPrimitive.Create(forLoopCopy.Diagram);
				forLoopDiagramNodeCopy = forLoopCopy.Diagram.CopyNode(node);

				WiringHelpers.WireTogether(arraySizeX, notEqual.XTerminal);
				WiringHelpers.WireTogether(arraySizeY, notEqual.YTerminal);

				WiringHelpers.WireTogether(arraySizeX, forLoopDiagramNodeCopy.GetMappingFor(x));
				WiringHelpers.WireTogether(arraySizeY, forLoopDiagramNodeCopy.GetMappingFor(y));

				// The results from the inner levels come first, followed by this level's size
				// comparison. The concatenating tunnel then flattens these across iterations into
				// a single 1D boolean array.
				var boolLoopCopy1 = BuildArrayNode.Create(forLoopCopy.Diagram, 2, true);
				WiringHelpers.WireTogether(sizeEqualsCheckTunnelCopy.GetOuterTerminal(), boolLoopCopy1.GetElementInTerminal(0));
				WiringHelpers.WireTogether(forLoopDiagramNodeCopy.GetMappingFor(output), boolLoopCopy1.GetElementInTerminal(1));

				// Replacing the tunnel variable makes the next outer level read the result of this
				// loop rather than the inner one.
				sizeEqualsCheckTunnelCopy = forLoopCopy.CreateTunnel(Direction.Output, TunnelMode.Concatenating, SolvaNia.BooleanArray1D, SolvaNia.BooleanArray1D);
				WiringHelpers.WireTogether(boolLoopCopy1.ArrayOutTerminal, sizeEqualsCheckTunnelCopy.GetInnerTerminal());

				var boolLoopCopy2 = BuildArrayNode.Create(forLoopCopy.Diagram, 2, true);
				WiringHelpers.WireTogether(isNotEqualResult.GetOuterTerminal(), boolLoopCopy2.GetElementInTerminal(0));
				WiringHelpers.WireTogether(notEqual.OutputTerminal, boolLoopCopy2.GetElementInTerminal(1));

				isNotEqualResult = forLoopCopy.CreateTunnel(Direction.Output, TunnelMode.Concatenating, SolvaNia.BooleanArray1D, SolvaNia.BooleanArray1D);
				WiringHelpers.WireTogether(boolLoopCopy2.ArrayOutTerminal, isNotEqualResult.GetInnerTerminal());

				xOuter = sliceXTunnel;
				yOuter = sliceYTunnel;
				++dim;
			}

			var outerDecompositionAssociator = DecompositionAssociator.Create();
			var newNodes = new List<Node>();
			// After the while loop, xOuter belongs to the outermost loop. Only that structure is
			// reported as new, since the inner loops are nested inside it.
			newNodes.Add(xOuter.ParentStructure);
			outerDecompositionAssociator.UpdateConnections(x, xOuter.GetOuterTerminal());
			outerDecompositionAssociator.UpdateConnections(y, yOuter.GetOuterTerminal());

			// create array-size nodes on the non-empty inputs
			var arraySizeXCopy = ArraySizePrimitive.Create(node.ParentDiagram);
			newNodes.Add(arraySizeXCopy);
			outerDecompositionAssociator.UpdateConnections(x, arraySizeXCopy.InputTerminal);
			var arrayIndexXCopy = ArrayIndexNode.Create(node.ParentDiagram, 1, 1);
			newNodes.Add(arrayIndexXCopy);
			WiringHelpers.WireTogether(arraySizeXCopy.OutputTerminal, arrayIndexXCopy.ArrayInTerminal);

			var arraySizeYCopy = ArraySizePrimitive.Create(node.ParentDiagram);
			newNodes.Add(arraySizeYCopy);
			outerDecompositionAssociator.UpdateConnections(y, arraySizeYCopy.InputTerminal);
			var arrayIndexYCopy = ArrayIndexNode.Create(node.ParentDiagram, 1, 1);
			newNodes.Add(arrayIndexYCopy);
			WiringHelpers.WireTogether(arraySizeYCopy.OutputTerminal, arrayIndexYCopy.ArrayInTerminal);

			// copy the node to compare the outermost sizes
			var encompassCompareNodeCopy = node.ParentDiagram.CopyNode(node);
			newNodes.Add(encompassCompareNodeCopy.GetMappingFor(node));

			notEqual = IsNotEqualPrimitive.Create(node.ParentDiagram);
			newNodes.Add(notEqual);
			WiringHelpers.WireTogether(encompassCompareNodeCopy.GetMappingFor(x), arrayIndexXCopy.GetElementOutTerminal(0));
			WiringHelpers.WireTogether(encompassCompareNodeCopy.GetMappingFor(y), arrayIndexYCopy.GetElementOutTerminal(0));
			WiringHelpers.WireTogether(notEqual.XTerminal, arrayIndexXCopy.GetElementOutTerminal(0));
			WiringHelpers.WireTogether(notEqual.YTerminal, arrayIndexYCopy.GetElementOutTerminal(0));
			var comparisonFinal = ComparisonAggregationNode.Create(node.ParentDiagram);
			newNodes.Add(comparisonFinal);

			var boolLoopCopyFinalSize = BuildArrayNode.Create(node.ParentDiagram, 2, true);
			newNodes.Add(boolLoopCopyFinalSize);
			WiringHelpers.WireTogether(sizeEqualsCheckTunnelCopy.GetOuterTerminal(), boolLoopCopyFinalSize.GetElementInTerminal(0));
			WiringHelpers.WireTogether(encompassCompareNodeCopy.GetMappingFor(output), boolLoopCopyFinalSize.GetElementInTerminal(1));
			WiringHelpers.WireTogether(boolLoopCopyFinalSize.ArrayOutTerminal, comparisonFinal.ElementByElementOperationTerminal);

			var boolLoopCopyFinalNotEqual = BuildArrayNode.Create(node.ParentDiagram, 2, true);
			newNodes.Add(boolLoopCopyFinalNotEqual);
			WiringHelpers.WireTogether(isNotEqualResult.GetOuterTerminal(), boolLoopCopyFinalNotEqual.GetElementInTerminal(0));
			WiringHelpers.WireTogether(notEqual.OutputTerminal, boolLoopCopyFinalNotEqual.GetElementInTerminal(1));
			WiringHelpers.WireTogether(boolLoopCopyFinalNotEqual.ArrayOutTerminal, comparisonFinal.ElementInequalityTerminal);
			outerDecompositionAssociator.UpdateConnections(output, comparisonFinal.OperatorAggregateTerminal);

			outerDecompositionAssociator.UpdateNodes(node, newNodes);
			node.RemoveFromGraphWithUnwire();
			return newNodes;
		}

		//<summary>
		//Decomposes cluster comparison nodes for EQ and NEQ.
		//</summary>
		//<param name="node">The node to decompose.</param>
		//<param name="x">X-input terminal of the node to decompose.</param>
		//<param name="y">Y-input terminal of the node to decompose.</param>
		//<param name="output">Output terminal.</param>
		//<returns>List of new nodes.</returns>
		private static IEnumerable<Node> DecomposeClusterAggregatesComparison(Node node, Terminal x, Terminal y, Terminal output)
		{
			var associator = new DecompositionAssociator();
			var newNodes = new List<Node>();
			var diagram = node.ParentDiagram;

			var existingCompareNode = InsertClusterComparisonAggregation(node, x, y, diagram, newNodes, associator);

			associator.UpdateConnections(output, existingCompareNode.OperatorAggregateTerminal);

			associator.UpdateNodes(node, newNodes);
			node.RemoveFromGraphWithUnwire();

			return newNodes;
		}

		//<summary>
		//Decomposes error cluster to boolean coercion.
		//</summary>
		//<param name="node">The node to decompose.</param>
		//<returns>List of new nodes.</returns>
		public static IEnumerable<Node> DecomposeErrorClusterToBooleanCoercion(Node node)
		{
			// the error cluster input
			var input = node.InputTerminals.First();
			var nodeList = new List<Node>();
			var associator = new DecompositionAssociator();

			// the diagram where to add new nodes
			var nodeDiagram = node.ParentDiagram;
			var propertyNode = PropertyNode.Create(nodeDiagram, input.DataType, false);
			nodeList.Add(propertyNode);

			// set the SourceModelId of the Property Node to be the same as the node being copied
			propertyNode.SetSourceModelIdsForNodeAndTerminals(input);

			// add status member to the property node
			var status = input.DataType.GetFields().First();
			propertyNode.AddPropertyItem(
				NIFieldAccessPolicies.Read,
				status.GetDataType(),
				status.GetName());

			// coerce cluster to the property node
			associator.UpdateConnections(input, propertyNode.InstanceInTerminal);

			// coerce the status member to the boolean output
			associator.UpdateConnections(node.OutputTerminals.First(), propertyNode.OutputTerminals.First(term => term.DataType.IsBoolean()));
			// As in the other decomposers, UpdateNodes runs before the original node is removed.
			associator.UpdateNodes(node, nodeList);
			node.RemoveFromGraphWithUnwire();
			return nodeList;
		}

		/// <summary>
		/// Create and Fill Property Node
		/// </summary>
		/// <param name="diagram">The parent diagram.</param>
		/// <param name="clusterDatatype">Cluster's Datatype.</param>
		/// <returns>Returns the property node to fill.</returns>
		private static PropertyNode CreateAndFillPropertyNodeForCluster(Diagram diagram, ValriTor clusterDatatype)
		{
			var propertyNode = PropertyNode.Create(diagram, clusterDatatype);
			foreach (var element in clusterDatatype.GetFields())
			{
				propertyNode.AddPropertyItem(NIFieldAccessPolicies.Read, element.GetDataType(), element.GetName());
			}

			return propertyNode;
		}

		/// <summary>
		/// Assists in wiring cluster to node.
		/// </summary>
		/// <param name="x">x terminal.</param>
		/// <param name="y">y terminal.</param>
		/// <param name="clusterPropertyNode1">cluster property node.</param>
		/// <param name="clusterPropertyNode2">cluster property node.</param>
		/// <param name="nodeList">nodes to wire the cluster elements to.</param>
		private static void WireClustersToNode(Terminal x, Terminal y, PropertyNode clusterPropertyNode1, PropertyNode clusterPropertyNode2, List<Node> nodeList)
		{
			//creating a new nodes and assuring that all the connections are between input terminals of the node and the propertynode
			for (var i = 0; i < clusterPropertyNode1.PropertyItems.Count; i++)
			{
				// wire the property node items to the not equal properly
				WiringHelpers.WireTogether(clusterPropertyNode1.PropertyItems.ElementAt(i).Terminal, nodeList.ElementAt(i).Terminals[x.Index]);
				WiringHelpers.WireTogether(clusterPropertyNode2.PropertyItems.ElementAt(i).Terminal, nodeList.ElementAt(i).Terminals[y.Index]);
			}
		}

		/// <summary>
		/// Wires cluster node comparison.
		/// </summary>
		/// <param name="x">The x terminal.</param>
		/// <param name="y">The y terminal.</param>
		/// <param name="comparisonList">list of nodes to be compared.</param>
		/// <param name="clusterPropertyNode1">Cluster property node 1.</param>
		/// <param name="clusterPropertyNode2">Cluster property node 2.</param>
		/// <param name="buildArrayNode">build array node.</param>
		private static void WireComparisonNode(Terminal x, Terminal y, List<Node> comparisonList, PropertyNode clusterPropertyNode1, PropertyNode clusterPropertyNode2, BuildArrayNode buildArrayNode)
		{
			WireClustersToNode(x, y, clusterPropertyNode1, clusterPropertyNode2, comparisonList);

			// create build array nodes and wire
			for (var i = 0; i < comparisonList.Count; i++)
			{
				WiringHelpers.WireTogether(comparisonList[i].OutputTerminals.First(), buildArrayNode.InputTerminals[i]);
			}
		}

		/// <summary>
		/// Creates primitives clusters.
		/// </summary>
		/// <param name="node">Node to decompose.</param>
		/// <param name="diagram">Diagram containing the node.</param>
		/// <param name="count">number of elements.</param>
		/// <param name="polymorphicPrims">polymorphic prims.</param>
		/// <param name="inequalityPrims">inequality prims.</param>
		/// <param name="newNodes">new nodes.</param>
		private static void ConstructPrimitivesList(Node node, Diagram diagram, int count, List<Node> polymorphicPrims, List<Node> inequalityPrims, List<Node> newNodes)
		{
			for (var i = 0; i < count; ++i)
			{
				var primitiveEqCompareInfo = diagram.CopyNode(node);
				var primitiveEqCompare = primitiveEqCompareInfo.GetMappingFor(node);
				(primitiveEqCompare as IHasCompareAggregatesProperty).CompareAggregates = true;
				polymorphicPrims.Add(primitiveEqCompare);

				var notEqual = IsNotEqualPrimitive.Create(diagram);
				notEqual.CompareAggregates = true;
				inequalityPrims.Add(notEqual);
			}
		}

		/// <summary>
		/// Wires together all of the node connections.
		/// </summary>
		/// <param name="node">Top level node of the decomposition.</param>
		/// <param name="x">Left terminal of node.</param>
		/// <param name="y">Right terminal of node.</param>
		/// <param name="diagram">Diagram containing the node.</param>
		/// <param name="newNodes">New nodes the helper will make.</param>
		/// <param name="associator">Wires nodes together.</param>
		/// <returns>The new encompassing node.</returns>
		private static ComparisonAggregationNode InsertClusterComparisonAggregation(Node node, Terminal x, Terminal y, Diagram diagram, List<Node> newNodes, DecompositionAssociator associator)
		{
			Log.Assert((uint)1637807833, node is IHasCompareAggregatesProperty, "this node should be an Compare Agregate Operation");
			var encompassCompareNode = ComparisonAggregationNode.Create(diagram);
			newNodes.Add(encompassCompareNode);

			var polymorphicPrims = new List<Node>();
			var inequalityPrims = new List<Node>();
			var xPropertyNode = CreateAndFillPropertyNodeForCluster(diagram, x.DataType);
			newNodes.Add(xPropertyNode);

			var yPropertyNode = CreateAndFillPropertyNodeForCluster(diagram, y.DataType);
			newNodes.Add(yPropertyNode);

			associator.UpdateConnections(x, xPropertyNode.InstanceInTerminal);
			associator.UpdateConnections(y, yPropertyNode.InstanceInTerminal);

			var elementCount = x.DataType.GetFields().Count();

			ConstructPrimitivesList(node, diagram, elementCount, polymorphicPrims, inequalityPrims, newNodes);

			newNodes.AddRange(polymorphicPrims);
			newNodes.AddRange(inequalityPrims);

			var booleanArrayForBuildArrayNode = BuildArrayNode.Create(diagram, elementCount, true);
			newNodes.Add(booleanArrayForBuildArrayNode);
			WireComparisonNode(x, y, polymorphicPrims, xPropertyNode, yPropertyNode, booleanArrayForBuildArrayNode);

			var booleanArrayForBuildArrayNode2 = BuildArrayNode.Create(diagram, elementCount, true);
			newNodes.Add(booleanArrayForBuildArrayNode2);
			WireComparisonNode(x, y, inequalityPrims, xPropertyNode, yPropertyNode, booleanArrayForBuildArrayNode2);
			WiringHelpers.WireTogether(booleanArrayForBuildArrayNode.ArrayOutTerminal, encompassCompareNode.ElementByElementOperationTerminal);
			WiringHelpers.WireTogether(booleanArrayForBuildArrayNode2.ArrayOutTerminal, encompassCompareNode.ElementInequalityTerminal);
			return encompassCompareNode;
		}

		/// <summary>
		/// Wires together all of the node connections.
		/// </summary>
		/// <param name="node">Top level node of the decomposition.</param>
		/// <param name="x">Left terminal of node.</param>
		/// <param name="y">Right terminal of node.</param>
		/// <param name="diagram">Diagram containing the node.</param>
		/// <param name="newNodes">New nodes the helper will make.</param>
		/// <param name="associator">Wires nodes together.</param>
		/// <returns>The new encompassing node.</returns>
		private static ComparisonAggregationNode InsertArrayComparisonAggregation(Node node, Terminal x, Terminal y, Diagram diagram, List<Node> newNodes, DecompositionAssociator associator)
		{
			Log.Assert((uint)3259592229, node is IHasCompareAggregatesProperty, "this node should be an Compare Agregate Operation");
			var encompassCompareNode = ComparisonAggregationNode.Create(diagram);
			newNodes.Add(encompassCompareNode);

			var forLoop = ForLoop.Create(node.ParentDiagram);
			newNodes.Add(forLoop);
			// Auto-indexing strips one dimension, so the inner type has rank one less. For
			// example, a 2D input arrives inside the loop as a 1D array, and a 1D input arrives as
			// a scalar element.
			var xTunnel = forLoop.CreateTunnel(Direction.Input, TunnelMode.AutoIndexing, x.DataType, x.DataType.GetElementTypeUsingEphemeral().MakeArray(x.DataType.GetRank() - 1));
			var yTunnel = forLoop.CreateTunnel(Direction.Input, TunnelMode.AutoIndexing, y.DataType, y.DataType.GetElementTypeUsingEphemeral().MakeArray(y.DataType.GetRank() - 1));
			var elementCheckTunnel = forLoop.CreateTunnel(Direction.Output, TunnelMode.AutoIndexing, SolvaNia.BooleanArray1D, SolvaNia.Boolean);
			var inequalityTunnel = forLoop.CreateTunnel(Direction.Output, TunnelMode.AutoIndexing, SolvaNia.BooleanArray1D, SolvaNia.Boolean);

			var isEqualCopy = forLoop.Diagram.CopyNode(node).GetMappingFor(node);
			(isEqualCopy as IHasCompareAggregatesProperty).CompareAggregates = true;

			var notEqualCopy = IsNotEqualPrimitive.Create(forLoop.Diagram);
			notEqualCopy.CompareAggregates = true;

			associator.UpdateConnections(x, xTunnel.GetOuterTerminal());
			associator.UpdateConnections(y, yTunnel.GetOuterTerminal());

			// The copy has the same terminal layout as the original, so the original's indices
			// address the matching terminals.
			WiringHelpers.WireTogether(isEqualCopy.Terminals[x.Index], xTunnel.GetInnerTerminal());
			WiringHelpers.WireTogether(isEqualCopy.Terminals[y.Index], yTunnel.GetInnerTerminal());
			WiringHelpers.WireTogether(isEqualCopy.OutputTerminals.First(), elementCheckTunnel.GetInnerTerminal());

			WiringHelpers.WireTogether(notEqualCopy.YTerminal, xTunnel.GetInnerTerminal());
			// X and Y are wired crosswise here. This does not change the result, because Not Equal
			// is symmetric.
			WiringHelpers.WireTogether(notEqualCopy.XTerminal, yTunnel.GetInnerTerminal());
			WiringHelpers.WireTogether(notEqualCopy.OutputTerminal, inequalityTunnel.GetInnerTerminal());

			WiringHelpers.WireTogether(elementCheckTunnel.GetOuterTerminal(), encompassCompareNode.ElementByElementOperationTerminal);
			WiringHelpers.WireTogether(inequalityTunnel.GetOuterTerminal(), encompassCompareNode.ElementInequalityTerminal);

			return encompassCompareNode;
		}

		/// <summary>
		/// Wires the first level of the decomposed loop.
		/// </summary>
		/// <param name="loop">The loop to place the node.</param>
		/// <param name="originalTerminal">The original terminal.</param>
		/// <param name="copy">NodeCopyInfo of the original node.</param>
		/// <param name="associator">Associates inputs and outputs.</param>
		private static void SetupTerminal(ForLoop loop, Terminal originalTerminal, NodeCopyInfo copy, DecompositionAssociator associator)
		{
			if (originalTerminal.IsConnected)
			{
				var copiedTerminal = copy.GetMappingFor(originalTerminal);
				var originalType = originalTerminal.DataType;

				// set datatype of elements within the loop
				copiedTerminal.DataType = originalType.IsArray() ? originalType.GetElementTypeUsingEphemeral() : originalType;

				// create and connect a tunnel node to node types for the element terminals.
				var tunnelCopy = originalType.IsArray()
					? loop.CreateTunnel(originalTerminal.Direction,
						TunnelMode.AutoIndexing,
						originalType,
						originalType.GetElementTypeUsingEphemeral().MakeArray(
							originalType.GetRank() - 1))
					: loop.CreateTunnel(originalTerminal.Direction,
						TunnelMode.LastValue,
						originalType,
						originalType);

				associator.UpdateConnections(originalTerminal, tunnelCopy.GetOuterTerminal());
				// GetInnerTerminal(0, 0) is used because tunnels created for either direction must
				// be wired to the copied terminal in the same way.
				WiringHelpers.WireTogether(tunnelCopy.GetInnerTerminal(0, 0), copiedTerminal);
			}
		}

		/// <summary>
		/// Decomposes Equal and Not Equal nodes.
		/// </summary>
		/// <param name="node">The node to decompose.</param>
		/// <param name="isNegated">Flag indicating operation is NEQ.</param>
		/// <returns>A collection of new nodes.</returns>
		public static IEnumerable<Node> DecomposeEqualityOperator(Node node, bool isNegated)
		{
			var compareable = node as IHasCompareAggregatesProperty;

			if (compareable.CompareAggregates)
			{
				// Clusters are checked before arrays, as in the non-aggregate path.
				if (node.InputTerminals.Any(t => t.DataType.IsCluster()))
				{
					return DecomposeClusterPolymorphicOperator(node, true, isNegated);
				}

				if (node.InputTerminals.Any(t => t.DataType.IsArray()))
				{
					return DecomposeArrayPolymorphicOperator(node, true, isNegated);
				}
				return Enumerable.Empty<Node>();
			}
			else
			{
				return DecomposePolymorphicOperator(node);
			}
		}

		/// <summary>
		/// Whether or not the node might need some coercion. Ex: If node is within save/restore color/shape
		/// </summary>
		/// <param name="node">The node to check.</param>
		/// <returns>True if the node was marked as possibly needing coercion.</returns>
		public static bool MayNeedCoercion(Node node) => GetToken(node).GetAttribute(node);

		/// <summary>
		/// The attribute name string is the lookup key for the shared sparse token, so renaming it
		/// would break MayNeedCoercion for nodes marked under the old name.
		/// </summary>
		private static readonly AttributeDescriptor _polymorphicNodeMayNeedCoercionName = new AttributeDescriptor("PolymorhicNodeMayNeedCoercionToken", false);

		private static void MarkAsMayNeedCoercion(Node node)
		{
			GetToken(node).SetAttribute(node, true);
		}

		/// <summary>
		/// The token is created on the first request for each DfirRoot. Unmarked nodes read the
		/// default value, false.
		/// </summary>
		private static SparseAttributeToken<bool> GetToken(Node node) => node.DfirRoot.GetOrCreateNamedSparseAttributeToken<bool>(_polymorphicNodeMayNeedCoercionName);
	}
}
