using System;
using System.Collections.Generic;

using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using System.Threading.Tasks;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
	/// <summary>
	/// Node whose reference output takes its queue element type from whatever is wired to the
	/// element data type input, so the output type is only fixed during type propagation.
	/// </summary>
	[ShareableData(typeof(IPrimitiveNodesXmlProvider))]
	public sealed class ObtainQueuePrimitive : PluginPrimitiveNode
	{
		/// <summary>
		/// New nodes always get the shared static terminal table, so terminal order matches the
		/// index-based properties below.
		/// </summary>
		private ObtainQueuePrimitive(Diagram diagram)
			: base(diagram, _terminalData)
		{
		}

		/// <summary>
		/// Copy constructor used by CopyNodeInto; the terminals come from the node being copied,
		/// not from the static table.
		/// </summary>
		private ObtainQueuePrimitive(Diagram newParentDiagram, ObtainQueuePrimitive nodeToCopy, NodeCopyInfo copyInfo)
			: base(newParentDiagram, nodeToCopy, copyInfo)
		{
		}

		/// <summary>
		/// Create instance of node for AST
		/// </summary>
		/// <param name="diagram">parent diagram</param>
		/// <returns>new ObtainQueuePrimitive node</returns>
		static public ObtainQueuePrimitive Create(Diagram diagram)
		{
			return new ObtainQueuePrimitive(diagram);
		}

		/// <inheritdoc />
		public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.End | RuntimeBehaviorFlags.Converge;

		#region terminal properties

		/// <summary>
		/// Get the name input terminal
		/// <summary />
		public Terminal NameTerminal => Terminals[0];

		/// <summary>
		/// Get the type input terminal
		/// <summary />
		public Terminal TypeTerminal => Terminals[1];

		/// <summary>
		/// Get the create if not found input terminal
		/// <summary />
		public Terminal CreateIfNotFoundTerminal => Terminals[2];

		/// <summary>
		/// Get the error in input terminal
		/// <summary />
		public Terminal ErrorInTerminal => Terminals[3];

		/// <summary>
		/// Get the maximum number of elements input terminal
		/// <summary />
		public Terminal MaxNumberOfElementsTerminal => Terminals[4];

		/// <summary>
		/// Get the reference out output terminal
		/// <summary />
		public Terminal ReferenceOutTerminal => Terminals[5];
	
		/// <summary>
		/// Get the created new output terminal
		/// <summary />
		public Terminal CreatedNewTerminal => Terminals[6];
	
		/// <summary>
		/// Get the error out output terminal
		/// <summary />
		public Terminal ErrorOutTerminal => Terminals[7];

		#endregion

		#region CopyNodeInto

		/// <inheritdoc />
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The cast assumes the new parent is always a Diagram; any other node type throws
			// InvalidCastException.
			return new ObtainQueuePrimitive((Diagram)newParentNode, this, copyInfo);
		}
		#endregion

		#region typepropagation

		/// <inheritdoc />
		public async override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The base pass runs first so the terminals are typed before the element type is
			// pulled from the type input.
			await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

			// The element type comes from the constant wired to the type input, which the terminal
			// table marks as ConstantRequired.
			SemanticAnalysisTools.PullInputType(TypeTerminal);
			// Fixed-size arrays become variable arrays, so a queue of sized arrays is typed the
			// same as a queue of ordinary arrays.
			ReferenceOutTerminal.DataType = PFTypes.MakeQueue(TypeTerminal.DataType.ReplaceSizedArrayWithVariableArray());
		}
		#endregion

		/// <summary>
		/// Terminal order here must match the Terminals[0..7] indices used by the properties above.
		/// The queue output starts as a queue of strings until propagation replaces its type.
		/// </summary>
		private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new CommonPluginNodeTerminalInfo[]
		{
			new CommonPluginNodeTerminalInfo()
			{
				// The bracketed text in each name shows the default used when the input is left
				// unwired.
				Name = "name (unnamed)",
				Direction = Direction.Input,
				Usage = TerminalUsage.Optional,
				DataType = SolvaNia.String
			},
			new CommonPluginNodeTerminalInfo()
			{
				Name = "element data type",
				Direction = Direction.Input,
				Usage = TerminalUsage.ConstantRequired,
				DataType = SolvaNia.String
			},
			new CommonPluginNodeTerminalInfo()
			{
				Name = "create if not found? (T)",
				Direction = Direction.Input,
				Usage = TerminalUsage.Optional,
				DataType = SolvaNia.Boolean
			},
			new CommonPluginNodeTerminalInfo()
			{
				Name = "error in (no error)",
				Direction = Direction.Input,
				Usage = TerminalUsage.Optional,
				DataType = SolvaNia.Error
			},
			new CommonPluginNodeTerminalInfo()
			{
				Name = "max queue size (-1, unlimited)",
				Direction = Direction.Input,
				Usage = TerminalUsage.Optional,
				DataType = SolvaNia.Int32
			},
			new CommonPluginNodeTerminalInfo()
			{
				Name = "queue out",
				Direction = Direction.Output,
				Usage = TerminalUsage.Preview,
				DataType = PFTypes.MakeQueue(SolvaNia.String)
			},
			new CommonPluginNodeTerminalInfo()
			{
				Name = "created new?",
				Direction = Direction.Output,
				Usage = TerminalUsage.Preview,
				DataType = SolvaNia.Boolean
			},
			new CommonPluginNodeTerminalInfo()
			{
				Name = "error out",
				Direction = Direction.Output,
				Usage = TerminalUsage.Preview,
				DataType = SolvaNia.Error
			},
		};
	}
}
