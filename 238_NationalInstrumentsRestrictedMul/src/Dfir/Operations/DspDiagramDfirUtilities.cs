using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.SourceModel;
using Node = NationalInstruments.Dfir.Node;
using Terminal = NationalInstruments.Dfir.Terminal;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations
{
    /// <summary>
    /// Contains methods for working with the token model attributes applied to
    /// DFIR entries.
    /// </summary>
    public static class DspDiagramDfirUtilities
    {
        /// <summary>
        /// Initializes all of the token model attribute tokens in the root.
        /// </summary>
        /// <param name="dfirRoot">The DFIR root.</param>
        public static void SetupDspDfirRootAttributeTokens(this DfirRoot dfirRoot)
        {
            // Creates every named token up front. Later HasNamedBaseAttributeToken checks, such as
            // in GetDiagramAttributes and the dot annotator, only find tokens that exist.
            dfirRoot.GetOrCreateNamedSparseAttributeToken<DiagramAttributes>(DspDiagramAttributeTokenNames.DiagramAttributesTokenName);
            dfirRoot.GetOrCreateNamedSparseAttributeToken<ActorAttributes>(DspDiagramAttributeTokenNames.ActorAttributesTokenName);
            dfirRoot.GetOrCreateNamedSparseAttributeToken<TerminalAttributes>(DspDiagramAttributeTokenNames.TerminalAttributesTokenName);
            dfirRoot.GetOrCreateNamedSparseAttributeToken<DataPortAttributes>(DspDiagramAttributeTokenNames.DataPortAttributesTokenName);
            dfirRoot.GetOrCreateNamedSparseAttributeToken<BehavioralSimulationAttributes>(DspDiagramAttributeTokenNames.BehavioralSimulationAttributesTokenName);
            dfirRoot.GetOrCreateNamedSparseAttributeToken<BreadcrumbsAttribute>(DspDiagramAttributeTokenNames.BreadcrumbAttributesTokenName);
        }

        /// <summary>
        /// Determines whether this <see cref="DfirRoot"/> contains the specified <see cref="Node"/>.
        /// </summary>
        /// <param name="dfirRoot">The <see cref="DfirRoot"/> to search.</param>
        /// <param name="node">The item to search for</param>
        /// <returns><see langword="true"/> if the <see cref="DfirRoot"/> contains
        /// the item; otherwise <see langword="false"/></returns>
        private static bool ContainsNode(this DfirRoot dfirRoot, Node node) => node.DfirRoot.Equals(dfirRoot);

        #region ActorAttributes

        /// <summary>
        /// Gets the actor attributes for the node or Null if the actor
        /// attributes do not exist.
        /// </summary>
        /// <param name="dfirRoot">The DFIR root.</param>
        /// <param name="node">The DFIR node.</param>
        /// <returns>The <see cref="ActorAttributes"/> for the given <see cref="Node"/>.</returns>
        public static ActorAttributes GetActorAttributes(this DfirRoot dfirRoot, Node node)
        {
            ActorAttributes actorAttributes = null;
            if (dfirRoot.ContainsNode(node))
            {
                actorAttributes = dfirRoot.GetOrCreateNamedSparseAttributeToken<ActorAttributes>(DspDiagramAttributeTokenNames.ActorAttributesTokenName)[node];
            }
            return actorAttributes;
        }

        /// <summary>
        /// Gets the actor attributes for the node or Null if the actor
        /// attributes do not exist.
        /// </summary>
        /// <param name="node">The DFIR node.</param>
        /// <returns>The <see cref="ActorAttributes"/> for the given <see cref="Node"/>.</returns>
        public static ActorAttributes GetActorAttributes(this Node node)
        {
            return node.DfirRoot.GetActorAttributes(node);
        }

        /// <summary>
        /// Creates a new instance of <see cref="ActorAttributes"/> for the
        /// given <see cref="Node"/> and assigns it to the specified DFIR node.
        /// </summary>
        /// <param name="dfirNode">The DFIR node to associate the new ActorAttributes.</param>
        /// <param name="sourceNode">The source node to supply the actor name.</param>
        /// <returns>The new ActorAttributes instance.</returns>
        public static ActorAttributes InitializeActorAttributes(this Node dfirNode, NationalInstruments.SourceModel.Node sourceNode)
        {
            // The actor name is the source element's local name joined to its identifier by an
            // underscore. For example, local name Add with identifier 7 gives Add_7.
            var attr = dfirNode.InitializeActorAttributes($"{sourceNode.XmlElementName.LocalName}_{sourceNode.Identifier}");
            // The name is set before the debug proxy id, and a node with no debug proxy gets
            // ContentId.EmptyId.
            attr.DebugProxyId = sourceNode.GetDebugProxyId();
            return attr;
        }

        /// <summary>
        /// Creates a new instance of <see cref="ActorAttributes"/> for the
        /// given <see cref="Node"/> and assigns it to the specified DFIR node.
        /// </summary>
        /// <param name="dfirNode">The DFIR node to associate the new ActorAttributes.</param>
        /// <param name="name">The name of the attribute.</param>
        /// <returns>The new ActorAttributes instance.</returns>
        public static ActorAttributes InitializeActorAttributes(this Node dfirNode, string name)
        {
            var actorAttributesToken = dfirNode.DfirRoot.GetOrCreateNamedSparseAttributeToken<ActorAttributes>(DspDiagramAttributeTokenNames.ActorAttributesTokenName);
            // An existing entry is reused and only its Name is overwritten, so timing and
            // terminals set earlier survive a second call.
            if (actorAttributesToken[dfirNode] == null)
            {
                actorAttributesToken[dfirNode] = new ActorAttributes();
            }
            actorAttributesToken[dfirNode].Name = name;
            // Read back from the token so the caller gets the instance stored for the node,
            // whether it was just created or already present.
            return actorAttributesToken[dfirNode];
        }

        /// <summary>
        /// Creates a new instance of <see cref="ActorAttributes"/> for the
        /// given <see cref="Node"/> and assigns it to the specified DFIR node.
        /// </summary>
        /// <param name="dfirNode">The DFIR node to associate the new ActorAttributes.</param>
        /// <param name="name">The name of the attribute.</param>
        /// <param name="executionTime">Specified execution Time</param>
        /// <param name="initiationInterval">Specified initiation Interval</param>
        /// <returns>The new ActorAttributes instance.</returns>
        public static ActorAttributes InitializeActorAttributes(this Node dfirNode, string name, int executionTime, int initiationInterval)
        {
            var actorAttributes = dfirNode.InitializeActorAttributes(name);
            // Timing is applied after the name, replacing any timing on a reused entry with static
            // values.
            actorAttributes.InitiationInterval = StaticInitiationInterval.Create(initiationInterval);
            actorAttributes.ExecutionTime = StaticExecutionTime.Create(executionTime);
            return actorAttributes;
        }

        /// <summary>
        /// Creates a new instance of <see cref="ActorAttributes"/> for the
        /// given <see cref="Node"/> and assigns it to the specified DFIR node.
        /// </summary>
        /// <param name="dfirNode">The DFIR node to associate the new ActorAttributes.</param>
        /// <param name="sourceNode">The source node to supply the actor name.</param>
        /// <param name="executionTime">Specified execution Time</param>
        /// <param name="initiationInterval">Specified initiation Interval</param>
        /// <returns>The new ActorAttributes instance.</returns>
        public static ActorAttributes InitializeActorAttributes(this Node dfirNode, NationalInstruments.SourceModel.Node sourceNode, int executionTime, int initiationInterval)
        {
            var actorAttributes = dfirNode.InitializeActorAttributes(sourceNode);
            // Same order as the string overload: the source node supplies the name and debug proxy
            // id first, then both timing values are replaced.
            actorAttributes.InitiationInterval = StaticInitiationInterval.Create(initiationInterval);
            actorAttributes.ExecutionTime = StaticExecutionTime.Create(executionTime);
            return actorAttributes;
        }

        #endregion

        #region DataPortAttributes

        /// <summary>
        /// Gets the data access attributes for the data accessor or Null if the data accessor
        /// attributes do not exist.
        /// </summary>
        /// <param name="dfirRoot">The DFIR root.</param>
        /// <param name="dataAccessor">The DFIR data accessor.</param>
        /// <returns>The <see cref="DataPortAttributes"/> for the given <see cref="DataAccessor"/>.</returns>
        public static DataPortAttributes GetDataAccessorAttributes(this DfirRoot dfirRoot, DataAccessor dataAccessor)
        {
            DataPortAttributes dataAccessAttributes = null;
            if (dfirRoot.ContainsNode(dataAccessor))
            {
                dataAccessAttributes = dfirRoot.GetOrCreateNamedSparseAttributeToken<DataPortAttributes>(DspDiagramAttributeTokenNames.DataPortAttributesTokenName)[dataAccessor];
            }
            return dataAccessAttributes;
        }

        /// <summary>
        /// Gets the debug proxy for the node or ContentId.Empty if does not exist..
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns>The content id if available or ContentId.Empty.</returns>
        public static ContentId GetDebugProxyId(this Content node)
        {
            var debugProxy = MultirateDiagram.SourceModel.DebugProxy.FindDebugProxy(node);
            return debugProxy == null ? ContentId.EmptyId : debugProxy.Identifier;
        }

        #endregion

        #region TerminalAttributes

        /// <summary>
        /// Gets the terminal attributes for the terminal or Null if the terminal
        /// attributes do not exist.
        /// </summary>
        /// <param name="dfirRoot">The DFIR root.</param>
        /// <param name="terminal">The DFIR terminal.</param>
        /// <returns>The <see cref="TerminalAttributes"/> for the given <see cref="Terminal"/>.</returns>
        public static TerminalAttributes GetTerminalAttributes(this DfirRoot dfirRoot, Terminal terminal)
        {
            TerminalAttributes terminalAttributes = null;
            // Membership is tested through the parent node because terminals are matched by the
            // root of the node that owns them.
            if (dfirRoot.ContainsNode(terminal.ParentNode))
            {
                terminalAttributes = dfirRoot.GetOrCreateNamedSparseAttributeToken<TerminalAttributes>(DspDiagramAttributeTokenNames.TerminalAttributesTokenName)[terminal];
            }
            return terminalAttributes;
        }

        /// <summary>
        /// Set the terminal attributes for the terminal.
        /// </summary>
        /// <param name="dfirRoot">The DFIR root.</param>
        /// <param name="terminal">The DFIR terminal.</param>
        /// <param name="terminalAttributes">The terminal attributes to set to the terminal.</param>
        public static void SetTerminalAttributes(this DfirRoot dfirRoot, Terminal terminal, TerminalAttributes terminalAttributes)
        {
            // A null terminal is ignored. A null terminalAttributes is still stored, which clears
            // the entry.
            if (terminal != null)
            {
                dfirRoot.GetOrCreateNamedSparseAttributeToken<TerminalAttributes>(DspDiagramAttributeTokenNames.TerminalAttributesTokenName)[terminal] = terminalAttributes;
            }
        }

        /// <summary>
        /// Sets the terminal's token count
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <param name="tokenCount">The ITokenCount to use for this terminal.</param>
        public static void SetTokenCount(this Terminal terminal, ITokenCount tokenCount)
        {
            var dfirRoot = terminal?.DfirRoot;
            if (dfirRoot == null)
            {
                return;
            }
            // Assumes an entry already exists for this terminal. Unlike InitializeActorAttributes,
            // nothing is created here, so a missing entry fails on the property assignment.
            dfirRoot.GetOrCreateNamedSparseAttributeToken<TerminalAttributes>(DspDiagramAttributeTokenNames.TerminalAttributesTokenName)[terminal].TokenCount = tokenCount;
        }

        /// <summary>
        /// Sets the terminal's Parameter Terminal bool
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <param name="isParameterTerminal">The boolean to indicate whether this terminal is a parameter terminal.</param>
        public static void SetIsParameterTerminal(this Terminal terminal, bool isParameterTerminal)
        {
            var dfirRoot = terminal?.DfirRoot;
            if (dfirRoot == null)
            {
                return;
            }
            dfirRoot.GetOrCreateNamedSparseAttributeToken<TerminalAttributes>(DspDiagramAttributeTokenNames.TerminalAttributesTokenName)[terminal].IsParameterTerminal = isParameterTerminal;
        }

        /// <summary>
        /// Sets the terminal's token count
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <param name="tokenCount">The TokenCount to use for this terminal</param>
        public static void SetTokenCount(this Terminal terminal, uint tokenCount)
        {
            // The default count maps to the shared StaticTokenCount.Default instead of a new
            // instance, so only non-default counts allocate through Create.
            terminal.SetTokenCount(tokenCount == StaticTokenCount.DefaultValue ? StaticTokenCount.Default : StaticTokenCount.Create(tokenCount));
        }

        /// <summary>
        /// Gets the terminal's token count
        /// </summary>
        /// <param name="terminal">The terminal to get the token count from.</param>
        /// <returns>The terminal's token count</returns>
        public static uint GetTokenCount(this Terminal terminal)
        {
            var attributes = terminal?.DfirRoot?.GetOrCreateNamedSparseAttributeToken<TerminalAttributes>(DspDiagramAttributeTokenNames.TerminalAttributesTokenName);
            // Yields 0 only when the terminal, its root or the token is null, because ?. then
            // short-circuits the whole chain. A terminal whose root holds no entry for it is not
            // covered by the fallback.
            return attributes?[terminal].TokenCount.SingleValue ?? 0;
        }

        /// <summary>
        /// Sets the terminal's access pattern to be a static value
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <param name="accessPattern">The access pattern to use for this terminal</param>
        public static void SetAccessPattern(this Terminal terminal, AccessPattern accessPattern)
        {
            // Wraps the plain pattern as a static attribute value before storing it.
            terminal.SetAccessPattern(StaticAccessPatternAttributeValue.Create(accessPattern));
        }

        /// <summary>
        /// Sets the terminal's access pattern attribute value
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <param name="accessPatternAttribute">The access pattern attribute value to use for this terminal</param>
        public static void SetAccessPattern(this Terminal terminal, IAccessPatternAttributeValue accessPatternAttribute)
        {
            var dfirRoot = terminal?.DfirRoot;
            if (dfirRoot == null)
            {
                return;
            }
            dfirRoot.GetOrCreateNamedSparseAttributeToken<TerminalAttributes>(DspDiagramAttributeTokenNames.TerminalAttributesTokenName)[terminal].AccessPattern = accessPatternAttribute;
        }

        /// <summary>
        /// Gets the upstream buffer from an input terminal.
        /// </summary>
        /// <param name="terminal">The terminal to query.</param>
        /// <returns>The buffer or <see langword="null"/> if none can be found.</returns>
        public static ChannelAttributes GetUpstreamBuffer(this Terminal terminal)
        {
            // Requires attribute entries for the terminal. A terminal whose parent is in no
            // matching root gets null attributes and throws here.
            return terminal.GetTerminalAttributes().UpstreamBuffer;
        }

        /// <summary>
        /// Gets the terminal attributes for the terminal or Null if the terminal
        /// attributes do not exist.
        /// </summary>
        /// <param name="terminal">The DFIR terminal.</param>
        /// <returns>The <see cref="TerminalAttributes"/> for the given <see cref="Terminal"/>.</returns>
        public static TerminalAttributes GetTerminalAttributes(this Terminal terminal)
        {
            return (terminal.DfirRoot).GetTerminalAttributes(terminal);
        }

        #endregion

        #region Terminal
        public static void SetupDfirTerminal(this Terminal dfirTerm, bool harnessThisTerminal, NationalInstruments.SourceModel.Terminal sourceModelTerminal)
        {
            // An existing source model id is kept; only a terminal without one gets the source
            // terminal's qualified name.
            if (!dfirTerm.HasAnySourceModelIds)
            {
                NationalInstruments.Compiler.DfirSourceModelUtilities.SetSourceModelIds(dfirTerm, sourceModelTerminal);
            }

            // The source terminal's Description becomes the terminal name.
            SetupDfirTerminal(dfirTerm, harnessThisTerminal, sourceModelTerminal.Description);
        }

        /// <summary>
        /// Sets up the Dfir terminal by populating the ActorAttributes terminal coll
        /// and initializing the terminal attributes.
        /// </summary>
        /// <param name="dfirTerm">The dfir terminal.</param>
        /// <param name="harnessThisTerminal">
        /// Whether the child actor's ActorAttributes object should
        /// have this dfir terminal registered to it via it's terminal coll.
        /// </param>
        /// <param name="name">The name of the terminal.</param>
        public static void SetupDfirTerminal(this Terminal dfirTerm, bool harnessThisTerminal, string name)
        {
            // Both the parent's actor attributes and the terminal's attributes must already exist.
            // Harnessing without actor attributes, or any call without terminal attributes,
            // throws.
            var actorAttributes = dfirTerm.DfirRoot.GetActorAttributes(dfirTerm.ParentNode);
            var terminalAttributes = dfirTerm.GetTerminalAttributes();

            if (harnessThisTerminal)
            {
                actorAttributes.AddTerminal(dfirTerm);
            }

            // ElementsPerToken is set only when the parent node can supply it; otherwise the
            // existing value stays.
            if (dfirTerm.ParentNode is IElementsPerTokenNode hasElementsPerTokenMethod)
            {
                terminalAttributes.ElementsPerToken = hasElementsPerTokenMethod.GetElementsPerTokenForTerminal(dfirTerm);
            }

            // The name is always set, even when nothing else changes.
            terminalAttributes.Name = name;
        }

        public static void CloneTerminalAttributesToOtherTerminal(this Terminal dfirTerm, Terminal otherTerminal)
        {
            // A fresh instance is stored on the other terminal so the two terminals never share
            // one attributes object. The source terminal must have attributes.
            var destination = new TerminalAttributes();
            dfirTerm.GetTerminalAttributes().CopyAttributeFieldsTo(destination, new NodeCopyInfo());
            // Uses the other terminal's own root, so the copy may land in a different root than
            // the source.
            otherTerminal.DfirRoot.SetTerminalAttributes(otherTerminal, destination);
        }

        #endregion

        public static BehavioralSimulationAttributes GetBehavioralSimulationAttributes(this DfirRoot dfirRoot)
        {
            // Unlike GetDiagramAttributes, this has no existence check, so calling it creates the
            // token if absent. The entry is keyed on the root itself rather than on a node.
            return dfirRoot.GetOrCreateNamedSparseAttributeToken<BehavioralSimulationAttributes>(DspDiagramAttributeTokenNames.BehavioralSimulationAttributesTokenName)[dfirRoot];
        }

        public static DiagramAttributes GetDiagramAttributes(this DfirRoot dfirRoot)
        {
            // Checks for the token before calling GetOrCreate so that a read never adds the
            // diagram token to a root that lacks it. Such a root gives null.
            return dfirRoot.HasNamedBaseAttributeToken(DspDiagramAttributeTokenNames.DiagramAttributesTokenName)
                ? dfirRoot.GetOrCreateNamedSparseAttributeToken<DiagramAttributes>(DspDiagramAttributeTokenNames.DiagramAttributesTokenName)[dfirRoot]
                : null;
        }

        #region BreadcrumbAttributes

        public static BreadcrumbsAttribute GetBreadcrumbAttributes(this DfirRoot dfirRoot, Node node)
        {
            BreadcrumbsAttribute breadcrumbAttributes = null;
            if (dfirRoot.ContainsNode(node))
            {
                breadcrumbAttributes = dfirRoot.GetOrCreateNamedSparseAttributeToken<BreadcrumbsAttribute>(DspDiagramAttributeTokenNames.BreadcrumbAttributesTokenName)[node];
            }
            return breadcrumbAttributes;
        }

        #endregion

        #region NumericProfiling

        /// <summary>
        /// Gets a bool indicating the include in numeric profiling state of the diagram.
        /// </summary>
        /// <param name="dfirRoot">The DFIR root.</param>
        /// <returns><c>True</c> if the diagram has IncludeInNumericProfiling set; othrwise, <c>False</c>.</returns>
        public static bool IsNumericProfilingActive(this DfirRoot dfirRoot)
        {
            // The profiling flag is read for the root itself.
            return dfirRoot.GetIncludeInNumericProfilingAttribute()[dfirRoot];
        }

        #endregion
    }
}
