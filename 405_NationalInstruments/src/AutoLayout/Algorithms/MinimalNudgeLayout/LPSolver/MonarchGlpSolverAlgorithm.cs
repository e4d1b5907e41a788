/*
 * Builds and solves a linear program that moves diagram nodes as little as possible while keeping
 * them grid aligned, apart and, where asked, on level straight edges, then writes the solved
 * coordinates back into node bounds. Each coordinate is a named column ('x' or 'y' plus a node
 * identifier, 'e' plus an edge identifier for an edge's vertical mismatch) held in a ProblemMatrix
 * along with inequality rows. The matrix is then copied into a native GLPK problem and solved by
 * simplex. Order matters: every column must be registered before any row names it, because rows
 * are turned into column indices through the matrix's name map. After solving, each column is read
 * back by name and the native problem is deleted.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;
using NationalInstruments.AutoLayout.MinimalNudgeLayout.LPSolver;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
namespace NationalInstruments.AutoLayout.Algorithms.MinimalNudgeLayout.LPSolver
{
	/// <summary>
	/// Layout algorithm whose SolveAsLP step is carried out by the GLPK simplex solver through
	/// native calls; the class is excluded from coverage measurement.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public class MonarchGlpSolverAlgorithm : ConstrainedLayoutAlgorithm
	{
		protected override void SolveAsLP(SimpleGraph graph, IEnumerable<SimpleGraph> stackedNestedGraphs, HashSet<string> horizontalStraightEdges, HashSet<string> verticalStraightEdges)
		{
			// An empty stack means a root graph with no enclosing structure, so there is no common
			// diagram graph and therefore no border node columns or rows.
			var isRootGraph = stackedNestedGraphs.IsEmpty();
			// For nested layouts the stacked graphs are modelled together in one problem, with
			// graph acting as the common diagram that supplies the border nodes.
			var graphs = isRootGraph ? new List<SimpleGraph> { graph } : stackedNestedGraphs;
			var baseGraph = !isRootGraph ? graph : null;
			var solverProblem = WriteLP( graphs, baseGraph, horizontalStraightEdges);
			SolveLPAndReflectBounds( graphs, solverProblem);
		}

		/// <summary>
		/// Fills a ProblemMatrix so that each column exists before a row refers to it. Border node
		/// columns come first. Then, per graph, come node columns, straight-edge columns and their
		/// rows. Border rows come last, once every column is known.
		/// </summary>
		private IntPtr WriteLP(IEnumerable<SimpleGraph> graphs, SimpleGraph commonDiagramGraph, HashSet<string> straightedges)
		{
			var matrix = new ProblemMatrix();
			var borderNodes = WriteBorderNodeObjective(commonDiagramGraph, matrix);

			foreach (var graph in graphs)
			{
				foreach (var node in graph.Nodes)
				{
					// Labels get no columns, so no row may reference them; the terminal and
					// overlap writers skip them the same way.
					if (Labels.Contains(node)) { continue; }
					var bounds = MinimalNudgeHelper.GetOriginalBounds(node, Layouter.AutoLayoutContext);
					// Nodes without valid original bounds get no columns; the constraint writers
					// apply the same test.
					if (bounds.IsInvalid) continue;
					var x = "x" + node.Identifier;
					var y = "y" + node.Identifier;
					// Coefficient 1 on each coordinate: with rows bounding positions from below,
					// minimizing the sum keeps each node as close to its lower limit as the other
					// rows allow.
					matrix.AddObjective(x, 1);
					matrix.AddObjective(y, 1);
				}

				// Narrows the requested straight edges to those belonging to this graph.
				var localStraightEdges = graph.Edges.Where(e => straightedges.Contains(e.Identifier)).ToHashSet();

				WriteStraightEdgeObjective(localStraightEdges, matrix);
				WriteTerminalNodeConstraints(graph, matrix);
				WriteEdgeConstraints(localStraightEdges, matrix);
			}

			// Without a common diagram graph the border node list is empty, so this fallback grid
			// size of 1 never reaches a row.
			var gridSize = commonDiagramGraph?.GridSize ?? 1;
			WriteBorderNodeConstraints(borderNodes, matrix, gridSize);

			var problem = WriteMatrixToSolver(matrix);

			return problem;
		}

		/// <summary>
		/// Copies the matrix into a new native GLPK problem and returns its handle; the handle must
		/// later be released with GlpDeleteProblem, as SolveLPAndReflectBounds does.
		/// </summary>
		private IntPtr WriteMatrixToSolver(ProblemMatrix matrix)
		{
			var problem = GlpSolverNativeMethods.GlpCreateProblem();
			GlpSolverNativeMethods.GlpSetProblemName(problem, "AutoLayoutLP");
			GlpSolverNativeMethods.GlpSetObtimizationDirection(problem, (int)GlpSolverNativeMethods.OptimizationDirection.Minimize);

			var numCols = matrix.Objectives.Count;
			var numRows = matrix.Constraints.Count();

			//Allocate variables in GLPK
			var result = GlpSolverNativeMethods.GlpAddColumns(problem, numCols);
			Log.Assert(4248446589u, result >= 0, $"GLPK error:{result}");
			// GLPK numbers columns from 1, matching the indices ProblemMatrix hands out from
			// _objectiveCount, so the Objectives order and ObjectiveMap agree.
			var column = 1;
			foreach (var obj in matrix.Objectives)
			{
				GlpSolverNativeMethods.GlpSetColumnName(problem, column, obj.Item1);
				GlpSolverNativeMethods.GlpSetObjectiveCoefficient(problem, column, obj.Item2);
				// Columns are free variables, since every limit on a position is expressed as a
				// row; GLPK ignores the 0.0 bounds for a free column.
				GlpSolverNativeMethods.GlpSetColumnBounds(problem, column, (int)GlpSolverNativeMethods.VariableType.GlpFree, 0.0D, 0.0D);
				column++;
			}

			var row = 1;
			// Sparse triplet arrays for the matrix load, which reads entries starting at index 1;
			// the leading entries only fill slot 0.
			var ia = new List<int>{0};
			var ja = new List<int>{0};
			var ar = new List<double>{0.0D};
			var entryCount = 0;
			result = GlpSolverNativeMethods.GlpAddRows(problem, numRows);
			Log.Assert(3856661957u, result >= 0, $"GLPK error:{result}");
			foreach (var constraintRow in matrix.Constraints)
			{
				var type = GetVariableType(constraintRow.LowerBound, constraintRow.UpperBound);
				// A NaN side is unbounded and already encoded in type, so the 0.0 put in its place
				// is not used by GLPK for that side.
				var lowerBound = PlatformSupport.IsNaN(constraintRow.LowerBound) ? 0.0 : constraintRow.LowerBound;
				var upperBound = PlatformSupport.IsNaN(constraintRow.UpperBound) ? 0.0 : constraintRow.UpperBound;

				GlpSolverNativeMethods.GlpSetRowBounds(problem, row, (int)type, lowerBound, upperBound);
				GlpSolverNativeMethods.GlpSetRowName(problem, row, "c" + row);

				foreach (var constraintColumn in constraintRow.ColumnValues)
				{
					ia.Add(row);
					// Throws KeyNotFoundException if a row names a column that was never added as
					// an objective.
					ja.Add(matrix.ObjectiveMap[constraintColumn.Item1]);
					ar.Add(constraintColumn.Item2);
					entryCount++;
				}
				row++;
			}

			// Loads every nonzero at once. For example, two rows with three and one terms give ia
			// = {0,1,1,1,2} and entryCount 4.
			GlpSolverNativeMethods.GlpLoadMatrix(problem, entryCount, ia.ToArray(), ja.ToArray(), ar.ToArray());
			return problem;
		}

		/// <summary>
		/// Runs simplex with default control parameters, then maps each column back onto node
		/// bounds by its prefix. 'x' columns set a left edge, 'y' columns set a top edge, and 'e'
		/// columns are read but not applied. The native problem is deleted at the end, so the
		/// handle is unusable afterward.
		/// </summary>
		private void SolveLPAndReflectBounds(IEnumerable<SimpleGraph> parents, IntPtr problem)
		{
			var parameters = new GlpSolverNativeMethods.GlpSimplexSolverControlParameters();
			// Fills the parameter structure with solver defaults; this must happen before
			// GlpSimplex reads it.
			GlpSolverNativeMethods.GlpInitSmcp(ref parameters);

			GlpSolverNativeMethods.GlpSimplex(problem, ref parameters);

			var count = GlpSolverNativeMethods.GlpGetNumberColumns(problem);
			for (var i = 1; i <= count; i++)
			{
				// Names come back exactly as set in WriteMatrixToSolver, so the prefix letter
				// identifies the coordinate.
				var name = Marshal.PtrToStringAnsi(GlpSolverNativeMethods.GlpGetColumnName(problem, i));
				Log.AssertIsNotNull(2101498599u, name, "Invalid name returned from GLPK");
				var value = GlpSolverNativeMethods.GlpGetColumnPrimalValue(problem, i);
				// The assertion checks that the solved value is a multiple of 5; the value is
				// applied whether or not this holds.
				Log.Assert(489160935u, value % 5 == 0, "Coordinate is not grid aligned!");

				// The prefix match ignores case, so an 'X' column is treated like an 'x' column.
				if (name.StartsWith("x", StringComparison.OrdinalIgnoreCase))
				{
					SetValueForNode(name, value, parents, true);
				}
				if (name.StartsWith("y", StringComparison.OrdinalIgnoreCase))
				{
					SetValueForNode(name, value, parents, false);
				}
			}

			// Frees the native problem; it is created per solve, so each call to
			// WriteMatrixToSolver is paired with exactly this deletion.
			GlpSolverNativeMethods.GlpDeleteProblem(problem);
		}

		/// <summary>
		/// For each non-label node with valid original bounds, adds lower limits x ≥
		/// CeilToGrid(Left) and y ≥ CeilToGrid(Top), so a node never ends up left of or above its
		/// grid-rounded start. Then each unordered pair of non-label nodes, visited once with j
		/// &gt; i, gets non-overlap rows.
		/// </summary>
		private void WriteTerminalNodeConstraints(SimpleGraph graph, ProblemMatrix matrix)
		{
			var numberOfNodes = graph.Nodes.Count();
			var gridSize = graph.GridSize;

			for (var i = 0; i < numberOfNodes; i++)
			{
				var node1 = graph.Nodes[i];

				if (!Labels.Contains(node1))
				{
					var node1OriginalBounds = MinimalNudgeHelper.GetOriginalBounds(node1, Layouter.AutoLayoutContext);
					if (!node1OriginalBounds.IsInvalid)
					{
						var gridAlignedLeftConstraint = new ConstraintRow(DiagramConstants.CeilToGrid(node1OriginalBounds.Left, gridSize), double.NaN, "x" + node1.Identifier, 1);
						matrix.AddConstraint(gridAlignedLeftConstraint);

						var gridAlignedTopongrid = new ConstraintRow(DiagramConstants.CeilToGrid(node1OriginalBounds.Top, gridSize), double.NaN, "y" + node1.Identifier, 1);
						matrix.AddConstraint(gridAlignedTopongrid);
					}

					// Pairs are visited even when node1 has invalid bounds;
					// WriteNonOverlapConstraint repeats the validity test and writes nothing for
					// them.
					for (var j = i + 1; j < numberOfNodes; j++)
					{
						var node2 = graph.Nodes[j];
						if (Labels.Contains(node2)) { continue; }
						WriteNonOverlapConstraint(node1, node2, matrix, gridSize);
					}
				}
			}
		}

		/// <summary>
		/// Writes border node rows in three passes: a lower limit on each node's one column,
		/// equality rows for Equal pairings, and separation rows for same-side pairs.
		/// </summary>
		private void WriteBorderNodeConstraints(List<INode> borderNodes, ProblemMatrix problem, int gridSize)
		{
			//=============================================
			//Grid aligned constraints
			//=============================================
			foreach (var node in borderNodes)
			{
				// Side border nodes own only a y column and the rest only an x column (see
				// WriteBorderNodeObjective), so each gets a lower limit on that one coordinate,
				// taken from its current Bounds rather than original bounds.
				if (IsBorderNodeOnSide(node as TerminalBorderNode))
				{
					//Generate the y-axis grid alignment constraint
					var gridAlignedTopConstraint = new ConstraintRow(DiagramConstants.CeilToGrid(node.Bounds.Top, gridSize), double.NaN, "y" + node.Identifier, 1);
					problem.AddConstraint(gridAlignedTopConstraint);
				}
				else
				{
					//Generate the x-axis grid alignment constraint
					var gridAlignedLeftConstraint = new ConstraintRow(DiagramConstants.CeilToGrid(node.Bounds.Left, gridSize), double.NaN, "x" + node.Identifier, 1);
					problem.AddConstraint(gridAlignedLeftConstraint);
				}
			}

			//=============================================
			//Equal constraints
			//=============================================
			foreach (var node in borderNodes)
			{
				var borderNode = node as TerminalBorderNode;
				if (borderNode != null)
				{
					foreach (var pairedNode in borderNode.PairingInfo)
					{
						if (pairedNode.Strictness == AffinityPairingStrictness.Equal)
						{
							var paired = pairedNode.GetTheOtherPairedNode(borderNode);
							// The two rows y_b − y_p ≤ 0 and y_p − y_b ≤ 0 together force both
							// nodes to the same top.
							var gridAlignedConstraint1 = new ConstraintRow(double.NaN, 0, "y" + borderNode.Identifier, 1);
							gridAlignedConstraint1.ColumnValues.Add(new Tuple<string, int>("y" + paired.Identifier, -1));
							problem.AddConstraint(gridAlignedConstraint1);
							var gridAlignedConstraint2 = new ConstraintRow(double.NaN, 0, "y" + paired.Identifier, 1);
							gridAlignedConstraint2.ColumnValues.Add(new Tuple<string, int>("y" + borderNode.Identifier, -1));
							problem.AddConstraint(gridAlignedConstraint2);
						}
					}
				}
			}

			//=============================================
			//Overlap constraints
			//=============================================
			for (var i = 0; i < borderNodes.GetLength(); i++)
			{
				for (var j = i + 1; j < borderNodes.GetLength(); j++)
				{
					var node1 = borderNodes[i] as TerminalBorderNode;
					var node2 = borderNodes[j] as TerminalBorderNode;
					Log.Assert(892088102u, (node1 != null) && (node2 != null), "Expected border nodes");
					if (node1.Affinity == node2.Affinity)
					{
						WriteBorderNodeNonOverlapConstraint(node1, node2, problem, gridSize);
					}
				}
			}
		}

		/// <summary>
		/// Registers one column per node of the common diagram graph and returns those nodes for
		/// WriteBorderNodeConstraints. With a null graph it returns an empty list and adds nothing.
		/// Each node is expected to be a TerminalBorderNode. A node on a side gets only a y column,
		/// so it can slide vertically; any other gets only an x column.
		/// </summary>
		private List<INode> WriteBorderNodeObjective(SimpleGraph commonDiagramGraph, ProblemMatrix matrix)
		{
			var borderNodes = new List<INode>();
			if (commonDiagramGraph != null)
			{
				borderNodes.AddRange(commonDiagramGraph.Nodes);

				foreach (var border in borderNodes)
				{
					var borderNode = border as TerminalBorderNode;
					Log.AssertIsNotNull(2635726892u, borderNode, "Incorrect common diagram for structure.");

					if (IsBorderNodeOnSide(borderNode))
					{
						matrix.AddObjective("y" + border.Identifier, 1);
					}
					else
					{
						matrix.AddObjective("x" + border.Identifier, 1);
					}
				}
			}
			return borderNodes;
		}

		/// <summary>
		/// Adds an 'e' column per straight edge weighted by StraightedgeObjectiveWeight.
		/// WriteEdgeConstraints bounds that column below by the edge's vertical mismatch, so the
		/// weight sets how strongly level edges are preferred over small node moves.
		/// </summary>
		private void WriteStraightEdgeObjective(HashSet<IEdge> straightEdges, ProblemMatrix matrix)
		{
			foreach (var straightEdge in straightEdges)
			{
				matrix.AddObjective("e" + straightEdge.Identifier, SolverOptions.StraightedgeObjectiveWeight);
			}
		}

		/// <summary>
		/// Adds a row only along an axis where the original bounds are strictly apart, passing the
		/// left or upper node first. Nodes apart on both axes get both rows. Nodes that overlap or
		/// touch on both axes get none. Example: Right 30 against Left 40 with vertical overlap
		/// yields one x row only.
		/// </summary>
		private void WriteNonOverlapConstraint(INode node1, INode node2, ProblemMatrix matrix, int gridSize)
		{
			var node1OriginalBounds = MinimalNudgeHelper.GetOriginalBounds(node1, Layouter.AutoLayoutContext);
			if (node1OriginalBounds.IsInvalid)
				return;

			var node2OriginalBounds = MinimalNudgeHelper.GetOriginalBounds(node2, Layouter.AutoLayoutContext);
			if (node2OriginalBounds.IsInvalid)
				return;

			if (node1OriginalBounds.Right < node2OriginalBounds.Left)
			{
				WriteXNonOverlapConstraint(node1, node1OriginalBounds, node2, node2OriginalBounds, matrix, gridSize);
			}
			else if (node2OriginalBounds.Right < node1OriginalBounds.Left)
			{
				WriteXNonOverlapConstraint(node2, node2OriginalBounds, node1, node1OriginalBounds, matrix, gridSize);
			}

			if (node1OriginalBounds.Bottom < node2OriginalBounds.Top)
			{
				WriteYNonOverlapConstraint(node1, node1OriginalBounds, node2, node2OriginalBounds, matrix, gridSize);
			}
			else if (node2OriginalBounds.Bottom < node1OriginalBounds.Top)
			{
				WriteYNonOverlapConstraint(node2, node2OriginalBounds, node1, node1OriginalBounds, matrix, gridSize);
			}
		}

		/// <summary>
		/// For two border nodes on the same side, separates them only along that side: horizontally
		/// for Top and Bottom, vertically for Left and Right. At most one row is written, ordered
		/// so the node earlier along the side comes first.
		/// </summary>
		private void WriteBorderNodeNonOverlapConstraint(TerminalBorderNode node1, TerminalBorderNode node2, ProblemMatrix matrix, int gridSize)
		{
			var node1OriginalBounds = MinimalNudgeHelper.GetOriginalBounds(node1, Layouter.AutoLayoutContext);
			if (node1OriginalBounds.IsInvalid)
				return;

			var node2OriginalBounds = MinimalNudgeHelper.GetOriginalBounds(node2, Layouter.AutoLayoutContext);
			if (node2OriginalBounds.IsInvalid)
				return;

			if (node1.Affinity == BorderAffinity.Bottom || node1.Affinity == BorderAffinity.Top)
			{
				if (node1OriginalBounds.Right < node2OriginalBounds.Left)
				{
					WriteXNonOverlapConstraint(node1, node1OriginalBounds, node2, node2OriginalBounds, matrix, gridSize);
					return;
				}
				else if (node2OriginalBounds.Right < node1OriginalBounds.Left)
				{
					WriteXNonOverlapConstraint(node2, node2OriginalBounds, node1, node1OriginalBounds, matrix, gridSize);
					return;
				}
			}
			else if (node1.Affinity == BorderAffinity.Right || node1.Affinity == BorderAffinity.Left)
			{
				if (node1OriginalBounds.Bottom < node2OriginalBounds.Top)
				{
					WriteYNonOverlapConstraint(node1, node1OriginalBounds, node2, node2OriginalBounds, matrix, gridSize);
					return;
				}
				else if (node2OriginalBounds.Bottom < node1OriginalBounds.Top)
				{
					WriteYNonOverlapConstraint(node2, node2OriginalBounds, node1, node1OriginalBounds, matrix, gridSize);
					return;
				}
			}
		}

		/// <summary>
		/// Writes x2 − x1 ≥ gap with node1 as the left node. For two border nodes the gap is
		/// node1's grid-rounded width plus 5. Otherwise it is node1's grid-rounded width plus the
		/// grid-rounded original gap, floored at MinXSeparation, so the original spacing is kept or
		/// widened. Example: a width rounding to 15 and a gap rounding to 20 (with MinXSeparation
		/// no larger) give x2 − x1 ≥ 35.
		/// </summary>
		private void WriteXNonOverlapConstraint(INode node1, SMRect node1OriginalBounds, INode node2, SMRect node2OriginalBounds, ProblemMatrix matrix, int gridSize)
		{
			if ((node1 is TerminalBorderNode) && (node2 is TerminalBorderNode))
			{
				var borderNodeMinimumWidth = (node1 as TerminalBorderNode).Bounds;
				var gridAlignedBorderNodewidthConstraint = new ConstraintRow(DiagramConstants.CeilToGrid(borderNodeMinimumWidth.Width, gridSize) + 5, double.NaN, "x" + node2.Identifier, 1);
				gridAlignedBorderNodewidthConstraint.ColumnValues.Add(new Tuple<string, int>("x" + node1.Identifier, -1));
				matrix.AddConstraint(gridAlignedBorderNodewidthConstraint);
			}
			else
			{
				var xSep = DiagramConstants.CeilToGrid(node2OriginalBounds.Left - node1OriginalBounds.Right, gridSize);
				xSep = Math.Max(xSep, (float)SolverOptions.MinXSeparation);
				// The width comes from the node's current Bounds, while the gap above uses
				// original bounds.
				var node1Bounds = node1.Bounds;
				var gridAlignedConstraint = new ConstraintRow(DiagramConstants.CeilToGrid(node1Bounds.Width, gridSize) + xSep, double.NaN, "x" + node2.Identifier, 1);
				gridAlignedConstraint.ColumnValues.Add(new Tuple<string, int>("x" + node1.Identifier, -1));
				matrix.AddConstraint(gridAlignedConstraint);
			}
		}

		/// <summary>
		/// Vertical counterpart of WriteXNonOverlapConstraint, with node1 as the upper node,
		/// heights in place of widths and MinYSeparation as the floor.
		/// </summary>
		private void WriteYNonOverlapConstraint(INode node1, SMRect node1OriginalBounds, INode node2, SMRect node2OriginalBounds, ProblemMatrix matrix, int gridSize)
		{
			if ((node1 is TerminalBorderNode) && (node2 is TerminalBorderNode))
			{
				var borderNodeMinimumWidth = (node1 as TerminalBorderNode).Bounds;
				var gridAlignedBorderNodewidthConstraint = new ConstraintRow(DiagramConstants.CeilToGrid(borderNodeMinimumWidth.Height, gridSize) + 5, double.NaN, "y" + node2.Identifier, 1);
				gridAlignedBorderNodewidthConstraint.ColumnValues.Add(new Tuple<string, int>("y" + node1.Identifier, -1));
				matrix.AddConstraint(gridAlignedBorderNodewidthConstraint);
			}
			else
			{
				var ySep = DiagramConstants.CeilToGrid(node2OriginalBounds.Top - node1OriginalBounds.Bottom, gridSize);
				ySep = Math.Max(ySep, (float)SolverOptions.MinYSeparation);
				var node1Bounds = node1.Bounds;
				var gridAlignedConstraint = new ConstraintRow(DiagramConstants.CeilToGrid(node1Bounds.Height, gridSize) + ySep, double.NaN, "y" + node2.Identifier, 1);
				gridAlignedConstraint.ColumnValues.Add(new Tuple<string, int>("y" + node1.Identifier, -1));
				matrix.AddConstraint(gridAlignedConstraint);
			}
		}

		/// <summary>
		/// For each straight edge, adds two rows that make its 'e' column at least the absolute
		/// vertical difference between the two terminal points: (y_s + sOff) − (y_d + dOff) ≤ e and
		/// the reverse. Example: y_s = y_d = 100, sOff 10 and dOff 4 give e ≥ 6, so minimizing e
		/// pulls the endpoints level.
		/// </summary>
		private void WriteEdgeConstraints(HashSet<IEdge> straightEdges, ProblemMatrix matrix)
		{
			foreach (var edge in straightEdges)
			{
				// Edges here are expected to be TerminalEdge, since terminalEdge is dereferenced
				// below for its terminals and points.
				var terminalEdge = edge as TerminalEdge;

				var source = edge.Source;
				var destination = edge.Destination;

				//We only need to check vertical border nodes, as horizontal ones are always supposed to be aligned
				if (source is TerminalBorderNode)
				{
					var sourceBorderNode = source as TerminalBorderNode;
					if (sourceBorderNode.Affinity == BorderAffinity.Bottom || sourceBorderNode.Affinity == BorderAffinity.Top)
					{
						continue;
					}
				}
				if (destination is TerminalBorderNode)
				{
					var destinationBorderNode = destination as TerminalBorderNode;
					if (destinationBorderNode.Affinity == BorderAffinity.Bottom || destinationBorderNode.Affinity == BorderAffinity.Top)
					{
						continue;
					}
				}

				var sourceTerminal = terminalEdge.SourceTerminal;
				var destinationTerminal = terminalEdge.DestinationTerminal;

				//If the nodes are borders and they have alignment constraints, then we need to account for
				//the edge point that is on the border of the edge structure
				var sourceOffset = sourceTerminal.Offset.Y;
				var destinationOffset = destinationTerminal.Offset.Y;

				// The structure's container column replaces the border node's, so the offset is
				// re-measured from the edge point rather than the terminal.
				if (source is TerminalBorderNode && IsEdgeStructureOutputEdge(terminalEdge))
				{
					source = ((TerminalBorderNode)source).ParentContainerNode;
					sourceOffset = (terminalEdge.SourcePoint.Y - (source as ContainerNode).Inset.Top);
				}

				if (destination is TerminalBorderNode && IsEdgeStructureInputEdge(terminalEdge))
				{
					destination = ((TerminalBorderNode)destination).ParentContainerNode;
					destinationOffset = (terminalEdge.DestinationPoint.Y - (destination as ContainerNode).Inset.Top);
				}

				// The default constructor's 0 bounds would make a double-bounded row, so
				// LowerBound is set to NaN to leave only the upper limit.
				var edgeConstraint1 = new ConstraintRow();
				edgeConstraint1.LowerBound = double.NaN;
				edgeConstraint1.UpperBound = destinationOffset - sourceOffset;
				edgeConstraint1.ColumnValues.Add(new Tuple<string, int>("y" + source.Identifier, 1));
				edgeConstraint1.ColumnValues.Add(new Tuple<string, int>("y" + destination.Identifier, -1));
				edgeConstraint1.ColumnValues.Add(new Tuple<string, int>("e" + edge.Identifier, -1));

				var edgeConstraint2 = new ConstraintRow();
				edgeConstraint2.LowerBound = double.NaN;
				edgeConstraint2.UpperBound = sourceOffset - destinationOffset;
				edgeConstraint2.ColumnValues.Add(new Tuple<string, int>("y" + destination.Identifier, 1));
				edgeConstraint2.ColumnValues.Add(new Tuple<string, int>("y" + source.Identifier, -1));
				edgeConstraint2.ColumnValues.Add(new Tuple<string, int>("e" + edge.Identifier, -1));

				matrix.AddConstraint(edgeConstraint1);
				matrix.AddConstraint(edgeConstraint2);
			}
		}

		/// <summary>
		/// Maps NaN sides to GLPK bound types. Only an upper value gives GlpUpperBound (row ≤ ub),
		/// only a lower value gives GlpLowerBound (row ≥ lb), both give GlpDoubleBound, and neither
		/// gives GlpFree. A row left with the default constructor's bounds of 0 and 0 becomes an
		/// equality to 0.
		/// </summary>
		private GlpSolverNativeMethods.VariableType GetVariableType(double lowerBound, double upperBound)
		{
			if (PlatformSupport.IsNaN(lowerBound) && !PlatformSupport.IsNaN(upperBound))
			{
				return GlpSolverNativeMethods.VariableType.GlpUpperBound;
			}
			else if(!PlatformSupport.IsNaN(lowerBound) && PlatformSupport.IsNaN(upperBound))
			{
				return GlpSolverNativeMethods.VariableType.GlpLowerBound;
			}
			else if (!PlatformSupport.IsNaN(lowerBound) && !PlatformSupport.IsNaN(upperBound))
			{
				return GlpSolverNativeMethods.VariableType.GlpDoubleBound;
			}

			return GlpSolverNativeMethods.VariableType.GlpFree;
		}

		/// <summary>
		/// Writes one solved coordinate into a node of a single graph, keeping the other coordinate
		/// and the size from the current Bounds. The identifier is the column name with its prefix
		/// letter trimmed. For a container node the inset is subtracted: a solved y of 100 with
		/// Inset.Top 20 sets Top to 80. For a node found only in the parent's common diagram graph,
		/// the parent's Inset.Top is added to a solved y instead.
		/// </summary>
		private static void SetValueForNode(string name, double value, SimpleGraph graph, bool setX)
		{
			var c = setX ? 'x' : 'y';
			var identifier = name.TrimStart(c);
			var node = graph.GetNode(identifier);

			var x = 0.0d;
			var y = 0.0d;

			//If this is a nested graph look to see if it is a borderNode that has a common node
			if (node == null && graph is SimpleNestedGraph)
			{
				var nestedGraph = (SimpleNestedGraph)graph;
				node = nestedGraph.ParentNode.CommonDiagramGraph.GetNode(identifier);
				x = setX ? value : node.Bounds.Left;
				y = setX ? node.Bounds.Top : value + nestedGraph.ParentNode.Inset.Top;
			}
			else if (node is ContainerNode)
			{
				var cn = node as ContainerNode;
				x = setX ? value - cn.Inset.Left : node.Bounds.Left;
				y = setX ? node.Bounds.Top : value - cn.Inset.Top;
			}
			else
			{
				x = setX ? value : node.Bounds.Left;
				y = setX ? node.Bounds.Top : value;
			}

			Log.AssertIsNotNull(936035776u, node, "Invalid Layout Node");

			if (node != null)
			{
				node.Bounds = new SMRect(x, y, node.Bounds.Width, node.Bounds.Height);
			}
		}

		/// <summary>
		/// Same write-back across several graphs: the first graph in parents that contains the
		/// identifier wins. Only when none does, and the first graph is a SimpleNestedGraph, is its
		/// parent node's common diagram graph searched, and there a solved y is shifted by the
		/// parent's Inset.Top.
		/// </summary>
		private static void SetValueForNode(string name, double value, IEnumerable<SimpleGraph> parents, bool setX)
		{
			var c = setX ? 'x' : 'y';
			var identifier = name.TrimStart(c);
			INode node = null;
			foreach (var parent in parents)
			{
				node = parent.GetNode(identifier);
				if (node != null)
				{
					break;
				}
			}

			var x = 0.0d;
			var y = 0.0d;

			//If this is a nested graph look to see if it is a borderNode that has a common node
			if (node == null)
			{
				var nested = parents.First() as SimpleNestedGraph;
				if (nested != null)
				{
					var nestedGraph = nested.ParentNode;
					node = nestedGraph.CommonDiagramGraph.GetNode(identifier);
					x = setX ? value : node.Bounds.Left;
					y = setX ? node.Bounds.Top : value + nestedGraph.Inset.Top;
				}
			}
			else if (node is ContainerNode)
			{
				var cn = node as ContainerNode;
				x = setX ? value - cn.Inset.Left : node.Bounds.Left;
				y = setX ? node.Bounds.Top : value - cn.Inset.Top;
			}
			else
			{
				x = setX ? value : node.Bounds.Left;
				y = setX ? node.Bounds.Top : value;
			}

			Log.AssertIsNotNull(2050653315u, node, "Invalid Layout Node");

			if (node != null)
			{
				node.Bounds = new SMRect(x, y, node.Bounds.Width, node.Bounds.Height);
			}
		}

		/// <summary>
		/// Decides whether a border node sits on a left or right side. It returns true when X is 0,
		/// when X equals the parent's right edge, or when Affinity is Left; otherwise it returns
		/// true only for Affinity Right. Example: X 50, parent Right 200 and Affinity Top give
		/// false, so the node gets an x column.
		/// </summary>
		private bool IsBorderNodeOnSide(TerminalBorderNode borderNode)
		{
			var parent = borderNode.ParentContainerNode;

			if (borderNode.Bounds.X != 0f)
			{
				if (borderNode.Bounds.X != parent.Bounds.Right && borderNode.Affinity != BorderAffinity.Left)
				{
					return borderNode.Affinity == BorderAffinity.Right;
				}
			}

			return true;
		}

		/// <summary>
		/// Collects columns and rows before they are sent to GLPK. Objectives keeps columns in
		/// insertion order, and ObjectiveMap gives each name its 1-based index, matching the column
		/// numbers used in WriteMatrixToSolver.
		/// </summary>
		private class ProblemMatrix
		{
			internal List<Tuple<string, double>> Objectives { get; private set; }
			internal Dictionary<string, int> ObjectiveMap { get; private set; }
			internal List<ConstraintRow> Constraints { get; private set; }

			/// <summary>
			/// Starts at 1 because GLPK column indices are 1-based.
			/// </summary>
			int _objectiveCount = 1;

			internal ProblemMatrix()
			{
				Objectives = new List<Tuple<string, double>>();
				ObjectiveMap = new Dictionary<string, int>();
				Constraints = new List<ConstraintRow>();
			}

			internal void AddConstraint(ConstraintRow row)
			{
				Constraints.Add(row);
			}

			internal void AddObjective(string name, double coefficient)
			{
				Objectives.Add(new Tuple<string, double>(name, coefficient));
				// Dictionary.Add throws ArgumentException on a repeated name, so each column name
				// may be registered only once across all graphs in a problem.
				ObjectiveMap.Add(name, _objectiveCount++);
			}
		}

		/// <summary>
		/// One constraint row: the sum of coefficient times column over ColumnValues, bounded by
		/// LowerBound and UpperBound, where NaN means no bound on that side. Coefficients are
		/// integers, while the bounds may be fractional.
		/// </summary>
		[DebuggerDisplay("{LowerBound},{UpperBound},{ColumnValues}")]
		private class ConstraintRow
		{
			internal double UpperBound { get; set; }
			internal double LowerBound { get; set; }
			internal List<Tuple<string, int>> ColumnValues { get; private set; }

			internal ConstraintRow()
			{
				UpperBound = 0.0d;
				LowerBound = 0.0d;
				ColumnValues = new List<Tuple<string, int>>();
			}

			/// <summary>
			/// Convenience form for a row that starts with one column term; further terms are
			/// appended to ColumnValues afterward.
			/// </summary>
			internal ConstraintRow(double lowerBound, double upperBound, string name, int coefficient) : this()
			{
				UpperBound = upperBound;
				LowerBound = lowerBound;
				ColumnValues.Add(new Tuple<string, int>(name, coefficient));
			}
		}
	}
}
