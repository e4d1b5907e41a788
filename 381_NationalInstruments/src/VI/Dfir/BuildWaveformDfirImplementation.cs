/*
 * Builds a waveform value from Y, dt, t0 and attributes inputs. Type propagation picks the output
 * waveform type from the element type of Y and falls back to a double waveform. After semantic
 * analysis, the node is decomposed into a write-only property node on that waveform type, with one
 * property item per input. Unwired inputs get constants, and the plugin terminals are then
 * associated by name with the property items and the instance output. The accessors assume the
 * terminal order Y, dt, t0, attributes, output, and decomposition needs the input terminals in
 * that same order as the property items.
 */
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.VI.Dfir
{
	/// <summary>
	/// Plugin node that builds a waveform from its Y, dt, t0 and attributes inputs.
	/// </summary>
	public sealed class BuildWaveformDfirImplementation : PluginNode
	{
		/// <summary>
		/// Each of these names serves twice: as a property item name on the property node and as
		/// the key for terminal association. They must therefore match the plugin node's terminal
		/// names.
		/// </summary>
		private const string YTerminalIdentifier = "Y";
		private const string DeltaTimeTerminalIdentifier = "dt";
		private const string StartTimeTerminalIdentifier = "t0";
		private const string AttributesTerminalIdentifier = "attributes";
		private const string OutputWaveformTerminalIdentifier = "output waveform";
		private readonly Terminal _yTerminal;
		private readonly Terminal _deltaTime;
		private readonly Terminal _startTime;
		private readonly Terminal _attributes;
		private readonly Terminal _waveformOut;
		
		/// <summary>
		/// The terminal layout comes entirely from terminalInfo, and the accessors below read it by
		/// position.
		/// </summary>
		public BuildWaveformDfirImplementation(Node parentNode, PluginNodeTerminalInfo terminalInfo)
			: base(parentNode, terminalInfo)
		{
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		public BuildWaveformDfirImplementation(Node newParentNode, BuildWaveformDfirImplementation node, NodeCopyInfo copyInfo)
			: base(newParentNode, node, copyInfo)
		{
			_yTerminal = node._yTerminal;
			_startTime = node._startTime;
			_deltaTime = node._deltaTime;
			_attributes = node._attributes;
			_waveformOut = node._waveformOut;
		}
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new BuildWaveformDfirImplementation(newParentNode, this, copyInfo);
		}

		/// <summary>
		/// The Y terminal.
		/// </summary>
		public Terminal YTerminal
		{
			get
			{
				// Position 0. All five accessors are index-based, so a terminal info in a
				// different order would give the wrong terminals.
				return Terminals[0];
			}
		}

		/// <summary>
		/// The Delta time terminal.
		/// </summary>
		public Terminal DeltaTime
		{
			get
			{
				return Terminals[1];
			}
		}

		/// <summary>
		/// The Start time terminal.
		/// </summary>
		public Terminal StartTime
		{
			get
			{
				return Terminals[2];
			}
		}

		/// <summary>
		/// The Attributes terminal.
		/// </summary>
		public Terminal Attributes
		{
			get
			{
				return Terminals[3];
			}
		}

		/// <summary>
		/// The Output terminal.
		/// </summary>
		public Terminal WaveformOut
		{
			get
			{
				return Terminals[4];
			}
		}

		/// <summary>
		/// Decomposes the plugin node into a property node that writes the waveform's fields.
		/// </summary>
		/// <param name="diagram">The diagram to insert the decomposition into.</param>
		/// <param name="terminalAssociator">The terminal associator to associate plugin node terminals to decomposed primitive terminals.</param>
		/// <param name="targetInfo">The target info.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>The async task for the operation.</returns>
		public override Task DecomposeAsync(
			Diagram diagram,
			DecompositionTerminalAssociator terminalAssociator,
			ISemanticAnalysisTargetInfo targetInfo,
			CompileCancellationToken cancellationToken)
		{
			// The property node's instance type is the waveform type chosen during type
			// propagation, so this step depends on that pass having run.
			PropertyNode waveformBuilderNode = PropertyNode.Create(diagram, WaveformOut.DataType, false);
			// Keeps the instance type fixed, since no instance input is wired here for the node to
			// take a type from.
			waveformBuilderNode.PullInstanceTypeFromConnectedTerminal = false;
			// Items are added in the same order as the input terminals (Y, dt, t0, attributes),
			// and the wiring loop below depends on this. The Y item uses Y's propagated type; the
			// other three items use fixed types.
			waveformBuilderNode.AddPropertyItem(NIFieldAccessPolicies.WriteOnly, YTerminal.DataType, YTerminalIdentifier);
			waveformBuilderNode.AddPropertyItem(NIFieldAccessPolicies.WriteOnly, PFTypes.Double, DeltaTimeTerminalIdentifier);
			waveformBuilderNode.AddPropertyItem(NIFieldAccessPolicies.WriteOnly, PFTypes.Timestamp, StartTimeTerminalIdentifier);
			waveformBuilderNode.AddPropertyItem(NIFieldAccessPolicies.WriteOnly, PFTypes.Variant, AttributesTerminalIdentifier);

			// Property item terminals start at this offset, so item i is Terminals[i +
			// indexOffset]. For example, with an offset of 2, dt (i = 1) maps to terminal 3.
			int indexOffset = waveformBuilderNode.PropertyItemsTerminalOffset;
			int i = 0;
			foreach (Terminal terminal in InputTerminals)
			{
				if (!terminal.IsConnected)
				{
					// An unwired dt defaults to 1.0, while every other unwired input gets its
					// type's default value. The object cast gives both branches of the conditional
					// the same type.
					object dataToWire = terminal == DeltaTime ? (object)1.0 : terminal.DataType.CreateDefaultValue();
					WiringHelpers.WireTogether(
						Constant.Create(diagram, dataToWire, terminal.DataType).OutputTerminal,
						waveformBuilderNode.Terminals.ElementAt(i + indexOffset),
						SourceModelIdSource.None);
				}
				// The counter also advances for wired terminals, so later inputs keep their
				// matching item positions.
				++i;
			}
			// Wired inputs are not wired in the loop above. These associations connect them, and
			// the output, to the matching property node terminals.
			terminalAssociator.AssociateTerminalByName(OutputWaveformTerminalIdentifier, waveformBuilderNode.InstanceOutTerminal);
			terminalAssociator.AssociateTerminalByName(YTerminalIdentifier, waveformBuilderNode.PropertyItems[0].Terminal);
			terminalAssociator.AssociateTerminalByName(DeltaTimeTerminalIdentifier, waveformBuilderNode.PropertyItems[1].Terminal);
			terminalAssociator.AssociateTerminalByName(StartTimeTerminalIdentifier, waveformBuilderNode.PropertyItems[2].Terminal);
			terminalAssociator.AssociateTerminalByName(AttributesTerminalIdentifier, waveformBuilderNode.PropertyItems[3].Terminal);

			return AsyncHelpers.CompletedTask;
		}

		/// <summary>
		/// See <see cref="M:NationalInstruments.Dfir.Plugin.PluginNode.DecomposeWhen(NationalInstruments.Compiler.SemanticAnalysis.ISemanticAnalysisTargetInfo)"/>
		/// </summary>
		public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
		{
			// Decomposing after semantic analysis means WaveformOut's propagated type is already
			// set when the property node is created.
			return DecomposeStrategy.AfterSemanticAnalysis;
		}

		/// <summary>
		/// See <see cref="M:NationalInstruments.Dfir.Plugin.PluginNode.DoTypePropagationAsync(NationalInstruments.Dfir.Node,NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor,NationalInstruments.Compiler.CompileCancellationToken)"/>
		/// </summary>
		public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// Y first takes its type from the connected wire, and the checks below then test that
			// type.
			SemanticAnalysisTools.PullInputType(YTerminal);
			
			// Digital tables are checked first. After that, each numeric array element type maps
			// to its matching analog waveform; for example, Y as an array of UInt16 gives
			// UInt16AnalogWaveform.
			if (YTerminal.DataType.IsDigitalTable())
			{
				WaveformOut.DataType = PFTypes.DigitalWaveform;
			}
			else if (YTerminal.DataType.IsArrayOfType(t => t.IsSingle()))
			{
				WaveformOut.DataType = PFTypes.SingleAnalogWaveform;
			}
			else if (YTerminal.DataType.IsArrayOfType(t => t.IsInt8()))
			{
				WaveformOut.DataType = PFTypes.Int8AnalogWaveform;
			}
			else if (YTerminal.DataType.IsArrayOfType(t => t.IsUInt8()))
			{
				WaveformOut.DataType = PFTypes.UInt8AnalogWaveform;
			}
			else if (YTerminal.DataType.IsArrayOfType(t => t.IsInt16()))
			{
				WaveformOut.DataType = PFTypes.Int16AnalogWaveform;
			}
			else if (YTerminal.DataType.IsArrayOfType(t => t.IsUInt16()))
			{
				WaveformOut.DataType = PFTypes.UInt16AnalogWaveform;
			}
			else if (YTerminal.DataType.IsArrayOfType(t => t.IsInt32()))
			{
				WaveformOut.DataType = PFTypes.Int32AnalogWaveform;
			}
			else if (YTerminal.DataType.IsArrayOfType(t => t.IsUInt32()))
			{
				WaveformOut.DataType = PFTypes.UInt32AnalogWaveform;
			}
			else if (YTerminal.DataType.IsArrayOfType(t => t.IsInt64()))
			{
				WaveformOut.DataType = PFTypes.Int64AnalogWaveform;
			}
			else if (YTerminal.DataType.IsArrayOfType(t => t.IsUInt64()))
			{
				WaveformOut.DataType = PFTypes.UInt64AnalogWaveform;
			}
			else if (YTerminal.DataType.IsArrayOfType(t => t.IsComplexSingle()))
			{
				WaveformOut.DataType = PFTypes.ComplexSingleAnalogWaveform;
			}
			else if (YTerminal.DataType.IsArrayOfType(t => t.IsComplexDouble()))
			{
				WaveformOut.DataType = PFTypes.ComplexDoubleAnalogWaveform;
			}
			else
			{
				// No earlier branch tests for double, so a double array ends up here along with
				// any unmatched type. This branch also forces Y itself to a 1D double array.
				WaveformOut.DataType = PFTypes.DoubleAnalogWaveform;
				YTerminal.DataType = PFTypes.DoubleArray1D;
			}
			
			return AsyncHelpers.CompletedTask;
		}
	}
}
