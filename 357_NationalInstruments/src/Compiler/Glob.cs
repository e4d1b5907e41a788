using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Represents a collection of <see cref="Clump"/>s which meet all connection constraints. Allows external clients to request
    /// code for multiple <see cref="Clump"/>.
    /// </summary>
    public sealed class Glob
    {
        // list of clumps
        private readonly List<Clump> _clumpList;

        // Store a set of terminals which are on the outer perimeter of the collection of clumps.
        //  A node terminal is on the outer perimeter of the glob if it is not connected to a node terminal
        //  on the inside of the glob.
        private readonly HashSet<Terminal> _terminalSet;

        /// <summary>
        /// Constructor
        /// </summary>
        public Glob()
        {
            _clumpList = new List<Clump>();
            _terminalSet = new HashSet<Terminal>();
        }

        /// <summary>
        /// Gets a collection of all <see cref="Clump"/>s which make up this Glob.
        /// </summary>
        public ReadOnlyCollection<Clump> Clumps => _clumpList.AsReadOnly();

        /// <summary>
        /// Gets a HashSet of all perimeter terminals on the inside nested node terminals that are connected to terminals on
        /// the perimeter of this Glob.
        /// </summary>
        public HashSet<Terminal> ConnectedPerimeterTerminals => new HashSet<Terminal>(_terminalSet);

        /// <summary>
        /// Add a <see cref="Clump"/> to this Glob.
        /// </summary>
        /// <param name="clump">The <see cref="Clump"/> to add.</param>
        public void AddClump(Clump clump)
        {
            Verifier.VerifyArgumentIsNotNull(clump, nameof(clump));
            // A clump may be added only once. Adding it twice would run the perimeter pass again
            // and remove terminals that are still internal.
            Verifier.Verify(clump, !_clumpList.Contains(clump), ExceptionGenerator.Argument, nameof(clump));
            // Each perimeter terminal either joins the set or cancels a set entry it is wired to.
            // For clumps A then B, where A's output feeds B's input, A's output enters the set,
            // then B's input removes it and neither stays.
            foreach (var terminal in clump.PerimeterTerminals)
            {
                if (!terminal.IsConnected)
                {
                    _terminalSet.Add(terminal);
                }
                else
                {
                    var connectedTerminal = terminal.ConnectedTerminal;
                    // The wired partner is removed only if an earlier clump put it on the
                    // perimeter. Otherwise this terminal is kept, since its partner lies outside
                    // the glob so far.
                    if (!_terminalSet.Remove(connectedTerminal))
                    {
                        _terminalSet.Add(terminal);
                    }
                }
            }
            // The clump is recorded only after its terminals are folded into the set, so a failed
            // argument check leaves the glob unchanged.
            _clumpList.Add(clump);
        }

        /// <summary>
        /// Returns true if this Glob contains the specified <see cref="Clump"/>.
        /// </summary>
        /// <param name="clump">The <see cref="Clump"/> to look for.</param>
        public bool Contains(Clump clump)
        {
            Verifier.VerifyArgumentIsNotNull(clump, nameof(clump));
            return _clumpList.Contains(clump);
        }

        /// <summary>
        /// Returns true if the given terminal is on the outer perimeter of the Glob.
        /// </summary>
        /// <param name="terminal">The terminal to look for.</param>
        public bool PerimeterContains(Terminal terminal)
        {
            Verifier.VerifyArgumentIsNotNull(terminal, nameof(terminal));
            return _terminalSet.Contains(terminal);
        }
    } // class Glob
} // NationalInstruments.Compiler
