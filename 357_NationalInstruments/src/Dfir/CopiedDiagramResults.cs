using System;
using System.Collections.Generic;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Class to store the mapping between local sources and copied data items and terminals
    /// </summary>
    public sealed class CopiedDiagramResults
    {
        /// <summary>
        /// Keys are terminals outside the copied structure; values are the copied terminals they
        /// should be rewired to. Each key maps to exactly one copied terminal.
        /// </summary>
        private readonly IDictionary<Terminal, Terminal> _previouslyConnectedTerminalToCopiedTerminalMap;

        /// <summary>Constructs the CopiedDiagramResults object.</summary>
        public CopiedDiagramResults()
        {
            _previouslyConnectedTerminalToCopiedTerminalMap = new Dictionary<Terminal, Terminal>();
        }

        /// <summary>
        /// Returns all terminals that were previously connected inside the copied diagram structure to terminals that were outside.
        /// </summary>
        public ICollection<Terminal> ExternalDisconnectedTerminals
        {
            // This is a live view over the map's keys, so it reflects associations added after it
            // was read.
            get { return _previouslyConnectedTerminalToCopiedTerminalMap.Keys; }
        }

        /// <summary>
        /// Returns all terminals that were previously connected inside the copied diagram structure to terminals that were also inside the copied diagram structure.
        /// </summary>
        public ICollection<Terminal> InternalDisconnectedTerminals
        {
            // Values can repeat when several outside terminals map to the same copied terminal, so
            // this collection may hold duplicates.
            get { return _previouslyConnectedTerminalToCopiedTerminalMap.Values; }
        }

        /// <summary>
        /// Stores the previously connected terminal to new terminal mapping.
        /// </summary>
        public void AssociatePreviouslyConnectedTerminalToCopiedTerminal(Terminal previouslyConnectedTerminal, Terminal copiedTerminal)
        {
            Verifier.VerifyArgumentIsNotNull(previouslyConnectedTerminal, "previouslyConnectedTerminal");
            Verifier.VerifyArgumentIsNotNull(copiedTerminal, "copiedTerminal");
            
            // The first association for a terminal wins; a later call with the same terminal is
            // ignored rather than overwriting or throwing.
            if (!_previouslyConnectedTerminalToCopiedTerminalMap.ContainsKey(previouslyConnectedTerminal))
            {
                _previouslyConnectedTerminalToCopiedTerminalMap.Add(previouslyConnectedTerminal, copiedTerminal);
            }
        }

        /// <summary>
        /// Gets the terminal associated with the previously connected terminal to the one that was connected to the previous one.
        /// </summary>
        /// <exception cref="System.ArgumentException"> Occurs when the terminal was not already in the previously wired to map </exception>
        public Terminal GetEquivalentTerminalToWhatWasWiredTo(Terminal terminal)
        {
            Terminal mappedTerminal;
            // A null terminal makes the dictionary lookup throw ArgumentNullException before this
            // ArgumentException is reached.
            if (!_previouslyConnectedTerminalToCopiedTerminalMap.TryGetValue(terminal, out mappedTerminal))
            {
                throw new ArgumentException("The terminal provided isn't mapped to anything");
            }

            return mappedTerminal;
        }

        /// <summary>
        /// Tries to get the terminal associated with the previously connected terminal to the one that was connected to the previous one.
        /// </summary>
        public bool TryGetEquivalentTerminalToWhatWasWiredTo(Terminal terminal, out Terminal mappedTerminal)
        {
            // Returns false and sets mappedTerminal to null when the terminal was never
            // associated.
            return _previouslyConnectedTerminalToCopiedTerminalMap.TryGetValue(terminal, out mappedTerminal);
        }
    }
}
