using System.Collections.Generic;
using System.Linq;

// Written new: the half of the partial XmlModelParser that no part of the tree holds. XmlModelParser.cs
// records each wire with its joints (PrepareWire) and each terminal with the wire it names
// (PrepareWireableTerminal) while it reads; once the element is read, FinishPreparations connects
// them, and FinishParse lets the parser read another element.
namespace NationalInstruments.SourceModel.Modeling.Persistence
{
	public abstract partial class XmlModelParser
	{
		private readonly List<WireDescription> _preparedWires = new List<WireDescription>();
		private readonly List<KeyValuePair<string, WireableTerminal>> _preparedTerminals = new List<KeyValuePair<string, WireableTerminal>>();

		/// <summary>
		/// Reads a terminal element: a new terminal of the given type with the element's attributes.
		/// </summary>
		/// <param name="name">The name of the element.</param>
		/// <param name="skipToEnd">Whether the reader moves past the element's end (a terminal holds nothing the parser reads).</param>
		protected TTerminalType ParseWireableTerminal<TTerminalType>(string name, bool skipToEnd) where TTerminalType : WireableTerminal, new()
		{
			if (_xmlReader.LocalName != name)
			{
				throw new ModelParserException("Expected a " + name + " element, found " + _xmlReader.LocalName);
			}
			var terminal = new TTerminalType();
			ParseWireableTerminalAttributes(terminal);
			if (skipToEnd)
			{
				_xmlReader.SkipToEnd();
			}
			return terminal;
		}

		/// <summary>Records a wire read with its joints, to be connected once the element is read.</summary>
		protected void PrepareWire(Wire wire, List<WireDescriptionOperation> joints)
		{
			_preparedWires.Add(new WireDescription(wire, joints ?? new List<WireDescriptionOperation>()));
		}

		/// <summary>Records that a terminal read is wired to the wire of the given identifier.</summary>
		protected void PrepareWireableTerminal(string wireId, WireableTerminal terminal)
		{
			if (!string.IsNullOrEmpty(wireId) && terminal != null)
			{
				_preparedTerminals.Add(new KeyValuePair<string, WireableTerminal>(wireId, terminal));
			}
		}

		/// <summary>
		/// Connects the wires read to their terminals. A wire whose terminals are all there is
		/// connected and laid out from its joints; when the options ask for bad wires to be fixed, one
		/// that isn't is patched with the joints it has, otherwise it is left as read. A terminal that
		/// names a wire and that no joint connected is connected to that wire. With the pure-model
		/// loading level the wires are only handed on in the result.
		/// </summary>
		private void FinishPreparations()
		{
			foreach (WireDescription description in _preparedWires)
			{
				Result.WireDescriptions.Add(description);
				if (Options.LoadingLevel == ModelLoadingLevel.PureModel || !description.CanCreateContext)
				{
					continue;
				}
				IWireDescriptionContext context = description.CreateContext();
				if (description.VerifyAllTerminatingNodesExist(context) && description.TryConnectAndLayoutWire(context))
				{
					continue;
				}
				if (Options.BadWireHandling == ModelParserBadWireHandling.FixAll)
				{
					context.PatchUpBadWireWithJoints(description);
				}
			}

			foreach (KeyValuePair<string, WireableTerminal> prepared in _preparedTerminals)
			{
				WireableTerminal terminal = prepared.Value;
				if (terminal.Connected)
				{
					continue;
				}
				Wire wire = _preparedWires.Select(d => d.Wire).FirstOrDefault(w => w.Identifier == prepared.Key);
				if (wire != null)
				{
					WireTerminal wireTerminal = wire.WireTerminals.AddNew();
					wireTerminal.ConnectedWireableTerminal = terminal;
				}
			}
		}

		/// <summary>Clears what was recorded, so the parser can read another element.</summary>
		private void FinishParse()
		{
			_preparedWires.Clear();
			_preparedTerminals.Clear();
		}
	}
}
