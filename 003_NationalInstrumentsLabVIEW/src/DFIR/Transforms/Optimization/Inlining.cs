using NationalInstruments.Core;

namespace NationalInstruments.LabVIEW.DFIR.Transforms.Optimization
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using NationalInstruments.LabVIEW.Compiler.Interfaces;

    /// <summary>
    /// Inlining.
    /// </summary>
    public class Inlining : IDFIRTransform
    {
        private ICompileCache _compileCache;
        private ShouldInline _shouldInline;

        /// <summary>
        /// Initializes a new instance of the <see cref="Inlining" /> class.
        /// </summary>
        public Inlining(ICompileCache compileCache, ShouldInline shouldInline)
        {
            _compileCache = compileCache;
            _shouldInline = shouldInline;
        }

        /// <summary>
        /// Gets the data item from method call.
        /// </summary>
        /// <param name="caller">The caller.</param>
        /// <param name="terminal">The terminal.</param>
        /// <param name="subVI">The sub vi.</param>
        /// <returns>The data item.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        internal DataItem GetDataItemFromMethodCall(MethodCall caller, Terminal terminal, VirtualInstrument subVI)
        {
            int index = caller.GetCallIndexFromTerminal(terminal);
            DataItemConnectorPaneConfiguration config;

            if (terminal.Direction == Direction.Output)
            {
                config = DataItemConnectorPaneConfiguration.Output;
            }
            else
            {
                config = DataItemConnectorPaneConfiguration.Input;
            }

            // An item set to InputOutput matches either direction; otherwise its configuration must match
            // the terminal's direction. Find returns null when nothing matches, and that null is
            // what Inline then looks up in the copy mapping.
            return ListHelper.Find(subVI.DataItems, di => di.ConnectorPaneIndex == index && (di.ConnectorPaneConfiguration == DataItemConnectorPaneConfiguration.InputOutput || di.ConnectorPaneConfiguration == config));
        }

        /// <summary>
        /// Inlines the specified caller.
        /// </summary>
        /// <param name="caller">The caller.</param>
        /// <param name="subVI">The sub vi.</param>
        internal Diagram Inline(MethodCall caller, VirtualInstrument subVI)
        {
            // create frames to copy into
            Frame frame1 = Frame.Create(caller.ParentDiagram);
            Frame frame2 = Frame.Create(caller.ParentDiagram);
            Frame frame3 = Frame.Create(caller.ParentDiagram);

            // The order connections sequence the three frames: frame1 writes the callee's data
            // items, frame2 runs the copied body, frame3 reads its results.
            Node.CreateOrderConnection(frame1, frame2);
            Node.CreateOrderConnection(frame2, frame3);
            var info = frame2.Diagram.CopyNodesFromDiagram(subVI.BlockDiagram);

            foreach (var term in caller.Terminals)
            {
                var di = GetDataItemFromMethodCall(caller, term, subVI);
                var copiedDataItem = info.GetMappingFor(di);
                if (copiedDataItem != null)
                {
                    if (term.IsConnected)
                    {
                        // The caller's input terminals take data into the callee, so they are
                        // written in frame1; the caller's output terminals carry results out, so
                        // they are read in frame3.
                        var diagram = term.Direction == Direction.Input ? frame1.Diagram : frame3.Diagram;
                        var accessor = DataAccessor.Create(diagram, copiedDataItem, term.Direction);
                        var connectedTerm = term.ConnectedTerminal;
                        // The caller's wire is moved off the call terminal and onto the accessor,
                        // so nothing remains attached when the call is destroyed.
                        connectedTerm.Disconnect();
                        connectedTerm.WireTo(accessor.Terminal);
                    }
                    else if (term.Direction == Direction.Input)
                    {
                        var newInitAccessor = DataAccessor.Create(frame1.Diagram, copiedDataItem, Direction.Input);
                        var newInitConstant = Constant.Create(frame1.Diagram, copiedDataItem.DefaultValue ?? copiedDataItem.DataType.CreateDefaultValue());
                        newInitConstant.OutputTerminal.WireTo(newInitAccessor.Terminal);
                    }
                }
            }

            foreach (var di in subVI.VI.DataItems)
            {
                // An index of -1 marks an item that is not on the connector pane. It is reset to
                // its default value on every inlined call.
                if (di.ConnectorPaneIndex == -1)
                {
                    var copiedDataItem = info.GetMappingFor(di);
                    if (copiedDataItem != null)
                    {
                        var newInitAccessor = DataAccessor.Create(frame1.Diagram, copiedDataItem, Direction.Input);
                        var newInitConstant = Constant.Create(frame1.Diagram, copiedDataItem.DefaultValue ?? copiedDataItem.DataType.CreateDefaultValue());
                        newInitConstant.OutputTerminal.WireTo(newInitAccessor.Terminal);
                    }
                }
            }

            // The call is destroyed only after all of its wires have been moved to the new
            // accessors.
            caller.UnwireAndDestroy();

            return frame2.Diagram;
        }

        /// <summary>
        /// Determines whether [can inline] [the specified sub vi].
        /// </summary>
        /// <param name="subVI">The sub vi.</param>
        /// <returns>
        /// 	<c>true</c> if [can inline] [the specified sub vi]; otherwise, <c>false</c>.
        /// </returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        internal bool IsInlineable(VirtualInstrument subVI)
        {
            // Only reentrant subVIs are copied. Each call then gets its own copy of the data
            // items.
            return subVI != null && subVI.IsReentrant;
        }

        public void Execute(VirtualInstrument dfirVI)
        {
            // Seeded with every call in the top diagram. Calls found inside each newly inlined
            // body are appended, so nested reentrant calls are inlined in turn; a call whose target
            // is already being inlined further up its chain is left as a call.
            List<MethodCall> worklist = dfirVI.BlockDiagram.GetAllNodes().OfType<MethodCall>().ToList();
            var inlinedChain = new Dictionary<MethodCall, HashSet<string>>();

            // Count is re-read on every pass because the list grows inside the loop.
            for (int i = 0; i < worklist.Count; i++)
            {
                MethodCall caller = worklist[i];
                string targetName = caller.TargetName.ToString();
                HashSet<string> chain;
                if (!inlinedChain.TryGetValue(caller, out chain))
                {
                    chain = new HashSet<string>();
                }
                // The target may not resolve to a subVI; IsInlineable rejects a null result, so
                // such calls stay as they are.
                VirtualInstrument subVI = _compileCache.GetSourceDFIRFor(targetName);

                if (_shouldInline(caller) && IsInlineable(subVI) && !chain.Contains(targetName))
                {
                    var modified = Inline(caller, subVI);
                    var nestedChain = new HashSet<string>(chain) { targetName };
                    foreach (var nested in modified.GetAllNodes().OfType<MethodCall>())
                    {
                        inlinedChain[nested] = nestedChain;
                    }

                    worklist.AddRange(modified.GetAllNodes().OfType<MethodCall>());
                }
            }
        }
    }

    public delegate bool ShouldInline(MethodCall caller);
}
