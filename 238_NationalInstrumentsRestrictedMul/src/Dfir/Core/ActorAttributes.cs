using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Control;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
	/// <summary>
	/// Attributes associated with an actor call node removed from the structure.
	/// Essentially properties of a global actor definition
	/// </summary>
	public class ActorAttributes : IAttributeCopier<ActorAttributes>
	{
		// Immutable if present, no custom accessor
		private List<ValriTor> _inputTypesLocked;
		/// <summary>
		/// Null until LockInputTypes/LockOutputTypes is called. Once set, InputTypes/OutputTypes
		/// return this snapshot instead of reading the terminals, so later reordering or retyping
		/// of terminals no longer changes them.
		/// </summary>
		private List<ValriTor> _outputTypesLocked;

		// Copied in order from actor terminal node
		private readonly List<Terminal> _inputTerminals;
		/// <summary>
		/// Insertion order is the DSPD order. The *DSPDOrdered properties return these live lists,
		/// so anything a caller adds or removes through them changes this object.
		/// </summary>
		private readonly List<Terminal> _outputTerminals;

		// Allow other passes to attach extra attributes to the graph
		// No need for a custom copier, this always copies by reference
		private readonly Dictionary<string, string> _customAttributes;

		/// <summary>
		/// Invalid identifier to use profiling sand box. Only valid in FPGA targets
		/// </summary>
		public const uint NumericProfilingSandboxInvalidIdentifier = 0;

		/// <summary>
		/// Initial Numeric Profiling Sand box identifier value
		/// </summary>
		public const uint NumericProfilingSandboxInitialIdentifier = 1;

		/// <summary>
		/// Constructor for Actor Attributes
		/// </summary>
		public ActorAttributes()
		{
			// RequiresMultirateHarness starts true and the locked type lists start null, so types
			// follow the terminals until locked.
			IsParameterized = false;
			_inputTerminals = new List<Terminal>();
			_outputTerminals = new List<Terminal>();
			_customAttributes = new Dictionary<string, string>();

			FiringsPerIteration = StaticFiringsPerIteration.Default;
			ExecutionTime = StaticExecutionTime.Default;
			InitiationInterval = StaticInitiationInterval.Default;

			ClumpFrame = null;
			RequiresMultirateHarness = true;
			IsOnSourceModelDiagram = false;

			Name = string.Empty;
			ProcessTerminalsInReverseOrder = false;

			DebugProxyId = ContentId.EmptyId;
		}

		/// <summary>
		/// Dfir after graph clump pass
		/// </summary>
		public DfirRoot DependentDfirRoot { get; set; }

		/// <summary>
		/// Add a terminal to the actor attribute based on its direction
		/// </summary>
		/// <param name="terminal">Terminal to add</param>
		public void AddTerminal(Terminal terminal)
		{
			// Only Input and Output terminals are stored. Any other direction is logged and the
			// terminal is dropped.
			switch (terminal.Direction)
			{
				case Direction.Input:
					_inputTerminals.Add(terminal);
					break;
				case Direction.Output:
					_outputTerminals.Add(terminal);
					break;
				default:
					Log.ReportError(418052030, "Unsupported terminal direction");
					break;
			}
		}

		/// <summary>
		/// Remove a terminal from the actor attribute based on its direction
		/// </summary>
		/// <param name="terminal">Terminal to remove</param>
		public void RemoveTerminal(Terminal terminal)
		{
			switch (terminal.Direction)
			{
				case Direction.Input:
					// Removing a terminal that was never added does nothing.
					_inputTerminals.Remove(terminal);
					break;
				case Direction.Output:
					_outputTerminals.Remove(terminal);
					break;
				default:
					Log.ReportError(987910806, "Unsupported terminal direction");
					break;
			}
		}

		/// <summary>
		/// Add custom attributes
		/// </summary>
		/// <param name="key">Key to add</param>
		/// <param name="value">Value to add</param>
		public void AddCustomAttributes(string key, string value)
		{
			// The first value for a key wins. A duplicate key is ignored, not overwritten.
			if (!_customAttributes.ContainsKey(key))
			{
				_customAttributes.Add(key, value);
			}
		}

		/// <summary>
		/// Provide debug string for BVTs
		/// </summary>
		/// <returns>Debug string</returns>
		public override string ToString()
		{
			var debugString = string.Empty;
			// Format example: two inputs, one output and key "a" = "b" give " IT: 2 OT: 1 K: a V:
			// b".
			debugString += " IT: " + _inputTerminals.Count();
			debugString += " OT: " + _outputTerminals.Count();

			// ReSharper disable once PossibleNullReferenceException
			return CustomAttributes.Keys.Aggregate(debugString, (current, key) => current + " K: " + key + " V: " + CustomAttributes[key]);
		}

		/// <summary>
		/// Number of input DFIR terminals
		/// </summary>
		public int NumberInputTerminals
		{
			get
			{
				return InputTerminalsDSPDOrdered.Count;
			}
		}

		/// <summary>
		/// Number of output attributed terminals
		/// </summary>
		public int NumberOutputTerminals
		{
			get
			{
				return OutputTerminalsDSPDOrdered.Count;
			}
		}

		/// <summary>
		/// Locks return types, see comment in Output Terminals
		/// </summary>
		public void LockInputTypes()
		{
			// The snapshot is taken at call time. Calling again replaces it with the current
			// terminal types.
			_inputTypesLocked = InputTerminalsDSPDOrdered.Select(t => t.DataType).ToList();
		}

		/// <summary>
		/// Locks return types, after the settable property is used to allow the order to be changed in the terminal
		/// node after instantiation
		/// </summary>
		public void LockOutputTypes()
		{
			_outputTypesLocked = OutputTerminalsDSPDOrdered.Select(t => t.DataType).ToList();
		}

		/// <summary>
		/// Does this actor have its terminals handled in reverse order
		/// </summary>
		public bool ProcessTerminalsInReverseOrder { get; set; }

		/// <summary>
		/// Name of the actor
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// FiringsPerIteration for the actor
		/// </summary>
		public IFiringsPerIteration FiringsPerIteration { get; set; }

		/// <summary>
		/// IterationControlHarness for the actor if it is in a multirate domain.
		/// </summary>
		public BehavioralSimulationIterationControlHarness IterationControlHarness { get; set; }

		/// <summary>
		/// MULTI Frame shared amongst mulitple actor calls, if this actor is cloned from an original actor.
		/// When null, implies that this is the original actor.
		/// </summary>
		public Frame ClumpFrame { get; set; }

		/// <summary>
		/// Indicates that this actor (node) requires a multirate harness to be constructed around it.
		/// </summary>
		public bool RequiresMultirateHarness { get; set; }

		/// <summary>
		/// In simulation - Indicates that this frame is on the source model diagram instead of the generated harness (iteration control or execution cap).
		/// </summary>
		public bool IsOnSourceModelDiagram { get; set; }

		/// <summary>
		/// Holds initialization data for the attribute.
		/// </summary>
		public IDataInitialization DataInitialization { get; set; }

		/// <summary>
		/// Returns the input terminals in the DSPD-Ordering
		/// </summary>
		public IList<Terminal> InputTerminalsDSPDOrdered
		{
			get
			{
				return _inputTerminals;
			}
		}

		/// <summary>
		/// Gets the data input terminals in the DSPD-Ordering.
		/// </summary>
		public IList<Terminal> InputDataTerminalsDSPDOrdered
		{
			get
			{
				// Builds a new list on every call and keeps DSPD order. Each terminal must have
				// terminal attributes to be classified.
				return _inputTerminals.Where(t => !DspDiagramDfirUtilities.GetTerminalAttributes(t).IsParameterTerminal).ToList();
			}
		}

		/// <summary>
		/// Gets the parameter input terminals in the DSPD-Ordering.
		/// </summary>
		public IList<Terminal> ParameterTerminalsDSPDOrdered
		{
			get
			{
				return _inputTerminals.Where(t => DspDiagramDfirUtilities.GetTerminalAttributes(t).IsParameterTerminal).ToList();
			}
		}

		/// <summary>
		/// Returns the output terminals in the DSPD-Ordering
		/// </summary>
		public IList<Terminal> OutputTerminalsDSPDOrdered
		{
			get
			{
				return _outputTerminals;
			}
		}

		/// <summary>
		/// Get arbitrary data
		/// </summary>
		public Dictionary<string, string> CustomAttributes
		{
			get
			{
				return _customAttributes;
			}
		}

		/// <summary>
		/// Returns the types of the input terminals in the appropriate order
		/// </summary>
		/// <returns>Input tokens</returns>
		public IList<ValriTor> InputTypes
		{
			get
			{
				// When not locked, a new list is built per call. When locked, the same stored list
				// is returned, so modifying it alters the lock.
				return _inputTypesLocked ?? InputTerminalsDSPDOrdered.Select(t => t.DataType).ToList();
			}
		}

		/// <summary>
		/// Returns the types of the output terminals in the appropriate order
		/// </summary>
		/// <returns>Output tokens</returns>
		public IList<ValriTor> OutputTypes
		{
			get
			{
				return _outputTypesLocked ?? OutputTerminalsDSPDOrdered.Select(t => t.DataType).ToList();
			}
		}

		/// <summary>
		/// Cost Per Execution
		/// </summary>
		public IExecutionTime ExecutionTime { get; set; }

		/// <summary>
		/// "Initiation interval for this actor." - View spec for the actor framework spec for details.
		/// </summary>
		public IInitiationInterval InitiationInterval { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether the actor is parameterized
		/// </summary>
		public bool IsParameterized { get; set; }

		/// <summary>
		/// Retrieve a transient identifier
		/// </summary>
		/// <remarks>
		/// This identifier will only be used for non-leaf nodes (such as load from xml)
		/// It is not a unique id, and not guaranteed to be unique across xml files - in order
		/// to specify it with a serializable attribute, it must be stored as a string
		/// </remarks>
		public ContentId DebugProxyId { get; set; }

		/// <summary>
		/// Copies the serializable portion of a <see cref="ActorAttributes"/>
		/// to destination. Does not take responsibility for custom attributes.
		/// </summary>
		/// <param name="destination">destination attributes for this data object</param>
		/// <param name="copyInfo">copy information to allow remapping of copied items in new graph</param>
		public void CopyAttributeFieldsTo(ActorAttributes destination, NodeCopyInfo copyInfo)
		{
			// Most values are copied by reference, so the source and destination share
			// FiringsPerIteration, ExecutionTime, InitiationInterval, the harness and the frame.
			destination.Name = Name;
			destination.IsParameterized = IsParameterized;
			destination.FiringsPerIteration = FiringsPerIteration;
			destination.IterationControlHarness = IterationControlHarness;
			destination.ClumpFrame = ClumpFrame;
			destination.RequiresMultirateHarness = RequiresMultirateHarness;
			destination.DataInitialization = DataInitialization;
			destination.DependentDfirRoot = DependentDfirRoot;

			// Merged through AddCustomAttributes, so keys already on the destination keep their
			// existing values.
			CustomAttributes.SafeForEach(kvp => destination.AddCustomAttributes(kvp.Key, kvp.Value));

			destination.ExecutionTime = ExecutionTime;
			destination.InitiationInterval = InitiationInterval;
			destination.DebugProxyId = DebugProxyId;

			// The locked lists are shared by reference between the original and the copy.
			destination._inputTypesLocked = _inputTypesLocked;
			destination._outputTypesLocked = _outputTypesLocked;
			destination.IsOnSourceModelDiagram = IsOnSourceModelDiagram;

			// Inputs are added before outputs, so the destination rebuilds both lists in the same
			// order. Terminals with no mapping in copyInfo are skipped. The destination's existing
			// terminals are not cleared, so they are appended to.
			foreach (var terminal in _inputTerminals.ToList().Concat(_outputTerminals))
			{
				var terminalCopy = copyInfo.GetMappingFor(terminal);
				if (terminalCopy != null)
				{
					destination.AddTerminal(terminalCopy);
				}
			}
		}
	}
}
