using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.LabVIEW.DFIR;

namespace NationalInstruments.LabVIEW.Compiler
{
    /// <summary>
    /// "Globs" are the outputs from the Globber transform, and represent abstract code execution
    /// planning for the DFIR code that the Globber transforms.  
    /// A "glob" is a collection of SIL clumps.  By default, each clump found by the Clumper
    /// gets a 1:1 mapping to a similar "Glob".  However, it is possible to "share" code between
    /// an execution flow and a generated case inside of its containing diagram by taking as
    /// input the "ClumpAssigner" object.
    /// If this is done, the same SIL Clump will potentially be added to two globs.
    /// Glob creation cannot occur without having already done Clumper.  During the Clumper,
    /// one clump is assigned to an execution flow in another clump belonging to the same
    /// structure.  More than one execution flow can be executed by a clump belonging to another
    /// flow, hence Clump.DownstreamClumps.Count can and will be > 1.  Only one of those
    /// flows will be "sharing" or "owned" by the upstream execution flow.  Hence, in this case,
    /// the SIL Clump is in two "Globs".
    /// </summary>
    public class Glob
    {
        /// <summary>
        /// List of Clumps assigned to this glob.
        /// The order of these clumps is not important.
        /// </summary>
        private List<Clump> _clumpList;

        /// <summary>
        /// Set of terminals exposing a glob.
        /// This is basically a "perimeter" of the glob.  Object identity matters
        /// with this set.
        /// </summary>
        private HashSet<Terminal> _terminalSet;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Glob()
        {
            // Both collections start empty, so a fresh glob has no clumps and no perimeter until
            // AddClump is called.
            _clumpList = new List<Clump>();
            _terminalSet = new HashSet<Terminal>();
        }

        /// <summary>
        /// Readonly collection of Clumps encapulsated in this glob.
        /// </summary>
        public ReadOnlyCollection<Clump> Clumps
        {
            get
            {
                // A read-only view over the live list: callers cannot add clumps, but they see
                // clumps added later.
                return _clumpList.AsReadOnly();
            }
        }

        /// <summary>
        /// A copy of the "exposed terminals" of the glob.
        /// </summary>
        public HashSet<Terminal> ConnectedPerimeterTerminals
        {
            get
            {
                // A copy is returned so callers cannot change the perimeter; editing the result
                // does not affect the glob.
                return new HashSet<Terminal>(_terminalSet);
            }
        }

        /// <summary>
        /// Add a SIL Clump to this glob.
        /// </summary>
        /// <param name="clump">The SIL Clump to add.</param>
        public void AddClump(Clump clump)
        {
            Verifier.VerifyArgumentIsNotNull(clump, "clump");
            // Adding the same clump twice is rejected, because a second pass would cancel
            // perimeter terminals it had already added.
            Verifier.Verify(clump, !_clumpList.Contains(clump), ExceptionGenerator.Argument, "clump");

            // Update _terminalSet with the perimeter terminals of the clump.
            foreach (var terminal in clump.PerimeterTerminals)
            {
                // An unconnected terminal has no other end inside the glob, so it always stays on
                // the perimeter.
                if (!terminal.IsConnected)
                {
                    _terminalSet.Add(terminal);
                    continue;
                }

                // Use a shared terminal as an optimization so we don't call ConnectedTerminal multiple times.
                var connectedTerminal = terminal.ConnectedTerminal;

                // If the terminal is connected to another terminal that's already in the glob
                if (_terminalSet.Contains(connectedTerminal))
                {
                    // We can now remove that terminal from the perimeter, because
                    // both terminals on the ends of that wire belong to the same glob.
                    _terminalSet.Remove(connectedTerminal);
                    // The terminal itself is not added either; with both wire ends inside, the
                    // wire disappears from the perimeter. Example: clump A exposes output t1 wired
                    // to t2 on clump B; adding A puts t1 in the set, adding B removes t1 and skips
                    // t2.
                    continue;
                }

                // Otherwise, the wire is a boundary, make it part of the perimeter.
                _terminalSet.Add(terminal);
            }

            // Record the clump as part of this glob.
            _clumpList.Add(clump);
        }

        /// <summary>
        /// Check for a Clump being contained by this Glob.
        /// </summary>
        /// <param name="clump">The clump to check for.</param>
        /// <returns>True if the Clump is contained by this Glob, otherwise false.</returns>
        public bool Contains(Clump clump)
        {
            Verifier.VerifyArgumentIsNotNull(clump, "clump");
            return _clumpList.Contains(clump);
        }

        /// <summary>
        /// Check for a Terminal being on the perimeter of this Glob.
        /// </summary>
        /// <param name="terminal">The terminal to check for.</param>
        /// <returns>True if the Terminal is one of the perimeter terminals of this Glob, otherwise false.</returns>
        public bool PerimeterContains(Terminal terminal)
        {
            Verifier.VerifyArgumentIsNotNull(terminal, "terminal");
            return _terminalSet.Contains(terminal);
        }
    }
}
