/*
 * Defines a plugin node that takes a two-dimensional numeric array and four Int32 bounds (row 1,
 * row N, column 1, column N) and outputs a submatrix of it. During semantic analysis it is
 * replaced by a legacy "ArraySubset" node that has the same terminals in the same order and is
 * tagged with an "mtrx" attribute. Type propagation fixes the bounds to Int32 and makes the matrix
 * a 2D numeric array, falling back to DoubleArray2D. The output then takes the matrix type. The
 * terminal order built in TerminalInfo sets the indices used by the terminal accessors and by the
 * index-for-index mapping in DecomposeAsync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir.Plugin;
using System.Xml.Linq;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.Compiler;
using System.Threading.Tasks;

namespace NationalInstruments.VI.Dfir
{
	/// <summary>
	/// Gets a submatrix of a two-dimensional numeric array.
	/// </summary>
	public class GetSubMatrixPrimitive : PluginNode
	{
		/// <summary>
		/// The list order fixes the terminal indices: 0 matrix, 1 submatrix, 2 row 1, 3 row N, 4
		/// column 1, 5 column N. Reordering entries breaks the accessor properties and the terminal
		/// mapping during decomposition.
		/// </summary>
		private static PluginNodeTerminalInfo TerminalInfo()
		{
			return new PluginNodeTerminalInfo(new List<CommonPluginNodeTerminalInfo>()
			{
				new CommonPluginNodeTerminalInfo()
				{
					DataType = PFTypes.DoubleArray2D,
					Direction = Direction.Input,
					Name = "matrix"
				},
				new CommonPluginNodeTerminalInfo
				{
					DataType = PFTypes.DoubleArray2D,
					Direction = Direction.Output,
					Name = "submatrix"
				},
				new CommonPluginNodeTerminalInfo
				{
					DataType = PFTypes.Int32,
					Direction = Direction.Input,
					Name = "row 1"
				},
				new CommonPluginNodeTerminalInfo
				{
					DataType = PFTypes.Int32,
					Direction = Direction.Input,
					Name = "row N"
				},
				new CommonPluginNodeTerminalInfo
				{
					DataType = PFTypes.Int32,
					Direction = Direction.Input,
					Name = "column 1"
				},
				new CommonPluginNodeTerminalInfo
				{
					DataType = PFTypes.Int32,
					Direction = Direction.Input,
					Name = "column N"
				}
			});
		}

		#region Construction, Initialization
		private GetSubMatrixPrimitive(Diagram parentDiagram)
			: base(parentDiagram, TerminalInfo())
		{
		}

		/// <summary>
		/// Copy constructor reached only through CopyNodeInto, which casts the new parent to
		/// Diagram.
		/// </summary>
		private GetSubMatrixPrimitive(Diagram newParentDiagram, GetSubMatrixPrimitive nodeToCopy, NodeCopyInfo copyInfo)
			: base(newParentDiagram, nodeToCopy, copyInfo)
		{
		}

		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new GetSubMatrixPrimitive((Diagram)newParentNode, this, copyInfo);
		}

		public Terminal MatrixTerminal
		{
			get { return Terminals[0]; }
		}
		public Terminal SubMatrixTerminal
		{
			get { return Terminals[1]; }
		}
		public Terminal Row1Terminal
		{
			get { return Terminals[2]; }
		}
		public Terminal RowNTerminal
		{
			get { return Terminals[3]; }
		}
		public Terminal Column1Terminal
		{
			get { return Terminals[4]; }
		}
		public Terminal ColumnNTerminal
		{
			get { return Terminals[5]; }
		}

		/// <summary>
		/// The name comes from the terminal itself, so index must be below Terminals.Count.
		/// </summary>
		protected override string GetTerminalNameByIndex(int index)
		{
			return Terminals[index].Name;
		}

		#endregion

		public static GetSubMatrixPrimitive Create(Diagram parentDiagram)
		{
			return new GetSubMatrixPrimitive(parentDiagram);
		}

		#region PluginNode overrides
		/// <summary>
		/// Decomposition always happens during semantic analysis, whatever the target.
		/// </summary>
		public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
		{
			return DecomposeStrategy.DuringSemanticAnalysis;
		}

		public override async Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
		{
			// The legacy node is created with Terminals.Count terminals, so terminal i on this
			// node maps to terminal i on the replacement.
			var ndePrim = LegacyNode.Create(diagram, "ArraySubset", "subAry", RuntimeBehaviorFlagsHelper.IsFunctional(RuntimeBehavior), false, Terminals.Count);
			for (int index = 0; index < Terminals.Count; index++)
			{
				Terminal newTerminal = ndePrim.Terminals[index];
				// Type and direction are copied after propagation, so the replacement carries the
				// resolved types, such as a 2D Int32 matrix, rather than its own defaults.
				newTerminal.DataType = Terminals[index].DataType;
				newTerminal.Direction = Terminals[index].Direction;
				terminalAssociator.AssociateTerminalByIndex(index, newTerminal);
			}

			((ICollection<KeyValuePair<string, object>>)ndePrim.Attributes).Add(new KeyValuePair<string, object>("mtrx", true));
		}

		public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The inputs are 2D lists of scalar values. The first two terminals will both have the same (scalar) type,
			// and the other four terminals are integers.
			MatrixTerminal.PullInputType();
			// The connection check runs after the type is pulled, so an unwired matrix is reported
			// and then falls into the default below.
			MatrixTerminal.TestRequiredTerminalConnected();

			// If the matrix type is not a two dimensional numeric array, we provide a default.
			if (!MatrixTerminal.DataType.IsArray() ||
				MatrixTerminal.DataType.GetRank() != 2 ||
				!MatrixTerminal.DataType.GetElementType().IsNumeric())
			{
				// A 1D double array, a 3D array or a 2D string array is replaced by DoubleArray2D,
				// while a 2D Int32 array is kept.
				MatrixTerminal.DataType = PFTypes.DoubleArray2D;
			}

			Row1Terminal.DataType = PFTypes.Int32;
			RowNTerminal.DataType = PFTypes.Int32;
			Column1Terminal.DataType = PFTypes.Int32;
			ColumnNTerminal.DataType = PFTypes.Int32;

			// The output mirrors the matrix, so a 2D Int32 input gives a 2D Int32 submatrix.
			SubMatrixTerminal.DataType = MatrixTerminal.DataType;

			return Core.AsyncHelpers.CompletedTask;
		}
		#endregion
	}
}
