using System.Linq;
using NationalInstruments.SourceModel.DataTypes;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// A ConfigurableGlobal is a node that can be configured to be any number of
    /// known globals.
    /// </summary>
    public class ConfigurableGlobal : Node
    {
        /// <summary>
        /// The string used when asking this ConfigurableGlobal to identify itself as
        /// a datalog global stop condition.
        /// </summary>
        public const string DatalogGlobalStopCondition = "X3DatalogGlobalStopCondition";

        /// <summary>
        /// The string used when asking this ConfigurableGlobal to identify itself as
        /// a datalog local stop condition.
        /// </summary>
        public const string DatalogLocalStopCondition = "X3DatalogLocalStopCondition";

        /// <summary>
        /// The string used when asking this ConfigurableGlobal to identify itself as
        /// a datalog asynchronous trigger.
        /// </summary>
        public const string DatalogAsynchronousTrigger = "X3DatalogAsynchTrigger";

        /// <summary>
        /// The string used when asking this ConfigurableGlobal to identify itself as
        /// a datalog mutex.
        /// </summary>
        public const string DatalogMutexName = "X3DatalogMutex";

        /// <summary>
        /// The string the used when asking this ConfigurableGlobal to identify itself as
        /// a datalog file name.
        /// </summary>
        public const string DatalogFileName = "X3DatalogFileName";

        /// <summary>
        /// The string used when asking this ConfigurableGlobal to identify itself as
        /// a datalog IIC.
        /// </summary>
        public const string DatalogIICName = "X3DatalogIIC";

        /// <summary>
        /// The string used when asking this ConfigurableGlobal to identify itself as
        /// a datalog IIC Loop Stop Condition.
        /// </summary>
        public const string DatalogIICLoopStopCondition = "X3DatalogIICLoopStopCondition";

        /// <summary>
        /// The parent diagram.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
#pragma warning disable 169

        private Diagram _diagram;
#pragma warning restore 169

        /// <summary>
        /// The old ConfigurableGlobal to copy.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
#pragma warning disable 169

        private ConfigurableGlobal _configurableGlobal;
#pragma warning restore 169

        /// <summary>
        /// The copy information.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
#pragma warning disable 169

        private NodeCopyInfo _copyInfo;
#pragma warning restore 169

        /// <summary>
        /// Constructs a copy of a node that already exists.
        /// </summary>
        /// <param name="diagram">The parent diagram of the copy.</param>
        /// <param name="configurableGlobal">The ConfigurableGlobal to copy.</param>
        /// <param name="copyInfo">The copy info.</param>
        public ConfigurableGlobal(Diagram diagram, ConfigurableGlobal configurableGlobal, NodeCopyInfo copyInfo)
            : base(diagram, configurableGlobal, copyInfo)
        {
            // These fields are stored but never read by any code in this class.
            _diagram = diagram;
            _configurableGlobal = configurableGlobal;
            _copyInfo = copyInfo;
            // The identifier decides what this global is, so the copy reuses it as is instead of
            // resetting it.
            this.Identifier = configurableGlobal.Identifier;
        }

        /// <summary>
        /// Creates a new instance of a ConfigurableGlobal.
        /// </summary>
        /// <param name="diagram">The parent <see cref="Diagram"/> that the ConfigurableGlobal is dropped into.</param>
        /// <param name="identifier">The identifier for this ConfigurableGlobal.  This needs
        /// to match one of the known identifiers for a ConfigurableGlobal (e.g. X3DatalogFileName)</param>
        /// <param name="numTerminals">The number of terminals that the ConfigurableGlobal should have based on the identifier</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "num", Justification = "TODO")]
        public ConfigurableGlobal(Diagram diagram, string identifier, int numTerminals)
            : base(diagram)
        {
            // The base constructor is given the diagram before this assignment, so the node is
            // already attached when the field is set.
            _diagram = diagram;
            // The identifier is not checked against the Datalog constants above, so any string is
            // accepted here.
            this.Identifier = identifier;

            // The terminal count is left for the caller to match to the identifier; zero gives a
            // node with no terminals.
            for (int i = 0; i < numTerminals; i++)
            {
                // The direction is left as Unknown, so each terminal's direction has to be set
                // later by whoever configures the node.
                CreateTerminal(Direction.Unknown);
            }
        }

        /// <summary>
        /// The identifier for this ConfigurableGlobal.  The identifier determines what this
        /// option actually is.
        /// </summary>
        public string Identifier { get; set; }

        /// <summary>
        /// Copies the Node into the new parent Node.
        /// </summary>
        /// <param name="newParentNode">The Node where this is to be copied.</param>
        /// <param name="copyInfo">The copy info.</param>
        /// <returns>The new Node.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ConfigurableGlobal((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Whether or not nodes of this type causes side effects at runtime.
        /// </summary>
        public override bool CausesRuntimeSideEffects
        {
            get
            {
                // This always returns true, so the node is kept in order with other side-effecting
                // nodes and is never treated as pure.
                return true;
            }
        }

        /// <summary>
        /// Whether or not nodes of this type causes invariant side effects.
        /// </summary>
        public override bool CausesVIInvariantSideEffects
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Whether or not nodes of this type reads state from a runtime environment.
        /// </summary>
        public override bool ReliesOnRuntimeState
        {
            // Reading runtime and invariant state, together with the side effects, keeps this node
            // fixed in its place in the graph.
            get { return true; }
        }

        /// <summary>
        /// Whether or not nodes of this type reads state from an invariant environment.
        /// </summary>
        public override bool ReliesOnVIInvariantState
        {
            get { return true; }
        }

        /// <summary>
        /// Whether or not nodes of this type yields.
        /// </summary>
        public override bool IsYielding { get { return false; } }

        /// <summary>
        /// Accepts a visitor that will visit this ConfigurableGlobal node.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitConfigurableGlobal(this);
        }

        /// <summary>
        /// Static method to create a ConfigurableGlobal
        /// </summary>
        /// <param name="diagram">The Diagram to associate this node with.</param>
        /// <param name="identifier">The identifier of this node.  The identifier determines what this node
        /// actually is.  At this point, the only possible identifiers that could be valid are:
        /// X3Datalog* (for all the X3Datalog components)</param>
        /// <param name="terminalCount">The number of terminals that this node should have based on the
        /// identifier being passed in.</param>
        /// <returns>The new instance of a ConfigurableGlobal.</returns>
        public static ConfigurableGlobal Create(Diagram diagram, string identifier, int terminalCount)
        {
            // Unlike the other Create methods, this one does not check the diagram for null before
            // constructing.
            return new ConfigurableGlobal(diagram, identifier, terminalCount);
        }
    }
}
