namespace NationalInstruments.Dfir
{
	/// <summary>
	/// Represents the 'To Rectangular Coordinates' (Polar to Rectangular) primitive.
	/// </summary>
	public sealed class PolarToRealAndImaginaryPrimitive : Primitive
	{
		#region Constructors and initialization

		/// <summary>
		/// Passes the shared static terminal table to the base class. The order of its entries
		/// fixes the index used by each terminal property below.
		/// </summary>
		private PolarToRealAndImaginaryPrimitive(Diagram diagram) : base(diagram, _terminalData)
		{
		}

		/// <summary>
		/// The copy constructor used by CopyNodeInto. The base class builds the copy from
		/// nodeToCopy and copyInfo, and this class adds no state of its own to carry over.
		/// </summary>
		private PolarToRealAndImaginaryPrimitive(Diagram newParentDiagram, PolarToRealAndImaginaryPrimitive nodeToCopy, NodeCopyInfo copyInfo)
			: base(newParentDiagram, nodeToCopy, copyInfo)
		{
		}

		/// <summary>
		/// Static factory method, used to create new instances of the PolarToRealAndImaginaryPrimitive class.
		/// </summary>
		/// <param name="diagram"> Parent diagram. </param>
		/// <returns>
		/// An instance of the PolarToRealAndImaginaryPrimitive class that has been added to the
		/// parent diagram.
		/// </returns>
		public static PolarToRealAndImaginaryPrimitive Create(Diagram diagram)
		{
			// The constructor is private, so this factory and CopyNodeInto are the only ways to
			// create the node.
			return new PolarToRealAndImaginaryPrimitive(diagram);
		}

		#endregion

		#region Node and Visitor Overrides

		/// <summary>
		/// Accepts the specified visitor to traverse this PolarToRealAndImaginaryPrimitive.
		/// </summary>
		/// <param name="visitor"> The visitor to accept. </param>
		public override void AcceptVisitor(INodeVisitor visitor)
		{
			// Dispatches to the visitor method for this exact type, so compiler passes can handle
			// the node without casting.
			visitor.VisitPolarToRealAndImaginaryPrimitive(this);
		}

		/// <summary>
		/// Copies this Node into the specified Diagram.  This internal API is meant to be called by Diagram's
		/// CopyInto and CopyHelper methods.  If copying into a LoopDiagram, pass in the <paramref name="copyInfo" /> provided.
		/// Otherwise use NodeCopyInfo.StandardNodeCopyInfo as the parameter.
		/// </summary>
		/// <param name="newParentNode"> What will be the parent node of the copy (typically a diagram). </param>
		/// <param name="copyInfo"> Specialized copy information (such as whether the new functional node should be orphaned). </param>
		/// <returns> A copy of this node. </returns>
		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The cast assumes the new parent is a Diagram. Any other Node type throws
			// InvalidCastException here.
			return new PolarToRealAndImaginaryPrimitive((Diagram)newParentNode, this, copyInfo);
		}

		#endregion

		#region Primitive Specific API

		/// <summary>
		/// Gets the imaginary terminal of this primitive.
		/// </summary>
		public Terminal ImaginaryTerminal { get { return Terminals[0]; } }

		/// <summary>
		/// Gets the real terminal of this primitive.
		/// </summary>
		public Terminal RealTerminal { get { return Terminals[1]; } }

		/// <summary>
		/// Gets the theta terminal of this primitive.
		/// </summary>
		public Terminal ThetaTerminal { get { return Terminals[2]; } }

		/// <summary>
		/// Gets the rho terminal of this primitive.
		/// </summary>
		public Terminal RhoTerminal { get { return Terminals[3]; } }

		/// <summary>
		/// Terminal data for the primitive.
		/// </summary>
		private static readonly System.Collections.Generic.List<NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo> _terminalData = new System.Collections.Generic.List<NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo>
			{
				new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
				{
					// Outputs come first in the table, as y then x, so ImaginaryTerminal is index
					// 0 and RealTerminal is index 1. The inputs follow, as theta at 2 and r at 3.
					// Reordering this table silently changes which terminal each property returns.
					Name = "y",
					Direction = NationalInstruments.Dfir.Direction.Output,
					Usage = NationalInstruments.Dfir.TerminalUsage.Output,
					DataType = NationalInstruments.DataTypes.SolvaNia.Double
				},

				new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
				{
					Name = "x",
					Direction = NationalInstruments.Dfir.Direction.Output,
					Usage = NationalInstruments.Dfir.TerminalUsage.Output,
					DataType = NationalInstruments.DataTypes.SolvaNia.Double
				},

				new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
				{
					Name = "theta",
					Direction = NationalInstruments.Dfir.Direction.Input,
					Usage = NationalInstruments.Dfir.TerminalUsage.Input,
					DataType = NationalInstruments.DataTypes.SolvaNia.Double
				},

				new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
				{
					Name = "r",
					Direction = NationalInstruments.Dfir.Direction.Input,
					Usage = NationalInstruments.Dfir.TerminalUsage.Input,
					DataType = NationalInstruments.DataTypes.SolvaNia.Double
				}
			};
		#endregion
	}
}
