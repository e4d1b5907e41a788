using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;

using NationalInstruments.AutoLayout;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

using Point = System.Drawing.Point;
using Terminal = NationalInstruments.Conversion.Classic.Heap.Terminal;
using Node = NationalInstruments.SourceModel.Node;
using Diagram = NationalInstruments.SourceModel.Diagram;
using AutoLayoutBaseContext = NationalInstruments.AutoLayout.StagingAutoLayoutContext;
using AutoLayoutOperations = NationalInstruments.AutoLayoutFramework.Wiring.AutoLayoutOperations;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// This class manages auto layout related tasks through the course of a conversion. It handles the following tasks:
    /// Create auto layout contexts for BD and FP respectively
    /// Keep track of both bounds and the ClusterId based on which layouter is going to do layout around
    /// Create straight edge pairs based on the original layout and keep track of the edges for auto layout.
    /// Handle the margin which acts as a mirroring for the actual geometry.
    /// Do the actual AutoLayout action on BD and FP.
    /// </summary>
    public class AutoLayoutContext
    {
        /// <summary>
        /// Maintain the bounds mapping and the ClusterId mapping for the root diagram of VI.
        /// </summary>
        private SourceModelDiagramAutoLayoutContext _diagramAutoLayoutContext;

        /// <summary>
        /// Maintain the bounds mapping for the FP. We don't care about ClusterID for the FP because the FP is from old data and will be reused directly.
        /// </summary>
        private SourceModelPanelAutoLayoutContext _panelAutoLayoutContext;

        /// <summary>
        /// The next gen definition we are going to convert into.
        /// </summary>
        private readonly NextGenDefinition _nextGenDefinition;

        /// <summary>
        /// Whether we are going to layout the BD of this VI or not.
        /// When it is true, we do the layout, then clean up the source geometry, and had everything into the heap to continue with conversion.
        /// </summary>
        private readonly bool _isDiagramAutoLayoutEnabled;

        /// <summary>
        /// The name of the layout algorithm that we are going to use for auto layout.
        /// </summary>
        private readonly string _layoutAlgorithmName;

        /// <summary>
        /// The host system runs on.
        /// </summary>
        private readonly ICompositionHost _host;

        /// <summary>
        /// The cluster Id address we are working on. 
        /// </summary>
        private int _currentClusterId;

        /// <summary>
        /// A counter to create unique cluster id.
        /// </summary>
        private int _clusterIdCounter;

        /// <summary>
        /// The original bounds of the object we are currently converting.
        /// </summary>
        private Rectangle _boundsOfObjectUnderConversion;

        /// <summary>
        /// The evaluation flag to avoid repeat evaluation.
        /// </summary>
        private bool _boundsOfObjectUnderConversionEvaluated;
        
        /// <summary>
        /// The reference to the basic object we are currently converting.
        /// </summary>
        private BasicObject _objectUnderConversion;

        // Consts for the bounds mapping of the FP
        private const int FrontPanelLeftMargin = 100;
        /// <summary>
        /// The diagram and panel contexts are created lazily on first access and then reused, so
        /// settings applied in the prepare methods happen once per instance.
        /// </summary>
        private const int FrontPanelTopMargin = 30;

        /// <summary>
        /// A stack that tracks all the ClusterID creation so they can be popped out when reach the end of a diagram.
        /// </summary>
        private readonly Stack<int> _clusterIdStack = new Stack<int>();

        /// <summary>
        /// A stack that tracks all the basic objects we are going to convert, so they can be popped out when reach the end of a diagram.
        /// </summary>
        private readonly Stack<BasicObject> _objectUnderConversionStack = new Stack<BasicObject>();

        /// <summary>
        /// Keeps the Unique ID to ClusterId mapping so that all the object with the same parent, if not 
        /// specifically treated or assigned, will share the same ClusterID.
        /// </summary>
        private readonly Dictionary<int, int> _uniqueIdToClusterIdMap = new Dictionary<int, int>();

        /// <summary>
        /// Supplies the bounds mapping of BD to the ExpressVIScriptEngine. This is to make
        /// sure the ExpressVIs' arguments can be correctly kept when Autolayout is on.
        /// </summary>
        /// <remarks>
        /// The key of the Dictionary is the source id of the objects.
        /// </remarks>
        public IReadOnlyDictionary<string, SMRect> OriginalDiagramBoundsMapping => new System.Collections.ObjectModel.ReadOnlyDictionary<string, SMRect>(DiagramAutoLayoutContext.NodeIdToTargetBoundsMap);

        /// <summary>
        /// Provides access to the bounds and ClusterID mapping for BD.
        /// </summary>
        private SourceModelDiagramAutoLayoutContext DiagramAutoLayoutContext
        {
            get
            {
                // Every access goes through the prepare method, which creates the context on first
                // use; callers never see a null context.
                return PrepareDiagramAutoLayoutContext();
            }
        }

        /// <summary>
        /// Provides access to the bounds mapping for FP.
        /// </summary>
        private SourceModelPanelAutoLayoutContext PanelAutoLayoutContext
        {
            get
            {
                return PreparePanelAutoLayoutContext();
            }
        }

        /// <summary>
        /// The original bounds of the object we are currently converting, evaluated on first use.
        /// </summary>
        private Rectangle BoundsOfObjectUnderConversion
        {
            get
            {
                // The flag is reset whenever the object under conversion changes, so GetBounds
                // runs at most once per object until the next begin or end call.
                if (!_boundsOfObjectUnderConversionEvaluated)
                {
                    // The flag is set before GetBounds runs, so a failing or reentrant evaluation
                    // does not retry for the same object.
                    _boundsOfObjectUnderConversionEvaluated = true;
                    _boundsOfObjectUnderConversion = GetBounds(_objectUnderConversion);
                }
                return _boundsOfObjectUnderConversion;
            }
        }

        /// <summary>
        /// Create an AutoLayoutContext for the passed in NextGenDefinition.
        /// </summary>
        /// <param name="nextGenDefinition">The next gen definition we are going to convert into.</param>
        /// <param name="host">The host that instantiates this object.</param>
        internal AutoLayoutContext(NextGenDefinition nextGenDefinition, ICompositionHost host)
        {
            _nextGenDefinition = nextGenDefinition;
            _host = host;
            var shared = _host.GetSharedExportedValue<ConvertSettings>();
            // The same setting gates both block diagram and front panel layout, so disabling
            // diagram cleanup also skips front panel layout.
            _isDiagramAutoLayoutEnabled = !shared.DoNotCleanUpBlockDiagram;
            _layoutAlgorithmName = shared.LayoutAlgorithmName;
        }

        /// <summary>
        /// A method to set the horizontal edges and the vertical edges in the AutoLayoutContext.
        /// </summary>
        /// <param name="signal">The original signal on the legacy Wire.</param>
        /// <param name="wire">The converted next gen wire.</param>
        /// <param name="terminalMapping">The ITerminalMapping.</param>
        internal void TrackStraightEdges(Signal signal, Wire wire, ITerminalMapping terminalMapping)
        {
            // If the edge is already defined horizontal or vertical (e.g. filters), we will skip the check and setting
            if (!DiagramAutoLayoutContext.IsMarkedAsHorizontalEdge(wire.Identifier.IdToString()))
            {
                TrackStraightBranches(wire, signal, terminalMapping);
            }
        }

        public void AddOrUpdateOriginalBoundsMapping(ContentId contentId)
        {
            // Only the position is kept; zero width and height make the helper skip the bounds map
            // and record just the cluster id.
            AddOrUpdateOriginalBoundsMapping(contentId.IdToString(), new SMRect(BoundsOfObjectUnderConversion.X, BoundsOfObjectUnderConversion.Y, 0, 0));
        }

        public void AddOrUpdateOriginalBoundsMapping(ContentId contentId, SMRect originalBounds)
        {
            AddOrUpdateOriginalBoundsMapping(contentId.IdToString(), originalBounds);
        }

        public void AddOrUpdateOriginalBoundsMappingPanelItem(ContentId contentId, SMRect originalBounds)
        {
            PanelAutoLayoutContext.SetTargetBounds(contentId.IdToString(), originalBounds);
        }

        public bool TryGetMappedBoundsForPanelItem(ContentId contentId, out SMRect mappedRect)
        {
            return PanelAutoLayoutContext.TryGetTargetBounds(contentId.IdToString(), out mappedRect);
        }

        /// <summary>
        /// This method is to create mapping for the FlatSequenceStructure element being pipelined. While all the Frames under it are placed in the same ID location of the legacy element.
        /// This is a hack because auto layout context doesn't support multiple bounds in the future to continue the work.
        /// </summary>
        /// <remarks>
        /// For this hack, we create an ID suffixed with the frame number to track the LineSpacings. (Example: the flat sequence ID is YYYYYY, the first LineSpacing is YYYYYY_0, the second is YYYYYY_1 and so on)
        /// We are making a key for that. Note that this key by default is not being tracked either by FP, BD, Structure, or Node. So there may exist side effect if we ever need to know about the existence of the key.
        /// Because the Id of the key and the Id of the flatsequence are stored together, you can re-target the bounds to the key. and if need to know about the flat sequence, you can simply cut the '_' and postfix.
        /// </remarks>
        public void AddOrUpdateOriginalFrameBoundsMapping(ContentId flatSequenceContentId, int frameNumber, Rectangle originalBounds)
        {
            // The frame number is passed with the flat sequence id so each frame gets its own
            // entry instead of overwriting the sequence's bounds.
            DiagramAutoLayoutContext.SetTargetBounds(flatSequenceContentId.IdToString(), frameNumber, new SMRect(originalBounds.X, originalBounds.Y, originalBounds.Width, originalBounds.Height));
        }

        /// <summary>
        /// Helper method to set the original bounds into the mapping and set the ClusterId into the mapping.
        /// </summary>
        /// <param name="idStr">The string of Id</param>
        /// <param name="originalBounds">The original bounds of the converted object.</param>
        private void AddOrUpdateOriginalBoundsMapping(string idStr, SMRect originalBounds)
        {
            // A rectangle with both width and height zero carries only a point, so it is not
            // stored as target bounds; the cluster id is still recorded below.
            if (originalBounds.Width != 0 || originalBounds.Height != 0) //Ignore potential line actuator
            {
                DiagramAutoLayoutContext.SetTargetBounds(idStr, originalBounds);
            }
            // Invariant culture keeps the cluster id string independent of the machine locale, so
            // equal ids always compare equal.
            DiagramAutoLayoutContext.SetClusterId(idStr, _currentClusterId.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// This method prepare the ClusterID and the original bounds of the nodes. Note this shift the responsibility of calculating bounds from nodes to the
        /// contexts. This eliminates the intrusion of xnode build into nodes but introduce more passing of the heap.
        /// </summary>
        /// <param name="basicObject">The basic object that needs to be tracked and assigned.</param>
        public void OnBeginConversion(BasicObject basicObject)
        {
            // If the cluster id of this object is not tracked yet, we are going to track it up and increment the counter
            if(!_uniqueIdToClusterIdMap.TryGetValue(basicObject.UniqueID, out _currentClusterId))
            {
                // Ids start at 1 because the counter is pre-incremented; 0 is what OnEndConversion
                // assigns when the stack is empty.
                _currentClusterId = ++_clusterIdCounter;
                // Later calls for the same UniqueID reuse this id, so repeated begin calls for one
                // object never allocate a new cluster.
                _uniqueIdToClusterIdMap[basicObject.UniqueID] = _currentClusterId;
            }

            // The flag stays true only when the same object is begun again, which keeps its cached
            // bounds; a different object forces re-evaluation.
            _boundsOfObjectUnderConversionEvaluated = (_objectUnderConversion == basicObject);
            // Both stacks are pushed together so OnEndConversion can pop them in step.
            _clusterIdStack.Push(_currentClusterId);
            _objectUnderConversionStack.Push(basicObject);
            _objectUnderConversion = basicObject;
        }

        /// <summary>
        /// Clean up the tracking structures and provide a return path for the next ClusterID allocation.
        /// </summary>
        /// <param name="basicObject">the basic object currently converting.</param>
        public void OnEndConversion(BasicObject basicObject)
        {
           // With an empty stack the current cluster id falls back to 0 and the object under
           // conversion to null, so unbalanced end calls do not throw.
           _currentClusterId = 0;
            if (_clusterIdStack.Any())
            {
                // The id pushed by the matching begin call is popped, and the enclosing object's
                // id, if any, is restored in last-in, first-out order.
                _clusterIdStack.Pop();
                _currentClusterId = _clusterIdStack.Any() ? _clusterIdStack.Peek() : 0;
            }
            _objectUnderConversion = null;

            if (_objectUnderConversionStack.Any())
            {
                _objectUnderConversionStack.Pop();
                _objectUnderConversion = _objectUnderConversionStack.Any() ? _objectUnderConversionStack.Peek() : null;
                // Bounds are recomputed lazily for the restored object because the cached
                // rectangle belonged to the object just finished.
                _boundsOfObjectUnderConversionEvaluated = false;
            }
        }

        /// <summary>
        /// This method track the original bounds and create mapping in the autolayout context for passed in id.
        /// </summary>
        /// <param name="contentId">The Content ID that is going to get tracked for bounds.</param>
        /// <param name="originalBounds">The original bounds of the converted object.</param>
        public void AddOrUpdateOriginalBoundsMapping(ContentId contentId, Rectangle originalBounds)
        {
            AddOrUpdateOriginalBoundsMapping(contentId, new SMRect(originalBounds.X, originalBounds.Y, originalBounds.Width, originalBounds.Height));
        }

        /// <summary>
        /// This method tracks original bounds for a label which tend to lost due to label refactoring and description separation.
        /// </summary>
        public void AddOriginalBoundsForNewLabel(Node node, DiagramLabel label)
        {
            //Since we are using join layouter, we are not going to need to force track bounds for new label.
        }

        /// <summary>
        /// This method prepares the front panel transaction and when we have the transaction, do the auto layout on FP.
        /// </summary>
        /// <param name="autoLayoutTransactionPurpose"> The TransactionPurpose of the transaction in which performing autolayout.</param>
        public void DoFrontPanelAutoLayout(TransactionPurpose autoLayoutTransactionPurpose)
        {
            // Returning here leaves every front panel item at its converted position with no
            // margin shift.
            if (!_isDiagramAutoLayoutEnabled)
            {
                return;
            }

            // The margin shift must be applied to the target bounds before the layouter reads
            // them.
            UpdateMappedBoundsForMargin();

            using (var transaction = ClassicConversionHelpers.BeginConversionTransaction(this._nextGenDefinition.VirtualInstrumentDefinition.TransactionManager, "Diagram AutoLayout", autoLayoutTransactionPurpose))
            {
                transaction.AddTag(
                    new AutoLayoutTag(
                        restrictionEnabled: false,
                        correctTextSizeEnabled: false,
                        operations: AutoLayoutOperations.FullAutoLayout));
                // The layouter applies its changes inside the open transaction, so they are
                // committed together with the tag above.
                _host.GetSharedExportedValue<AutoLayoutManager>().DoLayout(this._nextGenDefinition.FrontPanel, PanelAutoLayoutContext);

                transaction.Commit();
            }
        }

        private void UpdateMappedBoundsForMargin()
        {
            var mappedItems = new List<Tuple<Content, SMRect>>();
            // Only direct children of the front panel that have tracked bounds are shifted;
            // untracked items keep their positions.
            foreach (var item in this._nextGenDefinition.FrontPanel.Children.OfType<Content>())
            {
                SMRect mappedRect;
                if (PanelAutoLayoutContext.NodeIdToTargetBoundsMap.TryGetValue(item.Identifier.ToParsableString(), out mappedRect))
                {
                    mappedItems.Add(new Tuple<Content, SMRect>(item, mappedRect));
                }
            }

            if (mappedItems.Any())
            {
                var minimumX = mappedItems.Select(a => a.Item2.X).Min();
                var minimumY = mappedItems.Select(a => a.Item2.Y).Min();

                // Moves the top-left tracked item to the margin while keeping relative spacing;
                // for example, a minimum X of 250 gives an offset of -150, so that item lands at X
                // 100.
                var offsetX = FrontPanelLeftMargin - minimumX;
                var offsetY = FrontPanelTopMargin - minimumY;

                foreach (var item in mappedItems)
                {
                    PanelAutoLayoutContext.SetTargetBounds(item.Item1.Identifier.ToParsableString(), item.Item2.OffsetBy(offsetX, offsetY));
                }
            }
        }

        /// <summary>
        /// This method prepares the block diagram transaction and when we have the transaction, do the auto layout on BD.
        /// </summary>
        public void DoBlockDiagramAutoLayout()
        {
            // The setting is logged before the early return, so it is recorded even when layout is
            // skipped.
            TestLogger.LogCommandLine("DoNotCleanUpBlockDiagram", !_isDiagramAutoLayoutEnabled);
            if (!_isDiagramAutoLayoutEnabled)
            {
                return;
            }

            // The debug dump path must be set on the context before layout runs, so the dump can
            // capture this layout pass.
            using (var transaction = ClassicConversionHelpers.BeginConversionTransaction(this._nextGenDefinition.VirtualInstrumentDefinition.TransactionManager, "Diagram AutoLayout", TransactionPurpose.DebugOrOtherMajorModifications))
            {
                // When the debug folder exists, dump the debug json information to assist analyzing.
                DumpDebugJsonFiles(this._nextGenDefinition.VirtualInstrumentDefinition.Name.ToString(), DiagramAutoLayoutContext);
                transaction.AddTag(
                    new AutoLayoutTag(
                        restrictionEnabled: false,
                        correctTextSizeEnabled: false,
                        operations: AutoLayoutOperations.FullAutoLayout));
                // The non-transacted layout call relies on the surrounding transaction for its
                // edits, so the commit below applies them.
                _host.GetSharedExportedValue<AutoLayoutManager>().DoLayoutNonTransacted(this._nextGenDefinition.BlockDiagram, DiagramAutoLayoutContext);

                transaction.Commit();
            }
        }

        /// <summary>
        /// This command rebends wires that terminate at the root BD and its descendants to fit them onto the grid, and tries to re-align the other end of wires that terminate at
        /// structures to reduce stumps.
        /// </summary>
        public void CleanUpBlockDiagramWires()
        {
            using (var transaction = ClassicConversionHelpers.BeginConversionTransaction(this._nextGenDefinition.VirtualInstrumentDefinition.TransactionManager, "Wire Cleanup", TransactionPurpose.DebugOrOtherMajorModifications))
            {
                // Nested diagrams are handled before their parent, so the parent's wires are
                // rerouted after the terminals of the inner structures have settled.
                CleanUpWires(this._nextGenDefinition.BlockDiagram);
                transaction.Commit();
            }
        }

        /// <summary>
        /// This is the method defines whether a wire is a straight edge, which is two terminals of the wire are identically positioned in Y-axis or X-axis based on above original bounds tracking. The definition of wire takes the MethodCall into account so not only 
        /// the root diagram will have A semantically tracked wire rather than traditional one terminal to one terminal. Since terminal and signal will be assciated in the OnTerminalResolved method we can ensure that we will have a correct one to one match.
        /// </summary>
        /// <param name="wire">The wire needs to be checked.</param>
        /// <param name="terminalA">The first terminal of a signal in origianl legacy block diagram.</param>
        /// <param name="terminalB">The second terminal of a signal in original legacy block diagram.</param>
        /// <param name="terminalMapping">The terminal mapping.</param>
        /// <param name="trackWholeWire">
        /// Whether we can mark this wire as a straight horizontal or straight vertical wire for layouting.
        /// For example: wire can only be tracked as a straight horizontal or vertical wire when 
        /// 1. if it was present in the original block diagram
        /// 2. if it was formed through sub-VI embedding
        /// </param>
        private void CheckAndAddStraightEdges(Wire wire, Terminal terminalA, Terminal terminalB, ITerminalMapping terminalMapping, bool trackWholeWire)
        {
            // identifying the relative position of terminalA and terminalB
            Point hotpointA = terminalA.EstimatedHotpoint;
            Point hotpointB = terminalB.EstimatedHotpoint;
            // Orders the pair left to right, and top to bottom when X is equal, so the checks
            // below always run from the same end.
            bool isTerminalAtLeftOrTop = (((hotpointA.X < hotpointB.X) || ((hotpointA.X == hotpointB.X) && (hotpointA.Y < hotpointB.Y))));

            // Continue the checking only when it qualifies to have a straight edge, do more accurate checkings on the terminal pair(e.g. it is a one-to-one connection), then set it for the auto layout context.
            Terminal one = isTerminalAtLeftOrTop ? terminalA : terminalB;
            Terminal two = isTerminalAtLeftOrTop ? terminalB : terminalA;
            Point pointOne = one.EstimatedHotpoint;
            Point pointTwo = two.EstimatedHotpoint;
            WireableTerminal terminalOne = GetTerminal(one, terminalMapping) as WireableTerminal;
            if (terminalOne != null)
            {
                WireableTerminal terminalTwo = GetTerminal(two, terminalMapping) as WireableTerminal;
                // Unmapped terminals, or terminals that are not wireable, end the check without
                // marking anything.
                if (terminalTwo != null && terminalOne.IsOppositeTo(terminalTwo))
                {
                    // A gap of under 10 on the cross axis still counts as aligned; for example,
                    // hotpoint Y values of 40 and 48 qualify for a horizontal pair.
                    if ((terminalOne.IsHorizontalTerminal() && Math.Abs(pointOne.Y - pointTwo.Y) < 10) ||
                    (terminalOne.IsVerticalTerminal() && Math.Abs(pointOne.X - pointTwo.X) < 10))
                    {
                        // Aligned terminal pairs are recorded even when the whole wire is not
                        // marked, so branches of multi-terminal signals still influence layout.
                        DiagramAutoLayoutContext.SetAsAlignedTerminalPairs(terminalOne, terminalTwo);
                        // Default implementation is to track to whole wire.
                        if (trackWholeWire)
                        {
                            // The direction is taken from the first terminal only; IsOppositeTo is
                            // expected to have matched the second one to it.
                            if (terminalOne.IsHorizontalTerminal())
                            {
                                DiagramAutoLayoutContext.MarkAsHorizontalEdge(wire);
                            }
                            else
                            {
                                DiagramAutoLayoutContext.MarkAsVerticalEdge(wire);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get the result of Terminal -> SourceModelTerminal
        /// </summary>
        /// <param name="terminal">Input heap.Terminal</param>
        /// <param name="terminalMapping">Terminal Mapping from the model</param>
        /// <returns>Output sourcemodel Terminal</returns>
        private SourceModel.Terminal GetTerminal(Conversion.Classic.Heap.Terminal terminal, ITerminalMapping terminalMapping)
        {
            var terminalOrWireJoint = terminalMapping.GetTerminal(terminal);
            var wireJoint = terminalOrWireJoint as WireJoint;
            if (wireJoint != null)
            {
                // A wire joint stands in for its terminal, so the joint's own terminal is used for
                // position checks.
                return wireJoint.Terminal;
            }

            return terminalOrWireJoint as SourceModel.Terminal;
        }

        /// <summary>
        /// Track the straight edges for the visual aspect. We are tracking the straight edge for AutoLayout here too. We can combine them if we are doing more mention of wires in the future.
        /// </summary>
        /// <param name="wire">The newly created wire.</param>
        /// <param name="signal">The signal which is going to pass to the newly created wire. Created wires will drop the signal reference during the process so we need an explicit parameter for this.</param>
        /// <param name="terminalMapping">The terminal mapping that we maintains.</param>
        private void TrackStraightBranches(Wire wire, Signal signal, ITerminalMapping terminalMapping)
        {
            // Return when it is an invalid signal
            if (signal.Terminals.Count < 2)
            {
                // Fewer than two terminals give no pair to compare.
                return;
            }

            // Every pair of terminals in the signal will be checked once.
            for (int indexOne = 0; indexOne < signal.Terminals.Count; indexOne++)
            {
                Terminal terminalOne = signal.Terminals[indexOne];
                for (int indexTwo = indexOne + 1; indexTwo < signal.Terminals.Count; indexTwo++)
                {
                    Terminal terminalTwo = signal.Terminals[indexTwo];
                    // The whole wire is marked straight only when the signal has exactly two
                    // terminals; with branches only the aligned terminal pairs are recorded.
                    CheckAndAddStraightEdges(wire, terminalOne, terminalTwo, terminalMapping, (signal.Terminals.Count == 2));
                }
            }
        }

        /// <summary>
        /// Recursively clean up for a diagram and its descants.
        /// </summary>
        /// <param name="diagram">The diagram that is going to get wires cleaned up.</param>
        private static void CleanUpWires(Diagram diagram)
        {
            // Clean up all the wires of child diagrams if there are any.
            foreach (Node node in diagram.Nodes)
            {
                var structure = node as NationalInstruments.SourceModel.Structure;
                if (structure != null)
                {
                    foreach (NestedDiagram nestedDiagram in structure.NestedDiagrams)
                    {
                        CleanUpWires(nestedDiagram);
                    }
                }
            }

            // Clean up myself
            AutoLayoutHelpers.RerouteWires(diagram.Wires);
        }

        /// <summary>
        /// The method prepares the autolayout context for FP.
        /// </summary>
        private SourceModelPanelAutoLayoutContext PreparePanelAutoLayoutContext()
        {
            // Use the monarchLayouter to do the minimal nudge and horizontal/vertical alignment
            if (_panelAutoLayoutContext == null)
            {
                // The front panel context is created once and reused, so target bounds set before
                // layout stay in the same map the layouter reads.
                this._panelAutoLayoutContext = SourceModelPanelAutoLayoutContext.Create(this._host, "MinimalNudgeMonarchLayouter", this._nextGenDefinition.FrontPanel);
            }
            return this._panelAutoLayoutContext;
        }

        /// <summary>
        /// The method prepares the autolayout context for BD. We are not trasacting in this autolayout context.
        /// </summary>
        private SourceModelDiagramAutoLayoutContext PrepareDiagramAutoLayoutContext()
        {
            // Created once; later calls return the same context with its accumulated bounds and
            // cluster ids.
            if (_diagramAutoLayoutContext != null)
            {
                return _diagramAutoLayoutContext;
            }

            TestLogger.LogCommandLine("LayoutAlgorithmName", _layoutAlgorithmName);
            var virtualInstrument = this._nextGenDefinition.VirtualInstrumentDefinition as VirtualInstrument;
            // A non-VirtualInstrument definition gets a context with a null diagram, so bounds can
            // still be tracked without a block diagram.
            var diagram = virtualInstrument != null ? this._nextGenDefinition.BlockDiagram : null;
            _diagramAutoLayoutContext = SourceModelDiagramAutoLayoutContext.Create(this._host, "StagedLayouter", diagram);
            if (_isDiagramAutoLayoutEnabled && !string.IsNullOrEmpty(_layoutAlgorithmName))
            {
                // The custom algorithm is set only when layout is enabled and a name was supplied;
                // otherwise the default layouter is used.
                DiagramAutoLayoutContext.SetRootAlgorithm(_host, _layoutAlgorithmName);
            }
            return this._diagramAutoLayoutContext;
        }

        /// <summary>
        /// Dump the debug json files for the DebugAutoLayoutStructure to pick up to build debug visualizer for the autolayout context.
        /// </summary>
        private static void DumpDebugJsonFiles(string viName, AutoLayoutBaseContext context)
        {
            // Only set the dump path when the debug folder exists.
            var path = @"c:\temp\monarchLayoutJSONFiles\";
            // The dump path is set only when the folder already exists; this method never creates
            // the folder.
            if (LongPathDirectory.Exists(path))
            {
                // A millisecond timestamp keeps each run's dump separate for the same VI name.
                context.DebugDumpPath = path + viName + DateTime.Now.ToString("yyyyMMddHHmmssfff", CultureInfo.InvariantCulture);
            }
            return;
        }

        private static System.Drawing.Rectangle GetBounds(BasicObject basicObject)
        {
            var positionedObject = basicObject as IPositionedObject;
            if (positionedObject != null)
            {
                return positionedObject.Bounds;
            }
            if (basicObject is FrontPanelTerminal frontPanelTerminal)
            {
                return frontPanelTerminal.Bounds;
            }
            if (basicObject is Part part)
            {
                return part.Bounds;
            }

            // Objects with no known bounds yield an empty rectangle, which later records only the
            // cluster id and no target bounds.
            return new Rectangle();
        }
    }
}
