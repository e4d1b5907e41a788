/*
 * Turns a selection of whole elements and partly selected wires into copyable, cloneable or
 * deletable content. Copy and Clone both start by splitting each partly selected wire into
 * connected groups of its selected segments. They then build a temporary wire for each group and a
 * generator context that says where each wire starts or which selected wireable it reaches. Copy
 * serializes the temporary wires and the selected elements through a merge script into an XML
 * fragment. Clone parses each generated element string back and merges the wiring descriptions.
 * Delete removes the whole elements first, then the selected segments.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml;
using NationalInstruments.Composition;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// This class maintains details of a current selection of elements and wires
    /// </summary>
    public class ElementSelection
    {
        /// <summary>
        /// Constructor for element selection
        /// </summary>
        public ElementSelection()
        {
            SelectedElements = new List<Element>();
            // Each key is a wire that is only partly selected, and its value holds the segments of
            // that wire that are selected; whole wires are held in SelectedElements instead.
            SelectedWires = new Dictionary<Wire, List<WireSegment>>();
        }

        #region Public Methods

        /// <summary>
        /// Gets selected elements
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<Element> SelectedElements { get; private set; }

        /// <summary>
        /// Gets selected wires
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        public IDictionary<Wire, List<WireSegment>> SelectedWires { get; private set; }

        /// <summary>
        /// Deletes the selected elements and wire segments from their diagram
        /// </summary>
        public void Delete()
        {
            // Whole elements are deleted before the partial wires, and each wire's own wiring
            // behavior is passed along with its segments.
            foreach (Element element in SelectedElements)
            {
                element.Delete();
            }
            foreach (var wireNodePair in SelectedWires)
            {
                wireNodePair.Key.DeleteSegments(wireNodePair.Value, wireNodePair.Key.GetWiringBehavior());
            }
        }

        /// <summary>
        /// Copy all selected items to the specified stream
        /// </summary>
        /// <param name="stream">Stream to copy items to</param>
        public void Copy(Stream stream)
        {
            // An empty dictionary adds no extra data entries to the merge script.
            Copy(stream, new Dictionary<String, String>());
        }

        /// <summary>
        /// Copy all selected items to the specified stream
        /// </summary>
        /// <param name="stream">Stream to copy items to</param>
        /// <param name="data">Data to add to the XML for the copied items</param>
        public void Copy(Stream stream, Dictionary<string, string> data)
        {
            if (data == null)
            {
                throw new ArgumentException("Data must be non-null", "data");
            }

            // The output is an indented XML fragment with no declaration, so several top-level
            // items can be written one after another.
            var writerSettings = new XmlWriterSettings();
            writerSettings.Indent = true;
            writerSettings.IndentChars = "    ";
            writerSettings.OmitXmlDeclaration = true;
            writerSettings.ConformanceLevel = ConformanceLevel.Fragment;
            var writer = XmlWriter.Create(stream, writerSettings);
            var builder = new MergeScriptBuilder();
            foreach (var pair in data)
            {
                builder.AddData(pair.Key, pair.Value);
            }
            // Every wire and element written below goes into this one merge group, which is closed
            // before the script is written.
            builder.BeginMergeGroup(".");

            // The same split list feeds both the generator context and the temporary wires, so
            // each piece's generated identifier matches in both.
            var splits = CreateWireSplits();
            var context = CreateModelGeneratorContext(splits);

            var wireInfo = CreateTemporaryWires(splits);

            foreach (var tempWire in wireInfo)
            {
                // The old-to-new joint map is merged under the original wire's identifier, so the
                // context can relate joints of the piece to the wire it came from.
                context.MergeJointMapping(tempWire.Split.OriginalWire.Identifier, tempWire.Mappings);
                // The piece is serialized with the original wire's model, because the temporary
                // wire only exists for this serialization.
                var info = new MergeItemInfo(tempWire.Split.OriginalWire.Model.GenerateElementToString(tempWire.NewWire, PropertyContext.EmptyContext, context));
                builder.AddItem(info);
             }

            var topLevelSelectedItems = new List<Element>(SelectedElements);
            // Merge sources can bring extra elements into the copy; Distinct removes any that were
            // already selected.
            topLevelSelectedItems.AddRange(SelectedElements.OfType<IMergeSource>().SelectMany(x => x.ItemsToAddToSelection));
            topLevelSelectedItems = topLevelSelectedItems.Distinct().ToList();

            // Fused parameters are gathered from every merge source at any depth under the
            // top-level items, visited breadth first, before the elements themselves are added.
            topLevelSelectedItems.SelectMany(x => x.GetSelfAndDescendantsBreadthFirst(null)).OfType<IMergeSource>().ForEach(x => x.AddFusedParameters(builder));

            // Items whose Model is null are skipped, and each written element shares the same
            // wiring context.
            var children = topLevelSelectedItems.Where(child => child.Model != null).Select(child => new MergeElementInfo(child) { WiringContext = context });
            builder.AddElements(children);
            builder.EndMergeGroup();

            // The writer is flushed before the stream so that buffered XML reaches the stream.
            builder.WriteToStream(writer);
            writer.Flush();
            stream.Flush();
        }
        
        /// <summary>
        /// Clones the current selection of elements and wires.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <returns>CloneResult containing the clones for this element selection</returns>
        public CloneResult Clone(ICompositionHost host)
        {
            // The split, context and temporary-wire steps match Copy, so clones carry the same
            // identifiers and wiring information.
            var wireSplits = CreateWireSplits();
            var context = CreateModelGeneratorContext(wireSplits);

            // Create clones of the selected elements and wires
            var clones = new List<ModelParserResult>();
            var newWires = CreateTemporaryWires(wireSplits);
            // Selected elements are cloned first, so the first clone always belongs to the first
            // selected element.
            clones.AddRange(SelectedElements.Select(element => CloneElement(element, element.Model, context, host)));
            // Each piece is generated with the original wire's model and parsed back as its own
            // top-level element.
            clones.AddRange(newWires.Select(tempWire => CloneElement(tempWire.NewWire, tempWire.Split.OriginalWire.Model, context, host)));

            // Merge the wiring descriptions
            var mergedClones = clones.Inject(new ModelParserResult(), (accum, result) =>
            {
                // The fold starts from a new empty result and merges each clone's result into that
                // one accumulator in order.
                accum.Merge(result);
                return accum;
            });

            // A root element is returned only when exactly one element is selected, and it is the
            // clone of that element; otherwise only the merged wire descriptions are returned.
            return new CloneResult(
                SelectedElements.Count() == 1 ? clones.First().RootElement : null, mergedClones.WireDescriptions);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Combines start information for whole selected wires with information for the split
        /// pieces, and keeps the wireable list so renamed wireables can be looked up.
        /// </summary>
        private ElementSelectionModelGeneratorContext CreateModelGeneratorContext(List<WireSplit> wireSplits)
        {
            // Get the information for the in-place wires (i.e. the ones there is no splitting)
            var wireableInfo = CreateSelectedWireableInfo();
            // The wireable list is built once and shared, so renamed ids stay the same across both
            // kinds of wire information.
            var inPlaceWireInfo = CreateSelectedWireInfo(wireableInfo);

            // Now get the information for the temporary wires (i.e. the ones with splitting)
            var tempWireInfo = CreateSelectedSplitWireInfo(wireSplits, wireableInfo);

            return new ElementSelectionModelGeneratorContext(inPlaceWireInfo.Concat(tempWireInfo), wireableInfo);
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private ModelParserResult CloneElement(Element element, IModel model, IModelGeneratorContext wireContext, ICompositionHost host)
        {
            // The element is written out as a string and parsed again by a parser created from the
            // host; this round trip produces the clone.
            var elementToString = model.GenerateElementToString(element, PropertyContext.EmptyContext, wireContext);
            var parser = host.CreateInstance<SourceFileParser>();
            return parser.ParseTopLevelElement(elementToString);
        }

        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId="System.Collections.Generic.List`1<NationalInstruments.SourceModel.Modeling.WireSegment>", Justification = "TODO")]
        private List<WireSplit> CreateWireSplits()
        {
            // Groups the selected segments of each wire into connected pieces with a depth-first
            // search. For example, if A-B, B-C and D-E are selected but C-D is not, there are two
            // pieces: {A-B, B-C} and {D-E}.
            var splits = new List<WireSplit>();
            foreach (var wire in this.SelectedWires)
            {
                // The working copy shrinks as segments are assigned to pieces; each pass of the
                // outer loop starts a new piece from whatever segment is left first.
                var remainingSegments = new List<WireSegment>(wire.Value);
                var wireSplit = new WireSplit(wire.Key);
                splits.Add(wireSplit);

                while (remainingSegments.Count > 0)
                {
                    var segmentedWire = new SegmentedWire();
                    wireSplit.SegmentedWires.Add(segmentedWire);

                    // The stack drives the depth-first search. The processed list stops a segment
                    // from being pushed twice when several neighbors reach it.
                    var segmentsToProcess = new Stack<WireSegment>();
                    var processedSegments = new List<WireSegment>();
                    segmentsToProcess.Push(remainingSegments[0]);
                    processedSegments.Add(remainingSegments[0]);

                    while (segmentsToProcess.Count > 0)
                    {
                        var currentSegment = segmentsToProcess.Pop();
                        segmentedWire.Segments.Add(currentSegment);
                        // A segment belongs to one piece at most, so it is taken out of the
                        // remaining list as soon as it is placed.
                        remainingSegments.Remove(currentSegment);

                        // Adjacent segments come from the whole wire. Only those that match a
                        // selected segment by their joints are followed, so the search never
                        // crosses an unselected segment.
                        var adjacentSegments = wire.Key.GetAdjacentSegments(currentSegment);
                        foreach (var adjacentSegment in adjacentSegments)
                        {
                            foreach (var wireSegment in wire.Value)
                            {
                                if (adjacentSegment.HasSameJoints(wireSegment) && !processedSegments.Contains(wireSegment))
                                {
                                    segmentsToProcess.Push(wireSegment);
                                    processedSegments.Add(wireSegment);
                                }
                            }
                        }
                    }
                }
            }

            // Names are checked against selected connectables, so a new piece name cannot clash
            // with a copied element.
            GenerateSegmentedWireIdentifiers(splits, this.SelectedElements.OfType<Connectable>());
            return splits;
        }

        /// <summary>
        /// Builds one new wire for each piece. Each new wire has its own joints, carries the
        /// piece's identifier and copies the properties of the wire it came from.
        /// </summary>
        private List<TemporaryWire> CreateTemporaryWires(List<WireSplit> splits)
        {
            var tempWires = new List<TemporaryWire>();
            foreach (var wireSplit in splits)
            {
                foreach (var segmentedWire in wireSplit.SegmentedWires)
                {
                    Dictionary<WireJoint, WireJoint> oldAndNewJoints;
                    // oldAndNewJoints maps each joint of the original segments to its counterpart
                    // on the new wire; Copy uses it again for the joint mappings.
                    var newWire = Wire.CreateWireFromSegments(segmentedWire.Segments, out oldAndNewJoints);
                    newWire.Identifier = segmentedWire.Identifier;
                    // Terminals are attached before the properties are copied, using the joint map
                    // just produced.
                    CopyAndConnectElementsToJointsForWireGeneration(newWire, oldAndNewJoints);
                    newWire.CopyPropertiesFrom(segmentedWire.Segments.First().Wire);
                    tempWires.Add(new TemporaryWire(wireSplit, newWire, oldAndNewJoints));
                }
            }
            return tempWires;
        }

        private void CopyAndConnectElementsToJointsForWireGeneration(Wire newWire, Dictionary<WireJoint, WireJoint> oldAndNewJoints)
        {
            // Only joints that sit on a terminal whose connectable is also selected get a new wire
            // terminal; other ends of the piece stay free.
            foreach (var oldAndNewJoint in oldAndNewJoints)
            {
                // Create clones as necessary, otherwise the elements will get removed from the selected wires
                if (oldAndNewJoint.Key.Terminal != null)
                {
                    var providerForWireableTerminal = oldAndNewJoint.Key.Terminal.ConnectedTerminal.Connectable;
                    if (this.SelectedElements.Contains((Element)providerForWireableTerminal))
                    {
                        var providingWireable = (Connectable)Activator.CreateInstance(providerForWireableTerminal.GetType());
                        providingWireable.Terminals.Clear();
                        providingWireable.Identifier = providerForWireableTerminal.Identifier;
                        foreach (var oldTerminal in providerForWireableTerminal.Terminals)
                        {
                            // New terminals are added in the same order as the old ones, which
                            // keeps their indexes the same.
                            var newTerminal = (Terminal)Activator.CreateInstance(oldTerminal.GetType());
                            newTerminal.Identifier = oldTerminal.Identifier;
                            providingWireable.Terminals.Add(newTerminal);
                        }
                        var newIndex = oldAndNewJoint.Key.Terminal.ConnectedTerminal.Index;
                        var newWireTerminal = newWire.WireTerminals.AddNew();
                        newWireTerminal.ConnectedTerminal = providingWireable.Terminals[newIndex];
                        newWireTerminal.Joint = oldAndNewJoint.Value;
                    }
                }
            }
        }

        private void GenerateSegmentedWireIdentifiers(List<WireSplit> wireSplits, IEnumerable<Connectable> connectables)
        {
            // Generated names are collected across every split, so no two new pieces in the
            // selection get the same name.
            var generatedIdentifiers = new List<string>();
            foreach (var wireSplit in wireSplits)
            {
                // The first piece keeps the original wire's identifier; only later pieces get
                // generated names.
                wireSplit.SegmentedWires[0].Identifier = wireSplit.OriginalWire.Identifier;

                for (var i = 1; i < wireSplit.SegmentedWires.Count; i++)
                {
                    var j = 0;
                    var identifier = "w0";
                    // Generated names follow the pattern w0, w1, w2 and so on, skipping any name
                    // already used by a selected connectable or given to another piece. For
                    // example, if "w0" and "w1" are taken, the result is "w2".
                    while (connectables.Any(c => c.Identifier == identifier) || generatedIdentifiers.Contains(identifier))
                    {
                        identifier = string.Format(System.Globalization.CultureInfo.InvariantCulture, "w{0}", j);
                        j++;
                    }
                    wireSplit.SegmentedWires[i].Identifier = identifier;
                    generatedIdentifiers.Add(identifier);
                }
            }
        }

        /// <summary>
        /// Runs lazily, yielding one entry for each split wire. It records which pieces end at
        /// selected wireables, using the wireables' possibly renamed ids, and when none do it picks
        /// a start joint instead.
        /// </summary>
        private IEnumerable<SelectedWireInfo> CreateSelectedSplitWireInfo(IEnumerable<WireSplit> wireSplits, IEnumerable<SelectedWireableInfo> wireableFragments)
        {
            // For each wire need to determine whether wire is ending at a wireable or needs to have a corner
            foreach (var split in wireSplits)
            {
                var diagram = split.OriginalWire.Diagram;
                var hasTerminals = false;

                var originalWireIdentifier = split.OriginalWire.Identifier;

                // If there is no wire(s) that end at a wireable, then the wire needs to start wiring from somewhere
                WireJoint startJoint = null;
                var startJointPoint = default(Point);

                var splits = new List<SelectedWireSplitInfo>();
                foreach (var segmentedWire in split.SegmentedWires)
                {
                    // When a segment has terminals at both joints, only the first joint's terminal
                    // is taken.
                    var terminals =
                        segmentedWire.Segments
                        .Where(s => s.FirstJoint.Terminal != null || s.SecondJoint.Terminal != null)
                        .Select(s => s.FirstJoint.Terminal ?? s.SecondJoint.Terminal);

                    foreach (var terminal in terminals)
                    {
                        // Wireables are matched by the original identifier of the connected
                        // wireable. With duplicate ids, FirstOrDefault takes the first entry.
                        var terminalWireableTerminal = wireableFragments.FirstOrDefault(f => f.Wireable.Identifier == terminal.ConnectedWireableTerminal.Wireable.Identifier);
                        if (terminalWireableTerminal != null)
                        {
                            // This joint is to a wireable, so record the wire in the split info, as a wire going to the wireable.
                            splits.Add(new SelectedWireSplitInfo(segmentedWire.Identifier, terminalWireableTerminal.NewWireableId, terminal.Identifier));
                            hasTerminals = true;
                        }
                    }
                }

                // hasTerminals covers the whole split, so a start joint is chosen only when no
                // piece reaches a selected wireable.
                if (!hasTerminals)
                {
                    // Find the start joint and set up wire information accordingly
                    var segmentedJoints = split.SegmentedWires.SelectMany(s1 => s1.Segments.SelectMany(s2 => s2.Joints)).Distinct();
                    // The start is the first joint with exactly one neighbour among these joints,
                    // that is, an end of the selected segments. First throws if no joint has
                    // exactly one such neighbour.
                    startJoint = segmentedJoints.First(j => (j.AdjacentJoints.Intersect(segmentedJoints)).Count() == 1);
                    // The start point is turned into root-diagram coordinates, so points from
                    // nested diagrams share one coordinate space.
                    startJointPoint = IViewElementHelper.TransformPoint(diagram, startJoint.Point, startJoint.Wire.Diagram.RootDiagram);
                }

                // The final flag is set only when a start joint was chosen. In that case the split
                // list is empty.
                yield return new SelectedWireInfo(originalWireIdentifier, startJoint, startJointPoint, splits, !hasTerminals);
            }
        }

        /// <summary>
        /// Creates selected wireable info for all selected wireables.
        /// </summary>
        /// <returns>List of wireable info.</returns>
        private List<SelectedWireableInfo> CreateSelectedWireableInfo()
        {
            var wireableInfo = new List<SelectedWireableInfo>();
            // Nodes get bounds in root-diagram coordinates. Border nodes of a selected structure,
            // and of the structure of a selected nested diagram, are added with their own Bounds
            // unchanged.
            foreach (var wireable in this.SelectedElements.OfType<Wireable>())
            {
                var node = wireable as Node;
                if (node != null)
                {
                    wireableInfo.Add(new SelectedWireableInfo(node, IViewElementHelper.TransformRect(node.Diagram, node.Bounds, node.Diagram.RootDiagram)));
                    var structure = node as Structure;
                    if (structure != null)
                    {
                        foreach (var borderNode in structure.BorderNodes)
                        {
                            wireableInfo.Add(new SelectedWireableInfo(borderNode, borderNode.Bounds));
                        }
                    }
                }

                var nestedDiagram = wireable as NestedDiagram;
                if (nestedDiagram != null && nestedDiagram.Structure != null)
                {
                    foreach (var borderNode in nestedDiagram.Structure.BorderNodes)
                    {
                        wireableInfo.Add(new SelectedWireableInfo(borderNode, borderNode.Bounds));
                    }
                }
            }

            // Now check to make sure that all wireables have unique names. If not, rename repetitions with unique names.
            var usedIds    = wireableInfo.Select(w => w.Wireable.Identifier).ToList();
            // Entries are grouped by their current identifier, so each group holds the entries
            // that share an id.
            var repeatedIds = wireableInfo.GroupBy(w => w.Wireable.Identifier, w => w).ToList();
            foreach (var bucket in repeatedIds)
            {
                // The first entry in each group keeps its id; only later ones are renamed.
                if (bucket.Count() <= 1) continue;
                var modifiableWireableInfos = bucket.Skip(1);
                foreach (var modifiable in modifiableWireableInfos)
                {
                    // Proposed names are id1, id2 and so on, skipping any name already used. For
                    // example, with ids "id1", "a" and "a", the second "a" skips "id1" and gets
                    // "id2".
                    var j = 1;
                    const string format = "id{0}";
                    var proposedName = string.Format(System.Globalization.CultureInfo.InvariantCulture, format, j);
                    while (usedIds.Contains(proposedName))
                    {
                        j++;
                        proposedName = string.Format(System.Globalization.CultureInfo.InvariantCulture, format, j);
                    }
                    // Force a rename of the item
                    modifiable.NewWireableId = proposedName;
                    // Each new name is added to the used list, so later renames in any group
                    // cannot reuse it.
                    usedIds.Add(proposedName);
                }
            }

            return wireableInfo;
        }

        private IEnumerable<SelectedWireInfo> CreateSelectedWireInfo(IEnumerable<SelectedWireableInfo> wireableInfo)
        {
            // Collects every terminal of the selected wireables, so whole selected wires can be
            // tested for a connection to them.
            var unconnectedWires = new List<Wireable>(wireableInfo.Select(w => w.Wireable));
            var wireableTerminals = unconnectedWires.SelectMany(w => w.WireableTerminals).ToList();
            // Covers whole wires held in SelectedElements; partly selected wires are handled
            // through the splits.
            foreach (var wire in this.SelectedElements.OfType<Wire>())
            {
                if (wire.ConnectedWireables.Intersect(unconnectedWires).Any())
                {
                    // A connected wire starts at its first joint whose terminal leads to a
                    // selected wireable, and that joint's point is used without any transform.
                    var startJoint = wire.Joints.First(j => j.Terminal != null && wireableTerminals.Contains(j.Terminal.ConnectedWireableTerminal));
                    yield return new SelectedWireInfo(wire.Identifier, startJoint, startJoint.Point, Enumerable.Empty<SelectedWireSplitInfo>(), false);
                }
                else
                {
                    // Wire is not connected to a selected wireable, so start wiring from one of its ends
                    var endJoint = wire.Joints.First(j => j.AdjacentJoints.Count == 1);
                    // Unlike the connected case above, this point is turned into root-diagram
                    // coordinates.
                    var endJointPoint = IViewElementHelper.TransformPoint(wire.Diagram, endJoint.Point, wire.Diagram.RootDiagram);
                    yield return new SelectedWireInfo(wire.Identifier, endJoint, endJointPoint, Enumerable.Empty<SelectedWireSplitInfo>(), false);
                }
            }
        }

        /// <summary>
        /// Wire identifier, wire and its associated corner mappings
        /// </summary>
        private class TemporaryWire
        {
            /// <summary>
            /// Links a piece's new wire to its split and keeps the map from original joints to new
            /// joints.
            /// </summary>
            public TemporaryWire(WireSplit split, Wire newWire, Dictionary<WireJoint, WireJoint> mappings)
            {
                this.Split = split;
                this.NewWire = newWire;
                this.Mappings = mappings;
            }

            public WireSplit Split { get; private set; }

            public Wire NewWire { get; private set; }

            public Dictionary<WireJoint, WireJoint> Mappings { get; private set; }
        }

        /// <summary>
        /// One connected group of selected segments from a single wire. The identifier is set when
        /// names are generated, after all segments are collected.
        /// </summary>
        internal class SegmentedWire
        {
            public SegmentedWire()
            {
                Segments = new List<WireSegment>();
            }

            public string Identifier { get; set; }

            public List<WireSegment> Segments { get; private set; }
        }

        /// <summary>
        /// The original wire with the pieces its selected segments form, in the order they were
        /// found. The first piece takes the original wire's identifier.
        /// </summary>
        internal class WireSplit
        {
            public WireSplit(Wire originalWire)
            {
                OriginalWire = originalWire;
                SegmentedWires = new List<SegmentedWire>();
            }

            public Wire OriginalWire { get; private set; }

            public List<SegmentedWire> SegmentedWires { get; private set; }
        }
        #endregion
    }
}
