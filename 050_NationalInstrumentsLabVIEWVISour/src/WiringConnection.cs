using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.LabVIEW.VI.Modeling;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Direct wiring connection from a WireableTerminal to another WireableTerminal or a named WireableTerminal on a node.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class WiringConnection
    {
        /// <summary>
        /// A connection names each end either directly as a terminal or as a node with a terminal
        /// name, so it can be stored before the terminal is looked up.
        /// </summary>
        private WireableTerminal _source;
        private Node _sourceNode;
        private string _sourceTermName;

        private WireableTerminal _dest;
        private Node _destNode;
        private string _destTermName;

        /// <summary>
        /// Initializes a new instance of the <see cref="WiringConnection"/> class.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="dest">The destination.</param>
        public WiringConnection(WireableTerminal source, WireableTerminal dest)
        {
            _source = source;
            _dest = dest;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WiringConnection"/> class.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="destNode">The destination node.</param>
        /// <param name="termName">Name of the terminal.</param>
        public WiringConnection(WireableTerminal source, Node destNode, string termName)
        {
            _source = source;
            _destNode = destNode;
            _destTermName = termName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WiringConnection"/> class.
        /// </summary>
        /// <param name="sourceNode">The source node.</param>
        /// <param name="termName">Name of the terminal.</param>
        /// <param name="dest">The destination.</param>
        public WiringConnection(Node sourceNode, string termName, WireableTerminal dest)
        {
            _sourceNode = sourceNode;
            _sourceTermName = termName;
            _dest = dest;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WiringConnection"/> class.
        /// </summary>
        /// <param name="sourceNode">The source node.</param>
        /// <param name="sourceTermName">Name of the source terminal.</param>
        /// <param name="destNode">The destination node.</param>
        /// <param name="destTermName">Name of the destination terminal.</param>
        public WiringConnection(Node sourceNode, string sourceTermName, Node destNode, string destTermName)
        {
            _sourceNode = sourceNode;
            _sourceTermName = sourceTermName;
            _destNode = destNode;
            _destTermName = destTermName;
        }

        /// <summary>
        /// Gets the source.
        /// </summary>
        /// <value>The source.</value>
        public WireableTerminal Source
        {
            // A direct terminal takes priority over the node and name; the name is looked up again
            // on each read, and a failed lookup returns null.
            get
            {
                if (_source != null)
                {
                    return _source;
                }
                if (_sourceNode != null && _sourceTermName != null)
                {
                    WireableTerminal resolvedSource = null;
                    _sourceNode.TryGetWireableTerminal(_sourceTermName, out resolvedSource);
                    return resolvedSource;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the destination.
        /// </summary>
        /// <value>The destination.</value>
        public WireableTerminal Dest
        {
            // Resolved like Source: the direct terminal first, then a lookup by name on the node,
            // which gives null when the name is not found.
            get
            {
                if (_dest != null)
                {
                    return _dest;
                }
                if (_destNode != null && _destTermName != null)
                {
                    WireableTerminal resolvedDest = null;
                    _destNode.TryGetWireableTerminal(_destTermName, out resolvedDest);
                    return resolvedDest;
                }
                return null;
            }
        }

        /// <summary>
        /// Creates the wire.
        /// </summary>
        /// <param name="rootDiagram">The root diagram.</param>
        public void CreateWire(RootDiagram rootDiagram)
        {
            WireableTerminal source = Source;
            WireableTerminal dest = Dest;
            // A missing diagram or an unresolved end skips wire creation without raising an error.
            if (rootDiagram != null && source != null && dest != null)
            {
                try
                {
                    // An InvalidOperationException from WireBetween is swallowed, so a failed
                    // connection produces no wire and the caller is not told.
                    rootDiagram.WireBetween(source, dest);
                }
                catch (InvalidOperationException)
                {
                    //Eat invalid operation exceptions during refactoring
                }
            }
        }

    }
}
