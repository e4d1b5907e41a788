using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.CompilerPrimitives;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.DiagramModel.SemanticAnalysis;

namespace NationalInstruments.VI.Dfir
{
	/// <summary>
	/// Dfir plugin call node that builds a digital table from an unsigned int8 2d array containing
	/// the digital values in each point and an unsigned int32 1d array containing the timestamps
	/// in microseconds for the beginning of each digital interval
	/// </summary>
	public sealed class BuildDigitalDataDfirPlugin : PluginNode
	{
		private const string DataTerminalIdentifier = "data";
		private const string TransitionsTerminalIdentifier = "transitions";
		private const string OutputDigitalTableTerminalIdentifier = "digital data out";

		/// <summary>
		/// Access the digital data input terminal.
		/// </summary>
		public Terminal DataTerminal => Terminals[0];

		/// <summary>
		/// Access the transitions input terminal.
		/// </summary>
		public Terminal TransitionsTerminal => Terminals[1];


		/// <summary>
		/// Access the output digital table terminal.
		/// </summary>
		public Terminal OutputDigitalTableTerminal => Terminals[2];

		/// <summary>
		/// Creates a new instance of the PluginCall node.
		/// </summary>
		/// <param name="parentNode">The parentNode of this PluginCall Node.</param>
		/// <param name="terminalInfo">The terminal information of this plugin.</param>
		public BuildDigitalDataDfirPlugin(Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(parentNode, terminalInfo)
		{
		}

		/// <summary>
		/// Constructor used when Copying nodes
		/// </summary>
		/// <param name="newParentNode">newParent node's copy</param>
		/// <param name="nodeToCopy">node to be copied</param>
		/// <param name="copyInfo">information about the copy process</param>
		public BuildDigitalDataDfirPlugin(Node newParentNode, BuildDigitalDataDfirPlugin nodeToCopy,
			NodeCopyInfo copyInfo) :
				base(newParentNode, nodeToCopy, copyInfo)
		{
		}

		/// <inheritdoc />
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new BuildDigitalDataDfirPlugin(newParentNode, this, copyInfo);
		}

		/// <inheritdoc />
		public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator,
			ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
		{
			// The digital table is built by writing the data and transitions fields through a
			// property node set to the output type.
			PropertyNode pn = PropertyNode.Create(diagram, OutputDigitalTableTerminal.DataType, wrapToVariant: false);
			// The instance type is fixed to the output type instead of being pulled from a wire.
			pn.PullInstanceTypeFromConnectedTerminal = false;
			pn.AddPropertyItem(NIFieldAccessPolicies.Write, DataTerminal.DataType, DataTerminalIdentifier);
			pn.AddPropertyItem(NIFieldAccessPolicies.Write, TransitionsTerminal.DataType, TransitionsTerminalIdentifier);
			// Property item terminals follow the fixed property node terminals; InputTerminals are
			// assumed to follow the order data, transitions, matching the order the items are
			// added.
			var propertyStartIndex = pn.PropertyItemsTerminalOffset;

			var index = 0;
			foreach (var terminal in InputTerminals)
			{
				// initialize the property item terminals to default values if nothing is connected to them
				if (!terminal.IsConnected)
				{
					var defaultDataValue = terminal.DataType.CreateDefaultValue();
					Constant constant = Constant.Create(diagram, defaultDataValue, terminal.DataType);
					// Unwired inputs receive default-valued constants, so an unwired transitions
					// input writes an empty default array.
					WiringHelpers.WireTogether(constant.OutputTerminal, pn.Terminals.ElementAt(index + propertyStartIndex));
				}

				index++;
			}

			// Associations use the terminal name constants, so these names have to match the
			// terminal names given in the plugin terminal info.
			terminalAssociator.AssociateTerminalByName(OutputDigitalTableTerminalIdentifier, pn.InstanceOutTerminal);
			terminalAssociator.AssociateTerminalByName(DataTerminalIdentifier, pn.PropertyItems[0].Terminal);
			terminalAssociator.AssociateTerminalByName(TransitionsTerminalIdentifier, pn.PropertyItems[1].Terminal);

			return Core.AsyncHelpers.CompletedTask;
		}

		/// <inheritdoc />
		public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
		{
			return DecomposeStrategy.AlwaysDecompose;
		}

		/// <inheritdoc />
		public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The types are fixed no matter what is wired: data is a 2D U8 array, transitions is a
			// 1D U32 array, and the output is a digital table.
			DataTerminal.DataType = PFTypes.UInt8Array2D;
			TransitionsTerminal.DataType = PFTypes.UInt32Array1D;
			OutputDigitalTableTerminal.DataType = PFTypes.DigitalTable;

			// The data input is required, while transitions is only recommended and falls back to
			// a default constant during decomposition.
			SemanticAnalysisTools.TestRequiredTerminalConnected(DataTerminal);
			SemanticAnalysisTools.TestRecommendedTerminalConnected(TransitionsTerminal);

			return Core.AsyncHelpers.CompletedTask;
		}
	}
}
