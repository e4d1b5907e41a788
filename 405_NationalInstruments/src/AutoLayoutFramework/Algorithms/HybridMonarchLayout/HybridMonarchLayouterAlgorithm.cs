/*
 * Lays out a graph in up to three stages chosen by the options. Stage 1 snaps node bounds to the
 * grid through all nested graphs, can scale bounds and target bounds, and can replace the
 * layouter's graph and context with a clustered copy. Stage 2 lays out the inside of each cluster
 * node and syncs the results back. Stage 3 runs hierarchical, minimal-nudge or Kieler layout on
 * whatever graph is current, then shifts nodes by container insets. State flows through the
 * layouter's Graph and AutoLayoutContext and through the cluster list built in stage 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.AutoLayout;
using NationalInstruments.AutoLayout.Algorithms.HierarchicalLayout;
using NationalInstruments.AutoLayout.Algorithms.Kiel;
using NationalInstruments.AutoLayout.Algorithms.MinimalNudgeLayout;
using NationalInstruments.Core;
using Math = System.Math;

namespace NationalInstruments.AutoLayoutFramework.Algorithms.HybridMonarchLayout
{
    /// <summary>
    /// HybridMonarch algorithm to perform hierarchical layout with clustering for the exterior nodes of each sub-graph.
    /// </summary>
    class HybridMonarchLayouterAlgorithm : IAutoLayoutAlgorithm
    {
        /// <summary>
        /// Set by InitializeAlgorithm, which must run before LayoutGraph; the cast throws if the
        /// layouter is of another type.
        /// </summary>
        private HybridMonarchLayouter _layouter;
        /// <summary>
        /// Filled only by CreateClusteredGraph; cluster layout reads it only when Stage1Clustering
        /// is among the stages.
        /// </summary>
        private List<SimpleClusterNode> _clusterNodes;

        /// <inheritdoc />
        public void InitializeAlgorithm(IAutoLayouter layouter)
        {
            _layouter = (HybridMonarchLayouter)layouter;
        }

        /// <inheritdoc />
        public LayoutAlgorithmResult LayoutGraph()
        {
            // In this mode nothing is laid out, and NoChange is returned, unless some selected
            // node intersects another node in the same parent graph.
            if (_layouter.AlgorithmOptions.OnlyAvoidOverlapsOfSelectedNodes)
            {
                bool hasOverlap = HasOverlap();
                if (!hasOverlap)
                {
                    return LayoutAlgorithmResult.NoChange;
                }
            }

            // The stages must run in this order: a clustering stage 1 replaces the layouter's
            // Graph and context, and stages 2 and 3 then work on those.
            Stage1();

            Stage2();

            return Stage3();
        }

        private void Stage1()
        {
            EnsureGridAlignment(_layouter.Graph);

            if (_layouter.AlgorithmOptions.AlgorithmsStages.Contains(AlgorithmStage.Stage1Scaling))
            {
                ScaleOriginalGraph();
            }

            if (_layouter.AlgorithmOptions.AlgorithmsStages.Contains(AlgorithmStage.Stage1Clustering))
            {
                CreateClusteredGraph();
            }
        }

        private bool HasOverlap()
        {
            List<INode> selectedNodes = new List<INode>();
            GetSelectedNodes(_layouter.Graph, selectedNodes);
            return HasOverlap(_layouter.Graph, selectedNodes);
        }

        /// <summary>
        /// Here a node counts as selected when the context has no target bounds for its identifier;
        /// the walk descends into each container's common node diagram and nested graphs.
        /// </summary>
        private void GetSelectedNodes(IGraph graph, IList<INode> selectedNodes)
        {
            foreach (var node in graph.Nodes)
            {
                if (!_layouter.AutoLayoutContext.TryGetTargetBounds(node.Identifier, out _))
                {
                    selectedNodes.Add(node);
                }

                ContainerNode containerNode = node as ContainerNode;
                if (containerNode != null)
                {
                    GetSelectedNodes(containerNode.CommonNodeDiagram, selectedNodes);

                    foreach (var nestedGraph in containerNode.NestedGraphs)
                    {
                        GetSelectedNodes(nestedGraph, selectedNodes);
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first over the same nesting as GetSelectedNodes, returning true at the first
        /// overlap found at any level.
        /// </summary>
        private static bool HasOverlap(IGraph graph, IList<INode> selectedNodes)
        {
            foreach (var node in graph.Nodes)
            {
                if (IsOverlappingWithSelectedNodes(node, selectedNodes))
                {
                    return true;
                }

                ContainerNode containerNode = node as ContainerNode;
                if (containerNode != null)
                {
                    if (HasOverlap(containerNode.CommonNodeDiagram, selectedNodes))
                    {
                        return true;
                    }

                    foreach (var nestedGraph in containerNode.NestedGraphs)
                    {
                        if (HasOverlap(nestedGraph, selectedNodes))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        private static bool IsOverlappingWithSelectedNodes(INode node, IList<INode> selectedNodes)
        {
            foreach (INode selectedNode in selectedNodes)
            {
                // A node never overlaps itself, and nodes in different parent graphs are never
                // compared, even when their rectangles intersect.
                if (!ReferenceEquals(node, selectedNode) &&
                    ReferenceEquals(node.ParentGraph, selectedNode.ParentGraph) &&
                    node.Bounds.Intersects(selectedNode.Bounds))
                {
                    return true;
                }
            }

            return false;
        }

        private static void EnsureGridAlignment(IGraph graph)
        {
            // Assumes every graph in the tree is a SimpleGraph; any other type gives null here.
            int gridSize = (graph as SimpleGraph).GridSize;

            foreach (INode node in graph.Nodes)
            {
                node.Bounds = DiagramConstants.CoerceToGrid(node.Bounds, gridSize);
                ContainerNode containerNode = node as ContainerNode;
                if (containerNode != null)
                {
                    EnsureGridAlignment(containerNode.CommonNodeDiagram);
                    foreach (var graphInside in containerNode.NestedGraphs)
                    {
                        EnsureGridAlignment(graphInside);
                    }
                }
            }
        }

        private void ScaleOriginalGraph()
        {
            // The check uses exact float equality, so a factor of 1 skips all scaling, including
            // the context's target bounds.
            if (_layouter.AlgorithmOptions.ScalingFactor == 1.0f)
                return;

            float factor = _layouter.AlgorithmOptions.ScalingFactor;
            // All scaled bounds go into a separate map before any UpdateTargetBound call, so the
            // context's map is not changed while it is being enumerated.
            Dictionary<TerminalNode, SMRect> nodeToScaledBoundsMap = new Dictionary<TerminalNode, SMRect>();
            foreach (KeyValuePair<TerminalNode, SMRect> nodeSMRectKeyValuePair in _layouter.AutoLayoutContext.NodeToTargetBoundMap)
            {
                nodeToScaledBoundsMap[nodeSMRectKeyValuePair.Key] = ScaleRect(nodeSMRectKeyValuePair.Value, factor);
            }

            foreach (KeyValuePair<TerminalNode, SMRect> nodeSmRectKeyValuePair in nodeToScaledBoundsMap)
            {
                // Only nodes that have an entry by identifier get their target bound updated, but
                // Scaling.Scale still receives every scaled entry.
                if (_layouter.AutoLayoutContext.NodeIdToTargetBoundsMap.ContainsKey(nodeSmRectKeyValuePair.Key.Identifier))
                {
                    _layouter.AutoLayoutContext.UpdateTargetBound(nodeSmRectKeyValuePair.Key, nodeSmRectKeyValuePair.Value);
                }
            }

            Scaling.Scale(_layouter.Graph, factor, nodeToScaledBoundsMap);
        }

        /// <summary>
        /// Position and size are both multiplied, which scales about the origin: factor 2 turns
        /// (10, 20, 30, 40) into (20, 40, 60, 80).
        /// </summary>
        private SMRect ScaleRect(SMRect rect, float scalingFactor)
        {
            return new SMRect(rect.X * scalingFactor,
                rect.Y * scalingFactor,
                rect.Width * scalingFactor,
                rect.Height * scalingFactor);
        }

        private void CreateClusteredGraph()
        {
            ClusterWrapperCreatorVisitor visitor = new ClusterWrapperCreatorVisitor(_layouter.AutoLayoutContext);
            visitor.VisitGraph(_layouter.Graph as SimpleGraph);

            // After this call the layouter's Graph and context are the clustered ones, so the
            // debug dump and every later stage see the clustered graph.
            _layouter.BackupAndUpdateContext(visitor.ClusteredRootGraph, visitor.MappedLirAutoLayoutContext);
            _clusterNodes = visitor.ClusterNodes;
            DumpDebugJson();
        }

        private void DumpDebugJson()
        {
            // Dumping only happens when a debug path is set; the file name is that path plus a
            // suffix.
            if (string.IsNullOrEmpty(_layouter.AutoLayoutContext.DebugDumpPath))
                return;

            try
            {
                using (var input = new System.IO.StreamWriter(_layouter.AutoLayoutContext.DebugDumpPath + "-inputGraph.json"))
                {
                    RootDiagramToKielJson graphToKiel = new RootDiagramToKielJson(_layouter.AutoLayoutContext);
                    string graphJson = graphToKiel.Serialize(_layouter.Graph);
                    input.Write(graphJson);
                    input.Flush();
                }
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                // The error is logged and then rethrown, so a failed dump ends the layout run.
                Log.Assert(449835850u, false, $"Exception while generating Layout JSON file: \n{ex}");
                throw;
            }
        }

        private void Stage2()
        {
            if (_layouter.AlgorithmOptions.AlgorithmsStages.Contains(AlgorithmStage.Stage2LayoutCallisto) ||
                _layouter.AlgorithmOptions.AlgorithmsStages.Contains(AlgorithmStage.Stage2LayoutAuto))
            {
                LayoutClusterNodes();
            }
            // Checked after cluster layout, so with both options set, the clusters are laid out
            // first and then the exception is thrown.
            if (_layouter.AlgorithmOptions.AlgorithmsStages.Contains(AlgorithmStage.Stage2LayoutMinimalNudge))
            {
                throw new NotImplementedException("Requested Stage2 Algorithm not implemented.");
            }
        }

        private void LayoutClusterNodes()
        {
            if (!_layouter.AlgorithmOptions.AlgorithmsStages.Contains(AlgorithmStage.Stage1Clustering))
            {
                return; //LayoutClusterNodes should only occur in the clustered case.
            }

            foreach (var node in _clusterNodes)
            {
                LayoutClusterNode(node);
            }
            // Runs once, after every cluster has been laid out, to copy the clustered results back
            // to the original context.
            _layouter.AutoLayoutContext.SyncToOriginal();
        }

        private void LayoutClusterNode(SimpleClusterNode clusterNode)
        {
            // A cluster needs layout when it holds two or more nodes or any container: a cluster
            // with one plain terminal node has no content.
            bool clusterHasContent = clusterNode.Nodes.Count > 1 || clusterNode.Nodes.Any(n => n is ContainerNode);
            bool wasClusterOptimized = false;

            // A label cluster is taken to hold at least two terminal nodes, one of which has an
            // AttachedLabel; the first node is tried first, then the second.
            if (clusterNode.IsLabelCluster())
            {
                TerminalNode firstNode = clusterNode.Nodes[0] as TerminalNode;
                TerminalNode secondNode = clusterNode.Nodes[1] as TerminalNode;
                TerminalNode labelTarget = firstNode;
                TerminalNode label = labelTarget.AttachedLabel;
                if (label == null)
                {
                    labelTarget = secondNode;
                    label = labelTarget.AttachedLabel;
                }

                LayoutLabelNodes(labelTarget, label);
                // After the label is placed, hierarchical layout still runs only if the labelled
                // node is a container.
                clusterHasContent = labelTarget is ContainerNode;
                wasClusterOptimized = true;
            }

            if (clusterHasContent)
            {
                HierarchicalLayouterOptions layouterOptions = new HierarchicalLayouterOptions();
                layouterOptions.GroupLeafNodes = true;
                // Left-to-right hierarchical layout of the cluster's own nodes, with leaf nodes
                // grouped.
                CallistoAutoLayoutHelper autoLayoutHelper = new CallistoAutoLayoutHelper(clusterNode, layouterOptions);

                autoLayoutHelper.AutoLayoutDiagram(CallistoLayoutDirection.LeftRight);
                wasClusterOptimized = true;
            }

            if (wasClusterOptimized)
            {
                // The cluster is resized to its new contents before grid coercion, so the snapped
                // bounds match the laid-out members.
                clusterNode.EvaluateSize();
                clusterNode.Bounds = DiagramConstants.CoerceToGrid(clusterNode.Bounds, clusterNode.ClusterGraph.GridSize);
                UpdateOriginalBounds(clusterNode);
            }
        }

        /// <summary>
        /// Shifts the cluster's target bounds back by the smallest X and Y among members that have
        /// target bounds. With members at (10, 5) and (30, 0) the minimum is (10, 0), so a cluster
        /// target of (100, 50) becomes (90, 50). Nothing changes unless at least one member and the
        /// cluster itself have target bounds.
        /// </summary>
        private void UpdateOriginalBounds(SimpleClusterNode clusterNode)
        {
            float minX = float.MaxValue;
            float minY = float.MaxValue;
            bool boundsChanged = false;

            foreach (var node in clusterNode.Nodes)
            {
                if (_layouter.AutoLayoutContext.TryGetTargetBounds(node.Identifier, out _))
                {
                    minX = Math.Min(minX, node.Bounds.X);
                    minY = Math.Min(minY, node.Bounds.Y);
                    boundsChanged = true;
                }
            }

            SMRect clusterNodeNewBounds;
            if (boundsChanged && _layouter.AutoLayoutContext.TryGetTargetBounds(clusterNode.Identifier, out clusterNodeNewBounds))
            {
                clusterNodeNewBounds.X -= minX;
                clusterNodeNewBounds.Y -= minY;
                _layouter.AutoLayoutContext.SetTargetBounds(clusterNode, clusterNodeNewBounds);
            }
        }

        private void LayoutLabelNodes(TerminalNode mainNode, TerminalNode labelNode)
        {
            //There are 4 simple options: Below, Above, Left-of, Right-of
            //In special cases, label is below & to the side, but we can ignore those as broken cases
            float offsetMainX, offsetMainY, offsetLabelX, offsetLabelY;
            // These start as the current positions, so a side with no case below leaves both nodes
            // where they are.
            offsetMainX = mainNode.Bounds.X;
            offsetMainY = mainNode.Bounds.Y;
            offsetLabelX = labelNode.Bounds.X;
            offsetLabelY = labelNode.Bounds.Y;

            // label is located in a specific location relative to the main node
            switch (GetLabelSide(mainNode, labelNode))
            {
                // Each case puts the pair in cluster-local space with the top-left node at (0, 0):
                // a label 16 high above its node puts the label at (0, 0) and the node at (0, 16).
                case SpatialDirections.Top:
                case SpatialDirections.All:
                    offsetLabelX = 0;
                    offsetLabelY = 0;
                    offsetMainX = 0;
                    offsetMainY = labelNode.Bounds.Height;
                    break;
                case SpatialDirections.Bottom:
                    offsetLabelX = 0;
                    offsetLabelY = mainNode.Bounds.Height;
                    offsetMainX = 0;
                    offsetMainY = 0;
                    break;
                case SpatialDirections.Left:
                    offsetLabelX = 0;
                    offsetLabelY = 0;
                    offsetMainX = labelNode.Bounds.Width;
                    offsetMainY = 0;
                    break;
                // A label right of a node 40 wide puts the node at (0, 0) and the label at (40,
                // 0).
                case SpatialDirections.Right:
                    offsetLabelX = mainNode.Bounds.Width;
                    offsetLabelY = 0;
                    offsetMainX = 0;
                    offsetMainY = 0;
                    break;
                case SpatialDirections.Top | SpatialDirections.Bottom: // broken cluster - unusual, but preserve
                default:
                    break;
            }

            mainNode.Bounds = new SMRect(offsetMainX, offsetMainY, mainNode.Bounds.Width, mainNode.Bounds.Height);
            labelNode.Bounds = new SMRect(offsetLabelX, offsetLabelY, labelNode.Bounds.Width, labelNode.Bounds.Height);
        }

        /// <summary>
        /// The tests run in order and the first match wins, so a label that is both above and left
        /// of the node counts as Top. Touching edges count, and Invalid means the two rectangles
        /// overlap on both axes.
        /// </summary>
        private SpatialDirections GetLabelSide(TerminalNode mainNode, TerminalNode labelNode)
        {
            // label is located in a specific location relative to the main node
            if (labelNode.Bounds.Bottom <= mainNode.Bounds.Top) return SpatialDirections.Top;
            if (labelNode.Bounds.Top >= mainNode.Bounds.Bottom) return SpatialDirections.Bottom;
            if (labelNode.Bounds.Right <= mainNode.Bounds.Left) return SpatialDirections.Left;
            if (labelNode.Bounds.Left >= mainNode.Bounds.Right) return SpatialDirections.Right;
            return SpatialDirections.Invalid;
        }

        private LayoutAlgorithmResult Stage3()
        {
            LayoutAlgorithmResult ret = LayoutAlgorithmResult.Success;
            // Callisto's result sets the starting value of ret; the context is synced back only
            // after success, and only when clustering replaced it.
            if (_layouter.AlgorithmOptions.AlgorithmsStages.Contains(AlgorithmStage.Stage3LayoutCallisto))
            {
                var callistoLayouter = GetStage3CallistoLayouter();
                ret = callistoLayouter.LayoutGraph();
                if (ret == LayoutAlgorithmResult.Success && _layouter.AlgorithmOptions.AlgorithmsStages.Contains(AlgorithmStage.Stage1Clustering))
                {
                    _layouter.AutoLayoutContext.SyncToOriginal();
                }
            }
            if (_layouter.AlgorithmOptions.AlgorithmsStages.Contains(AlgorithmStage.Stage3LayoutAuto) ||
                _layouter.AlgorithmOptions.AlgorithmsStages.Contains(AlgorithmStage.Stage3LayoutMinimalNudge))
            {
                var minimalNudgeLayouter = GetStage3MinimalNudgeLayouter();
                var minimalNudgeRet = minimalNudgeLayouter.LayoutGraph();
                if (minimalNudgeRet == LayoutAlgorithmResult.Success && _layouter.AlgorithmOptions.AlgorithmsStages.Contains(AlgorithmStage.Stage1Clustering))
                {
                    _layouter.AutoLayoutContext.SyncToOriginal();
                }
                // A minimal-nudge failure turns an earlier success into Failed, but an earlier
                // failure is kept as it is.
                if (ret == LayoutAlgorithmResult.Success && minimalNudgeRet != LayoutAlgorithmResult.Success)
                {
                    ret = LayoutAlgorithmResult.Failed;
                }
            }
            if (_layouter.AlgorithmOptions.AlgorithmsStages.Contains(AlgorithmStage.Stage3LayoutKieler))
            {
                // Kieler's result replaces whatever the earlier stage 3 layouts returned.
                ret = DoKielerLayout();
            }
            if (ret == LayoutAlgorithmResult.Success)
            {
                // Inset adjustment runs only on success; the root level gets default(Inset), and
                // each container passes down its own inset.
                AdjustInsets(_layouter.Graph, default(Inset));
            }
            return ret;
        }

        private IAutoLayouter GetStage3MinimalNudgeLayouter()
        {
            // A new layouter is created on every call and run on the current, possibly clustered,
            // graph and context, with its own nested options.
            var minimalNudgeLayouter = CreateNewMinimalNudgeMonarchLayouter();
            minimalNudgeLayouter.Initialize(_layouter.Graph, _layouter.AutoLayoutContext, _layouter.AlgorithmOptions.MinimalNudgeMonarchLayouterOptions);
            return minimalNudgeLayouter;
        }

        private IAutoLayouter GetStage3CallistoLayouter()
        {
            var callistoLayouter = CreateNewHierarchicalLayouter();
            callistoLayouter.Initialize(_layouter.Graph, _layouter.AutoLayoutContext);
            return callistoLayouter;
        }

        private LayoutAlgorithmResult DoKielerLayout()
        {
            // Serializes the graph to JSON, sends it to an external layout service, and reads the
            // returned JSON back into the graph. It returns Success whenever those calls return
            // without throwing.
            var graphToKiel = new RootDiagramToKielJson(_layouter.AutoLayoutContext);
            string graphJson = graphToKiel.Serialize(_layouter.Graph);

            var serverUrl = "http://layout.rtsys.informatik.uni-kiel.de:9554";
            var liveUrl = "/Live.html";
            var contentType = "de.cau.cs.kieler.ni.json";
            var configFile = "KielerConfig.txt";
            // The file name is relative, so it is looked up in the process's current directory.
            // Its first three lines replace the server, page and content type, and a missing line
            // gives null for that value.
            if (System.IO.File.Exists(configFile))
            {
                using (var config = new System.IO.StreamReader(configFile))
                {
                    serverUrl = config.ReadLine();
                    liveUrl = config.ReadLine();
                    contentType = config.ReadLine();
                }
            }

            string layoutedGraphJson = KielerLayout.LayoutJson(graphJson, serverUrl, liveUrl, contentType);

            // Same rule as the input dump: the laid-out JSON is written only when a debug path is
            // set, and errors are logged and rethrown.
            if (!string.IsNullOrEmpty(_layouter.AutoLayoutContext.DebugDumpPath))
            {
                try
                {
                    using (var output = new System.IO.StreamWriter(_layouter.AutoLayoutContext.DebugDumpPath + "-finalGraph.Json"))
                    {
                        output.Write(layoutedGraphJson);
                        output.Flush();
                    }
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    Log.Assert(484494974u, false, $"Exception while generating Layout JSON file: \n{ex}");
                    throw;
                }
            }

            // Assumes the root graph is a SimpleGraph; node positions come from the returned JSON.
            KielJsonToGraph.UpdateGraphFromGraphXml(layoutedGraphJson, _layouter.Graph as SimpleGraph);
            return LayoutAlgorithmResult.Success;
        }

        private void AdjustInsets(IGraph graph, Inset inset)
        {
            int gridSize = (graph as SimpleGraph).GridSize;
            foreach (var node in graph.Nodes)
            {
                AdjustInset(node, inset, gridSize);
            }
        }

        /// <summary>
        /// Moves the node up and left by its parent's inset, rounded with CeilToGrid. For a
        /// container, it then recurses into its nested graphs with the container's own inset and
        /// shifts the border nodes. Last, it moves the container by gridSize minus its inset.
        /// </summary>
        private void AdjustInset(INode node, Inset inset, int gridSize)
        {
            node.Bounds = new SMRect(node.Bounds.X - DiagramConstants.CeilToGrid(inset.Left, gridSize),
                        node.Bounds.Y - DiagramConstants.CeilToGrid(inset.Top, gridSize),
                        node.Bounds.Width,
                        node.Bounds.Height);
            ContainerNode containerNode = node as ContainerNode;
            if (containerNode != null)
            {
                foreach (var graphInside in containerNode.NestedGraphs)
                {
                    AdjustInsets(graphInside, containerNode.Inset);
                }
                AdjustBorderNodes(containerNode.CommonDiagramGraph, containerNode.Inset);
                // With grid 8 and inset Left 3, the container moves right by 5 while its border
                // nodes move left by 5, so the two shifts cancel for border nodes relative to the
                // container.
                containerNode.Bounds = new SMRect(containerNode.Bounds.X + gridSize - containerNode.Inset.Left,
                            containerNode.Bounds.Y + gridSize - containerNode.Inset.Top,
                            containerNode.Bounds.Width,
                            containerNode.Bounds.Height);
            }
        }

        private void AdjustBorderNodes(SimpleGraph commonDiagramGraph, Inset inset)
        {
            // Containers without a common diagram graph skip this step.
            if (commonDiagramGraph != null)
            {
                int gridSize = commonDiagramGraph.GridSize;
                foreach (var node in commonDiagramGraph.Nodes)
                {
                    node.Bounds = new SMRect(node.Bounds.X - (gridSize - inset.Left),
                         node.Bounds.Y - (gridSize - inset.Top),
                         node.Bounds.Width,
                         node.Bounds.Height);
                }
            }
        }

        private static MinimalNudgeMonarchLayouter CreateNewMinimalNudgeMonarchLayouter()
        {
            return new MinimalNudgeMonarchLayouter();
        }

        private static HierarchicalLayouter CreateNewHierarchicalLayouter()
        {
            return new HierarchicalLayouter();
        }
    }
}
