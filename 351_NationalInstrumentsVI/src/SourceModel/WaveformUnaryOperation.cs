/*
 * Base class for waveform nodes with one output and one input, stored as a two-element list in
 * output-then-input order. That list is also the node's component set. During parsing, a
 * configurable terminal that matches the output's identifier takes the output slot and keeps the
 * existing input.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel;

public abstract class WaveformUnaryOperation : WaveformOperation
{
	private IReadOnlyList<NodeTerminal> _terminals;

	public NodeTerminal OutputTerminal => _terminals[0];
	public NodeTerminal InputTerminal => _terminals[1];

	public override IEnumerable<Element> Components => _terminals;

	protected WaveformUnaryOperation(NodeTerminal outputTerminal, NodeTerminal inputTerminal)
	{
		_terminals = ReadOnlyList.Create(outputTerminal, inputTerminal);
	}

	protected override void AddParsedComponent(Element component)
	{
		// Any other parsed component, including one matching the input terminal, is ignored here.
		if (component is ConfigurableTerminal configurableTerminal && _terminals[0].TerminalIdentifier == configurableTerminal.TerminalIdentifier)
		{
			// A new list is built rather than mutating the old one. Index 1 keeps the input
			// terminal.
			_terminals = ReadOnlyList.Create<NodeTerminal>(configurableTerminal, _terminals[1]);
			OnComponentInserted(configurableTerminal);
		}
	}
}
