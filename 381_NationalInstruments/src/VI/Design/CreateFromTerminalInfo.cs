/*
 * Picks, from a selection of exactly one view model, the terminals that a new constant should be
 * wired to, returning null when no usable terminal is found. A selected wire yields the wireable
 * terminal connected to its first input terminal, or else to its first output terminal, and that
 * terminal fills both roles. A wireable element with one terminal uses it for both roles. One with
 * two terminals takes its single input terminal and its single output terminal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Information about a WireableTerminal and possibly an output WireableTerminal passed
    /// to CreateConstantCommand
    /// </summary>
    public class CreateFromTerminalInfo
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public CreateFromTerminalInfo(WireableTerminal input, WireableTerminal output)
        {
            InputTerminal = input;
            OutputTerminal = output;
        }

        /// <summary>
        /// Gets or sets the input terminal.
        /// </summary>
        public WireableTerminal InputTerminal { get; set; }
        
        /// <summary>
        /// Gets or sets the output terminal.
        /// </summary>
        public WireableTerminal OutputTerminal { get; set; }

        /// <summary>
        /// Returns the information needed to create a constant so it will be wired up with the
        /// provided model.
        /// </summary>
        public static CreateFromTerminalInfo GetInfo(IEnumerable<IViewModel> elements)
        {
            // An empty or multi-element selection returns null; Count() enumerates the sequence
            // and First() enumerates it again.
            if (elements.Count() != 1)
            {
                return null;
            }

            var model = elements.First().Model;

            var elementAsWire = model as Wire;
            var elementAsWireable = model as Wireable;
            // Checked before the Wire and Wireable branches, so these models always return null.
            if (model is Structure || model is LoopBuiltIn)
            {
                return null;
            }
            else if (elementAsWire != null)
            {
                // The wire's first input end is tried before its first output end, and whichever
                // is found decides the connected node.
                var terminal = elementAsWire.InputTerminals.FirstOrDefault() as WireTerminal;
                if (terminal == null)
                {
                    terminal = elementAsWire.OutputTerminals.FirstOrDefault() as WireTerminal;
                }
                // An unconnected wire end falls through to the final null return.
                if (terminal != null && terminal.ConnectedTerminal != null)
                {
                    WireableTerminal wireableTerminal = terminal.ConnectedWireableTerminal;
                    return new CreateFromTerminalInfo(wireableTerminal, wireableTerminal);
                }
            }
            else if (elementAsWireable != null && elementAsWireable.Terminals.Count() <= 2)
            {
                WireableTerminal inputTerminal = null;
                WireableTerminal outputTerminal = null;

                // Set input and output terminal as found
                if (elementAsWireable.Terminals.Count() == 1)
                {
                    inputTerminal = elementAsWireable.WireableTerminals.First();
                    outputTerminal = inputTerminal;
                }
                else
                {
                    // Each side is set only when exactly one terminal faces that direction; for
                    // example, a node with two inputs leaves both sides null, so the method
                    // returns null.
                    if (elementAsWireable.InputTerminals.Count() == 1)
                    {
                        inputTerminal = elementAsWireable.InputTerminals.First() as WireableTerminal;
                    }
                    if (elementAsWireable.OutputTerminals.Count() == 1)
                    {
                        outputTerminal = elementAsWireable.OutputTerminals.First() as WireableTerminal;
                    }
                }

                // Create a constant if terminal found
                if (inputTerminal != null || outputTerminal != null)
                {
                    // If only one side resolved, it fills the other, so the returned info never
                    // holds a null terminal.
                    inputTerminal = inputTerminal ?? outputTerminal;
                    outputTerminal = outputTerminal ?? inputTerminal;
                    return new CreateFromTerminalInfo(inputTerminal, outputTerminal);
                }
            }

            return null;
        }
    }
}
