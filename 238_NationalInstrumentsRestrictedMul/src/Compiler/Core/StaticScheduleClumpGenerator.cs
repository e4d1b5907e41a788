/*
 * Builds the cycle-accurate internals of a static-schedule clump as a new DFIR root. Each actor in
 * the clump is first decomposed from its template and its data terminals are numbered, and only
 * then are the connections wired, because wiring looks up both the decomposed actors and the
 * terminal numbers recorded for them. Links between actors become data/valid connections with the
 * wire's buffer delay. Clump inputs and outputs are relabelled by their position on the clump. A
 * shared controls generator collects enable timing from each actor's scheduled start time and
 * emits the control logic last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Restricted.MultirateDiagram.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core
{
	/// <summary>
	/// Generate the internals of a <see cref="StaticScheduleClumpNode"/>.
	/// </summary>
	internal class StaticScheduleClumpGenerator
	{
		private readonly StaticScheduleClumpNode _clumpNode;
		private readonly ActorTemplateFactory _actorTemplateFactory;
		private readonly ControlsGenerator _controlsGenerator;
		/// <summary>
		/// Keyed by the original actor node, so any source or sink node found while wiring can be
		/// mapped to its decomposed form.
		/// </summary>
		private readonly Dictionary<Node, DecomposedActor> _decomposedActorDictionary;
		/// <summary>
		/// Maps a terminal to its zero-based position among its owner's DSPD-ordered inputs or
		/// outputs. Inputs and outputs are numbered separately, so both can hold index 0.
		/// </summary>
		private readonly Dictionary<Terminal, int> _terminalIndexDictionary;

		/// <summary>
		/// Static schdeule clump ovveride.
		/// </summary>
		/// <param name="node">StaticScheduleClump node from which to gneerate external matching actor.</param>
		/// <param name="actorTemplateFactory">Actor template factory.</param>
		public static async Task<DfirRoot> GetStaticScheduleClumpActorAsync(StaticScheduleClumpNode node, ActorTemplateFactory actorTemplateFactory)
		{
			var generator = new StaticScheduleClumpGenerator(node, actorTemplateFactory);
			return await generator.GenerateDfirFromClumpAsync();
		}

		private StaticScheduleClumpGenerator(StaticScheduleClumpNode clump, ActorTemplateFactory actorTemplateFactory)
		{
			_clumpNode = clump;
			_actorTemplateFactory = actorTemplateFactory;
			// The controls generator is sized by the clump's initiation interval, which is shared
			// by every actor's timing.
			_controlsGenerator = new ControlsGenerator(_clumpNode.ScheduleResult.InitiationInterval);
			_decomposedActorDictionary = new Dictionary<Node, DecomposedActor>();
			_terminalIndexDictionary = new Dictionary<Terminal, int>();
		}

		private async Task<DfirRoot> GenerateDfirFromClumpAsync()
		{
			var clumpDfirRoot = DSPDHelpers.CreateSubDfirRoot(("StaticScheduleClump" + _clumpNode.UniqueId), _clumpNode.ParentDiagram);

			// Every actor must be decomposed and indexed in this first pass before any wiring,
			// because wiring reads source actors and indices that may belong to later actors.
			foreach (Node actor in _clumpNode.Actors)
			{
				//Get decomposed actors.
				DecomposedActor decomposedActor = await _actorTemplateFactory.GetDecomposedActorAsync(actor, clumpDfirRoot, actor.ToString() + actor.UniqueId);
				_decomposedActorDictionary.Add(actor, decomposedActor);

				//Record properties.
				RecordInternActorTerminalIndices(actor);
				// Only the first start time of each actor is used for its controls.
				_controlsGenerator.RecordActorControls(decomposedActor, _clumpNode.ScheduleResult.ActorStartTimes[actor][0]);
			}

			// Clump tunnel indices are recorded only after all actors, so the clump's inner tunnel
			// terminals can be resolved as sources and sinks during wiring.
			RecordClumpTerminalIndices();

			//Wire up data.
			foreach (Node actor in _clumpNode.Actors)
			{
				WireActorInputs(actor);
			}

			WireClumpOutputs();

			// Controls are generated last, after wiring has added any input-enable terminals.
			_controlsGenerator.GenerateControls(clumpDfirRoot.BlockDiagram);
			return clumpDfirRoot;
		}

		private void WireActorInputs(Node actor)
		{
			var currentActor = _decomposedActorDictionary[actor];
			var inputDataTerminalsShared = DspDiagramDfirUtilities.GetActorAttributes(actor.DfirRoot, actor).InputDataTerminalsDSPDOrdered;

			// Tracks the sink's input position, which selects the entry in DataIn and DataRFI.
			int terminalToWire = 0;
			foreach (Terminal inputTerminal in inputDataTerminalsShared)
			{
				GetSourceActorAndTerminalIndex(inputTerminal, out int sourceActorTerminalIndex, out Node sourceActor);
				// A source whose parent is the clump's own tunnel resolves to the clump node,
				// meaning the data enters from outside the clump.
				if(sourceActor == _clumpNode)
				{
					WireClumpInput(currentActor, sourceActorTerminalIndex, terminalToWire, inputTerminal.DataType);
				}
				else
				{
					int bufferDelay = inputTerminal.GetWireIfConnected().GetBufferProperties().Delay;
					WireActorsConnection(currentActor, sourceActor, sourceActorTerminalIndex, terminalToWire, bufferDelay, inputTerminal.DataType);
				}
				terminalToWire++;
			}
		}

		private void WireActorsConnection(DecomposedActor decomposedSinkActor, Node sourceActor, int sourceIndex, int sinkIndex, int delay, ValriTor type)
		{
			DecomposedActor decomposedSourceActor = _decomposedActorDictionary[sourceActor];
			var sourceDataValidPair = decomposedSourceActor.DataOut[sourceIndex];
			var sinkDataValidPair = decomposedSinkActor.DataIn[sinkIndex];

			// The sink's ready-for-input accessor at the same position is then removed, if one
			// exists; ElementAtOrDefault yields null when that position has none.
			sourceDataValidPair.CreateConnectionWithOptionalDelay(sinkDataValidPair, delay, type);

			var accessor = decomposedSinkActor.DataRFI.ElementAtOrDefault(sinkIndex);
			accessor?.RemoveFromGraphWithUnwire();
		}

		private void WireClumpInput(DecomposedActor decomposedSinkActor, int sourceIndex, int sinkIndex, ValriTor type)
		{
			Node sinkActor = decomposedSinkActor.Actor;

			var sinkDataValidPair = decomposedSinkActor.DataIn[sinkIndex];
			// The sink's data/valid pair is relabelled with the clump input index, not the actor's
			// own input index.
			sinkDataValidPair = sinkDataValidPair.ReplaceWithNewDataValidPair(CycleAccurateHelpers.DataInLabel(sourceIndex), CycleAccurateHelpers.DataInValidLabel(sourceIndex), type);

			var accessor = decomposedSinkActor.DataRFI.ElementAtOrDefault(sinkIndex);
			if (accessor != null)
			{
				accessor = accessor.ReplaceAccessorWithNewAccessor(CycleAccurateHelpers.ReadyForInputLabel(sourceIndex), PFTypes.Boolean);
			}

			var startTime = _clumpNode.ScheduleResult.ActorStartTimes[sinkActor][0];

			// An actor that starts after cycle 0 has its ready-for-input signal ANDed with an
			// enable. For example, a start time of 3 registers the enable at cycle 2, repeating at
			// the actor's initiation interval.
			if (startTime > 0)
			{
				// With no ready-for-input accessor, one is created and fed a true Boolean
				// constant so that the AND has an input to combine.
				if (accessor == null)
				{
					accessor = DataAccessor.Create(sinkDataValidPair.Data.ParentDiagram, sinkDataValidPair.Data.DfirRoot.CreateDataItem(CycleAccurateHelpers.ReadyForInputLabel(sourceIndex), PFTypes.Boolean), Direction.Input);
					Constant.Create(sinkDataValidPair.Data.ParentDiagram, true, PFTypes.Boolean).OutputTerminal.WireTogether(accessor.Terminal, SourceModelIdCollection.Empty);
				}

				var newAndPrimitive = AndPrimitive.Create(accessor.ParentDiagram);

				_controlsGenerator.AddInputEnableTerminal(newAndPrimitive.XTerminal, (startTime - 1), DspDiagramDfirUtilities.GetActorAttributes(sinkActor.DfirRoot, sinkActor).InitiationInterval.SingleValue);

				// Whatever previously fed the accessor is moved onto the AND's Y input, and the
				// AND result then drives the accessor, so ready equals enable AND the earlier
				// signal.
				accessor.Terminal.ReconnectTo(newAndPrimitive.YTerminal);
				(newAndPrimitive.IsXAndYTerminal).WireTogether(accessor.Terminal, SourceModelIdCollection.Empty);
			}
		}

		private void WireClumpOutputs()
		{
			var outputTerminalsShared = DspDiagramDfirUtilities.GetActorAttributes(_clumpNode).OutputTerminalsDSPDOrdered;

			int sourceTerminalIndex = 0;
			foreach (Terminal sourceTerminal in outputTerminalsShared)
			{
				// Each clump output is a tunnel; its inner input terminal is where the producing
				// actor's output is wired.
				var sinkTerminal = ((Tunnel)sourceTerminal.ParentNode).InputTerminals.First();
				GetSourceActorAndTerminalIndex(sinkTerminal, out int outputTerminalIndex, out Node sinkActor);

				var dataValidPair = _decomposedActorDictionary[sinkActor].DataOut[outputTerminalIndex];
				// The producing actor's output pair is relabelled with the clump output position;
				// the returned pair is not kept.
				dataValidPair.ReplaceWithNewDataValidPair(CycleAccurateHelpers.DataOutLabel(sourceTerminalIndex), CycleAccurateHelpers.DataOutValidLabel(sourceTerminalIndex), sinkTerminal.DataType);
				sourceTerminalIndex++;
			}
		}

		private void GetSourceActorAndTerminalIndex(Terminal sinkTerminal, out int sourceTerminalIndex, out Node sourceActor)
		{
			var sourceTerminal = sinkTerminal.GetImmediateSourceTerminal();
			// Throws if the source terminal was never indexed by the two Record methods.
			sourceTerminalIndex = _terminalIndexDictionary[sourceTerminal];
			sourceActor = sourceTerminal.ParentNode;
			// A tunnel is replaced by its parent, so a clump boundary resolves to the clump node.
			sourceActor = sourceActor is Tunnel ? sourceActor.ParentNode : sourceActor;
		}

		private void RecordInternActorTerminalIndices(Node actor)
		{
			ActorAttributes attributes = DspDiagramDfirUtilities.GetActorAttributes(actor.DfirRoot, actor);

			int index = 0;
			foreach (Terminal terminal in attributes.InputDataTerminalsDSPDOrdered)
			{
				_terminalIndexDictionary[terminal] = index++;
			}

			index = 0;
			foreach (Terminal terminal in attributes.OutputTerminalsDSPDOrdered)
			{
				_terminalIndexDictionary[terminal] = index++;
			}
		}

		private void RecordClumpTerminalIndices()
		{
			var clumpAttributes = DspDiagramDfirUtilities.GetActorAttributes(_clumpNode.DfirRoot, _clumpNode);
			int index = 0;

			foreach (Terminal terminal in clumpAttributes.InputDataTerminalsDSPDOrdered)
			{
				// Inside the clump, a clump input appears as the tunnel's output terminal, and
				// that terminal is the one indexed.
				var innerTerminal = (terminal.ParentNode as Tunnel).OutputTerminals.First();
				_terminalIndexDictionary[innerTerminal] = index++;
			}

			index = 0;
			foreach (Terminal terminal in clumpAttributes.OutputTerminalsDSPDOrdered)
			{
				// A clump output is reached from inside through the tunnel's input terminal, and
				// that terminal is the one indexed.
				var innerTerminal = (terminal.ParentNode as Tunnel).InputTerminals.First();
				_terminalIndexDictionary[innerTerminal] = index++;
			}
		}
	}
}
