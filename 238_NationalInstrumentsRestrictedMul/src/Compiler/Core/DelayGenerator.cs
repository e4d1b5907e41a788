using System;
using System.Collections.Generic;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;

using DfirConstant = NationalInstruments.Dfir.Constant;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core
{
/// <summary>
/// Class used to store information regarding Delays in a loop.
/// </summary>
/// <remarks>
/// It will create one direct wire from the accessor's wire followed by
/// a chain of delays. Each delay will contribute the difference between its
/// delay and the previous one and will have an input fed by an initialization
/// constant and a feedback terminal fed by the previous delay's output.
/// For instance, a data item with delays 2, 4 and 6 will be turned into a
/// single wire and a chain of 3 delay components:
///
///                                                  +-----+     +-------+     +-------+
///          +---------------------------------------| init|-----|       |-----|       |------->
/// +------+ |         +-----+      +-------+        | (0) |     | delay |     | delay |
///      in -+         | init|      |       |      +-| fbk |-----| (2-0) |-----| (4-2) |------->
///          |         | (0) |      | delay |      | +-----+     +-------+     +-------+
///          +---------| fbk |------| (4-2) |------+ +-----+                   +-------+
///                    +-----+      +-------+      | | init|-------------------| delay |------->
///                                                +-| (0) |                   | (6-4) |
///                                                  | fbk |-------------------|       |
///                                                  +-----+                   +-------+
///
/// </remarks>
public class DelayGenerator
{
    /// <summary>
    /// Sorted list of terimnals.
    /// The key indicates the delay. The value contains a list of all wires and their clients originating from the key.
    /// </summary>
    private readonly SortedDictionary<int, ICollection<Terminal>> _delayedTerminals;

    /// <summary>
    /// Create a new instance of the DelayGenerator class.
    /// </summary>
    public DelayGenerator()
    {
        _delayedTerminals = new SortedDictionary<int, ICollection<Terminal>>();
    }

    /// <summary>
    /// Add the accessor to the class along with the delay.
    /// </summary>
    public void Add(DataAccessor dataAccessor, int delay)
    {
        // A null accessor is silently ignored, unlike the Terminal overload, which throws.
        if (dataAccessor != null)
            Add(dataAccessor.Terminal, delay);
    }

    /// <summary>
    /// Add the terminal's wire to the class along with the delay.
    /// </summary>
    public void Add(Terminal terminal, int delay)
    {
        if (terminal == null)
            throw new ArgumentNullException("terminal");
        // Zero is allowed. Terminals with delay 0 are wired straight to the accessor with no
        // feedback node.
        if (delay < 0)
            throw new ArgumentOutOfRangeException("delay", "A delay cannot be negative");

        // Terminals added with the same delay share one stage of the chain.
        if (!_delayedTerminals.ContainsKey(delay))
            _delayedTerminals[delay] = new List<Terminal> { };

        _delayedTerminals[delay].Add(terminal);
    }

    /// <summary>
    /// Generate the delay chain with the correct number of terms and return an accessor to the block diagram.
    /// </summary>
    public DataAccessor GenerateDelays(string name, Diagram diagram, ValriTor type)
    {
        // Nothing was added, so no constant or accessor is created and the caller gets null.
        if (_delayedTerminals.Count == 0) return null;

        // One default-valued constant feeds the initialization terminal of every feedback node in
        // the chain.
        var init = DfirConstant.Create(diagram, type.CreateDefaultValue(), type);
        var outputAccessor = DataAccessor.Create(diagram, diagram.DfirRoot.CreateDataItem(name, type), Direction.Output);

        var delayedInput = outputAccessor.Terminal;
        var lastDelay = 0;

        // The sorted dictionary yields delays in ascending order, so each stage only adds the
        // difference from the previous one. For example, delays 0, 3 and 5 give a direct wire,
        // then a 3-cycle stage, then a 2-cycle stage.
        foreach (var kvp in _delayedTerminals)
        {
            var delay = kvp.Key;
            var terminals = kvp.Value;

            if (delay > 0)
            {
                // Keys are distinct and ascending, so delay - lastDelay is always at least 1 here.
                var feedbackNodeCreator = FeedbackNodeCreator.Create(diagram, false, delay - lastDelay, InitializationStyle.InitializeOnFirstCall, null, type);

                // input -> init
                WiringHelpers.WireTogether(
                    feedbackNodeCreator.InputNode.InitializationTerminalReference,
                    init.OutputTerminal,
                    SourceModelIdCollection.Empty);

                // input -> feedback
                WiringHelpers.WireTogether(
                    feedbackNodeCreator.InputNode.FeedbackTerminal,
                    delayedInput,
                    SourceModelIdCollection.Empty);

                // output -> next input
                delayedInput = feedbackNodeCreator.OutputNode.OutputTerminal;
                // lastDelay only advances when a stage is built. A delay-0 group leaves it at 0.
                lastDelay = delay;
            }

            foreach (var terminal in terminals)
            {
                // Input terminals get a new wire from the current tap. Other terminals have their
                // existing wire moved onto the tap.
                if (terminal.Direction == Direction.Input)
                {
                    WiringHelpers.WireTogether(delayedInput, terminal, SourceModelIdCollection.Empty);
                }
                else
                {
                    WiringHelpers.RewireToNewSource(terminal, delayedInput);

                    // Once we have rewired the user wire to the delayed input, if the wire was pointing to the DataAccessor
                    // we created before when starting, we can remove the DataAccessor since it is empty.
                    if (terminal.ParentNode is DataAccessor)
                        terminal.ParentNode.RemoveFromGraphWithUnwire();
                }
            }
        }
        // This output accessor is the head of the chain. Whatever the caller wires into it reaches
        // every tap.
        return outputAccessor;
    }
}
}
