/*
 * Groups conversion entries into components and then creates one conversion entry per component.
 * CreateInitialComponents buckets entries by their descriptor's primary file path and conversion
 * behavior, and ComponentGraph links the buckets by file dependencies. The graph's steps must run
 * in order: cycles are collapsed, then referencing components are spread transitively, then
 * similar groups are merged, then names and namespaces are assigned. Both the recursive
 * propagation and the topological sort rely on the graph being acyclic.
 * CreateComponentConversionEntries then turns each named builder into an in-memory .gcomp file,
 * registers it, and hangs its entries beneath it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.FileTypes;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Restricted.Conversion.Classic.FileTypes;
using NationalInstruments.Restricted.Conversion.Classic.Runner;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using UniqueNameHelpers = NationalInstruments.Core.UniqueNameHelpers;

namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// The shared creation policy makes the container hand out a single instance, so the imported
    /// Host is set once and then reused across calls.
    /// </summary>
    [Export(typeof(ComponentManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ComponentManager
    {
        /// <summary>
        /// Set by composition before any method runs; it supplies ConvertSettings,
        /// ClassicFileManager and pseudopath conversion.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Componentizing must finish before any entries are created, because each .gcomp file path
        /// is built from the final, uniqued component name.
        /// </summary>
        internal void InstantiateComponentsForEntries (ConversionSessionBuilder conversionSessionBuilder)
        {
            var componentBuilders = ComponentizeEntries(conversionSessionBuilder);
            CreateComponentConversionEntries(componentBuilders, conversionSessionBuilder);
        }

        #region ComponentizeEntries
        
        /// <summary>
        /// Returns the builders left in the graph after merging, which can include merged builders
        /// that replaced several original ones.
        /// </summary>
        internal IEnumerable<ComponentBuilder>? ComponentizeEntries(ConversionSessionBuilder conversionSessionBuilder)
        {
            var componentBuilders = CreateInitialComponents(conversionSessionBuilder);
            var componentGraph = new ComponentGraph(conversionSessionBuilder, componentBuilders);
            componentGraph.RemoveCycles();
            componentGraph.PropagateReferencingComponents();
            componentGraph.MergeSimilarComponentGroups(AreComponentBuildersSimilar);
            
            // The default namespace replaces any entry namespace whose first segment is "Shared",
            // unless it is empty.
            var defaultComponentNamespace = Host.GetSharedExportedValue<ConvertSettings>().DefaultNamespace;
            TestLogger.LogCommandLine("DefaultNamespace", defaultComponentNamespace.ToString());
            componentGraph.UpdateNamesAndNamespaces(defaultComponentNamespace);
            return componentGraph.ComponentBuilders;
        }

        /// <summary>
        /// Decides whether MergeSimilarComponentGroups may fold second into first's group. It reads
        /// ReferencingLibraryComponents, so it is only meaningful after
        /// PropagateReferencingComponents has run. Library components never merge here. Mixed
        /// counts such as 1 and 0, or 1 and 3, fall through to false.
        /// </summary>
        private bool AreComponentBuildersSimilar(ComponentBuilder? first, ComponentBuilder? second)
        {
            if(first!.IsLibraryComponent || second!.IsLibraryComponent)
            {
                return false;
            }

            // The counts are taken once and reused below, because Count() enumerates the sequence.
            var firstRefLibCount = first.ReferencingLibraryComponents.Count();
            var secondRefLibCount = second.ReferencingLibraryComponents.Count();

            // Two components which exist inside the same 1:1 package should not be merged together.
            if(firstRefLibCount == 1 && secondRefLibCount == 1)
            {
                // With exactly one referencing library each, the pair is similar only when it is
                // the same library.
                return first.ReferencingLibraryComponents.First()! == second.ReferencingLibraryComponents.First()!;
            }
            // If two components are referenced within the same number of 1:N packages, they are similar.
            if(firstRefLibCount > 1 && secondRefLibCount > 1)
            {
                // The code checks only that both counts exceed one, so counts of 2 and 3 are also
                // treated as similar.
                return true;
            }
            // Two components which aren't in 1:1 or 1:N packages are similar if they either:
            //      A) Have the same LabVIEWFileCategory (and that category isn't LabVIEWFileCategory.None) OR
            //      B) Both are referenced by the same single project or have no referencing projects at all.
            if (firstRefLibCount == 0 && secondRefLibCount == 0 &&
                first.LabVIEWFileCategory == second.LabVIEWFileCategory)
            {
                // For example, two unreferenced VILib components return true here.
                if (first.LabVIEWFileCategory != LabVIEWFileCategory.None)
                {
                    return true;
                }
                else
                {
                    // With category None, similarity depends on project targets: the pair is
                    // similar when neither set yields a single target, or when both yield the same
                    // one.
                    var firstIsReferencedByOneProjectTarget =
                        first.ReferencingProjectTargets.TryGetSingleElement(out var firstReferencingProjectTarget);
                    var secondIsReferencedByOneProjectTarget =
                        second.ReferencingProjectTargets.TryGetSingleElement(out var secondReferencingProjectTarget);

                    // They are both unreferenced, so should be considered similar.
                    if (!firstIsReferencedByOneProjectTarget && !secondIsReferencedByOneProjectTarget)
                    {
                        return true;
                    }
                    
                    // Neither is unreferenced, but both are referenced by the same single project, so they should be similar.
                    return secondIsReferencedByOneProjectTarget && firstReferencingProjectTarget == secondReferencingProjectTarget;
                }
            }

            // Otherwise they are not similar.
            return false;
        }

        /// <summary>
        /// Entries without a ComponentDescriptor are skipped and join no component. Tuple equality
        /// compares both items, so two VIs sharing the same .lvlib path and the same behavior land
        /// in one builder, while the same path with a different behavior yields a separate builder.
        /// </summary>
        private IEnumerable<ComponentBuilder> CreateInitialComponents(ConversionSessionBuilder conversionSessionBuilder)
        {
            var builderMapping = new Dictionary<Tuple<LVPath, IVIConversionBehavior>, ComponentBuilder>();

            foreach (var conversionEntryBuilder in conversionSessionBuilder.ConversionEntryBuilders)
            {
                var componentDescriptor = conversionEntryBuilder.ComponentDescriptor;

                if (componentDescriptor != null)
                {
                    // This is an exact, case-sensitive string comparison against ".lvlib".
                    var isLibraryComponent = (LVPathHelper.GetExtension(componentDescriptor.PrimaryComponentFilePath) == ".lvlib");
                    var tuple = new Tuple<LVPath, IVIConversionBehavior>(componentDescriptor.PrimaryComponentFilePath,
                        componentDescriptor.PrimaryComponentFileConversionBehavior);

                    ComponentBuilder? componentBuilder;
                    if (!builderMapping.TryGetValue(tuple, out componentBuilder))
                    {
                        // Each new key gets a builder from the session; later entries with the
                        // same key reuse it.
                        componentBuilder = conversionSessionBuilder.DefineComponent();
                        builderMapping.Add(tuple, componentBuilder);
                    }

                    // The entry's namespace and exported flag are stored per entry and read back
                    // later through GetNamespace and GetExported.
                    componentBuilder!.AddFile(conversionEntryBuilder, componentDescriptor.ElementNamespace,
                        componentDescriptor.Exported);
                    if (isLibraryComponent)
                    {
                        // UpdateNamesAndNamespaces uses the number of content library paths to
                        // choose the component's name.
                        componentBuilder.ContentLibraryPaths.Add(componentDescriptor.PrimaryComponentFilePath);
                    }
                    
                    // Each entry's category is folded into the builder's category with
                    // MergeLabVIEWFileCategories, so the numerically largest category wins.
                    LabVIEWFileCategory containedFileCategory = GetLabVIEWFileCategory(conversionEntryBuilder);
                    componentBuilder.LabVIEWFileCategory =
                        MergeLabVIEWFileCategories(componentBuilder.LabVIEWFileCategory, containedFileCategory);
                }
            }

            return builderMapping.Values;
        }

        /// <summary>
        /// For in-memory primary files, the category is the merge of every dependent's category,
        /// computed recursively, and it is None when there are no dependents. For other paths, only
        /// the pseudopath prefix matters.
        /// </summary>
        private LabVIEWFileCategory GetLabVIEWFileCategory(ConversionEntryBuilder conversionEntryBuilder)
        {
            var componentDescriptor = conversionEntryBuilder.ComponentDescriptor;
            // Any ConversionEntryBuilder we find which is associated with a Component should either have a path to an in-memory file or 
            // to a LabVIEW library. Memory files are always constructed as a result of componentization, and thus will inherit the 
            // LabVIEWFileCategory of their parents. LabVIEW libraries need to decide which file category is most appropriate.
            if (componentDescriptor!=null)
            {
                if (componentDescriptor.PrimaryComponentFilePath is InMemoryFilePath)
                {
                    return conversionEntryBuilder.Dependents.Aggregate(LabVIEWFileCategory.None,
                        (LabVIEWFileCategory currentCategory, ConversionEntryBuilder referencingFile) =>
                        MergeLabVIEWFileCategories(currentCategory, GetLabVIEWFileCategory(referencingFile)));
                }
                else
                {
                    var libraryPath = LVPathHelper.LVPathToString(componentDescriptor.PrimaryComponentFilePath);
                    // The library path is turned into a pseudopath through Host so that its prefix
                    // can be compared with the parser's known prefixes.
                    var pseudoPath = PathExtensions.ConvertPathToPseudopath(Host, libraryPath);
                    string prefix = LVPathHelper.GetPseudopathPrefix(pseudoPath);
                    // Only a vi.lib or alriren.lib pseudopath prefix gives a category; any other
                    // library falls through to None.
                    if (prefix == PathParser.VILibPrefix)
                    {
                        return LabVIEWFileCategory.VILib;
                    }
                    else if (prefix == PathParser.AlrirenLibPrefix)
                    {
                        return LabVIEWFileCategory.AlrirenLib;
                    }
                }
            }
            // Reached when there is no descriptor, or when a non-memory library has an
            // unrecognized prefix.
            return LabVIEWFileCategory.None;
        }

        /// <summary>
        /// Expects the builders after UpdateNamesAndNamespaces has run, since the unique names keep
        /// the .gcomp paths distinct. The new file is registered with ClassicFileManager before its
        /// dependencies are populated and before the component's conversion entry is defined.
        /// </summary>
        private void CreateComponentConversionEntries(IEnumerable<ComponentBuilder>? componentBuilders,
            ConversionSessionBuilder conversionSessionBuilder)
        {
            foreach (var componentBuilder in componentBuilders!)
            {
                var memoryFilePath = new InMemoryFilePath($"{componentBuilder.Name}.gcomp");
                var inMemoryComponentFile = new InMemoryComponentFile(Host, memoryFilePath);
                Host.GetSharedExportedValue<ClassicFileManager>().RegisterInMemoryFile(memoryFilePath, inMemoryComponentFile);
                inMemoryComponentFile.PopulateDependencies();
                
                var conversionEntryBuilder =
                    conversionSessionBuilder.DefineComponentConversionEntry(inMemoryComponentFile, componentBuilder);

                // The component entry is added to every project target that references any of its
                // files.
                foreach (var referencingTarget in componentBuilder.ReferencingProjectTargets)
                {
                    referencingTarget.AddConversionEntry(conversionEntryBuilder);
                }
                
                foreach (var contentConversionEntryBuilder in componentBuilder.ConversionEntries)
                {
                    // Entries that already have a parent keep it; only parentless entries are
                    // placed under the component entry.
                    if (contentConversionEntryBuilder.Parent == null)
                    {
                        contentConversionEntryBuilder.Parent = conversionEntryBuilder!;
                    }
                }
            }
        }

        /// <summary>
        /// Takes the maximum of the underlying integer values, so the enum's numeric order decides
        /// which category wins. Folding with None only keeps the other category if None has the
        /// lowest value.
        /// </summary>
        private static LabVIEWFileCategory MergeLabVIEWFileCategories(LabVIEWFileCategory left, LabVIEWFileCategory right)
        {
            return (LabVIEWFileCategory)Math.Max((int)left, (int)right);
        }
        
        #endregion

        /// <summary>
        /// Round state in MergeSimilarComponentGroups: Gray means undecided, White means chosen for
        /// the current merge, and Black means excluded because the node is dissimilar or a
        /// descendant of a dissimilar node.
        /// </summary>
        private enum Color
        {
            White,
            Gray,
            Black
        }

        /// <summary>
        /// A graph vertex wrapping one builder. Dependencies holds the nodes of components this one
        /// uses, never itself.
        /// </summary>
        private class ComponentNode
        {
            public ComponentBuilder? ComponentBuilder { get; set; }
            public HashSet<ComponentNode>? Dependencies { get; set; }
            public Color Color { get; set; }
            /// <summary>
            /// Set while walking the dependencies of the merge set; it keeps
            /// MarkNodeAndDescendantsReachable from walking the same subtree twice.
            /// </summary>
            public bool ReachableFromMergeSet { get; set; }
        }

        private class ComponentGraph
        {
            /// <summary>
            /// Keyed by builder. Merging removes the member keys and adds the merged builder, so
            /// this dictionary is the single source of the current vertex set.
            /// </summary>
            private readonly Dictionary<ComponentBuilder, ComponentNode> _nodes = new();
            
            /// <summary>
            /// The first pass must finish before the second: it creates every node and maps each
            /// entry to its builder, so that any dependency can be resolved. The second pass
            /// collects project targets and builds edges. For example, if a.vi in X depends on b.vi
            /// in Y, then X's Dependencies contains Y's node. Matches that belong to no component
            /// are ignored.
            /// </summary>
            public ComponentGraph(ConversionSessionBuilder conversionSessionBuilder, IEnumerable<ComponentBuilder> componentBuilders)
            {
                var entryToComponentBuilderMapping = new Dictionary<ConversionEntryBuilder, ComponentBuilder>();

                foreach (var builder in componentBuilders)
                {
                    foreach (var conversionEntryBuilder in builder.ConversionEntries)
                    {
                        // The indexer overwrites, so an entry listed in two builders maps to the
                        // one visited last.
                        entryToComponentBuilderMapping[conversionEntryBuilder] = builder;
                    }

                    _nodes.Add(builder, new ComponentNode() {ComponentBuilder = builder});
                }

                foreach (var builder in componentBuilders)
                {
                    var dependencies = new HashSet<ComponentNode>();
                    foreach (var conversionEntryBuilder in builder.ConversionEntries)
                    {
                        builder.ReferencingProjectTargets.AddRange(
                            conversionSessionBuilder.GetReferencingTargets(conversionEntryBuilder));
                        foreach (var dependency in conversionEntryBuilder.Dependencies)
                        {
                            // One dependency can match several entries, and each match's component
                            // becomes an edge.
                            var fileMatches = conversionSessionBuilder.FindAllMatchingConversionEntryBuilders(
                                new ConversionEntryIdentifier(dependency.File, dependency.ConversionBehavior));

                            foreach (var match in fileMatches)
                            {
                                if (entryToComponentBuilderMapping.TryGetValue(match, out var componentBuilder))
                                {
                                    dependencies.Add(_nodes[componentBuilder]);
                                }
                            }
                        }
                    }

                    var currentNode = _nodes[builder];
                    // Remove any self dependencies.
                    dependencies.Remove(currentNode);
                    // Dependencies is assigned for every node here, which the ! uses elsewhere
                    // rely on.
                    currentNode.Dependencies = dependencies;
                }
            }

            /// <summary>
            /// Once the component graph has been built, this method can be called to resolve which ComponentBuilders 
            /// reference a given ComponentBuilder. This method recursively walks down the tree, starting at the root 
            /// vertex (which corresponds to the ComponentBuilder of this entry) and puts itself in the list of depedents 
            /// for the current node. This recursive algorithm also ensures that the reference relationship is 
            /// transitive. In other words, for three file conversion entries {A,B,C}, if A depends on B and B depends 
            /// on C, then A will also be a dependent of C, even if A doesn't directly depend on C.
            /// </summary>
            public void PropagateReferencingComponents()
            {
                // Must run after RemoveCycles, because the recursion below has no visited check
                // and would never end on a cycle.
                foreach (var componentNode in ComponentNodes)
                {
                    foreach (var dependentNode in componentNode.Dependencies!)
                    {
                        AddReferencingComponentToComponent(componentNode, dependentNode);
                    }
                }
            }

            /// <summary>
            /// Adds referencingComponent to the referencers of referencedComponent and of all its
            /// transitive dependencies. For A→B→C, the call (A,B) adds A to B, then recurses with
            /// (A,C) and adds A to C. ReferencingComponents is a HashSet, so diamond paths add
            /// nothing twice.
            /// </summary>
            private void AddReferencingComponentToComponent(ComponentNode referencingComponent, ComponentNode referencedComponent)
            {
                var referencingComponentBuilder = referencingComponent.ComponentBuilder!;
                var referencedComponentBuilder = referencedComponent.ComponentBuilder!;
                referencedComponentBuilder.ReferencingComponents.Add(referencingComponentBuilder);

                foreach (var dependentNode in referencedComponent.Dependencies!)
                {
                    AddReferencingComponentToComponent(referencingComponent, dependentNode);
                }
            }
            
            /// <summary>
            /// Both properties are live views of _nodes, so enumerating them while a merge changes
            /// the dictionary would throw.
            /// </summary>
            public IEnumerable<ComponentNode> ComponentNodes => _nodes.Values;
            public IEnumerable<ComponentBuilder> ComponentBuilders => _nodes.Keys;

            #region RemoveCycles

            /// <summary>
            /// Each strongly connected component of more than one node is collapsed into one merged
            /// node. Single-node components are left alone, since self edges were already dropped.
            /// Afterwards the graph is acyclic, as TopologicalSort and the propagation methods
            /// require.
            /// </summary>
            public void RemoveCycles()
            {
                var vertices = ComponentNodes;
                var pathAlgorithm = new PathBasedStrongComponentAlgorithm<ComponentNode>(vertices, (ComponentNode node) => node.Dependencies!);
                var scc = pathAlgorithm.FindStronglyConnectedComponents();
                
                foreach (var component in scc.Where(c => c.Length > 1))
                {
                    MergeComponentNodes(component);
                }
            }

            /// <summary>
            /// Shared by RemoveCycles and MergeSimilarComponentGroups. It builds a fresh builder
            /// that unions the members' library paths, referencers, targets, categories and
            /// entries, keeping each entry's own namespace and exported flag. It then swaps the
            /// merged node in for every member and pushes the merged targets down to its
            /// dependencies.
            /// </summary>
            private ComponentNode MergeComponentNodes(ComponentNode[] componentNodes)
            {
                var mergedComponentBuilder = new ComponentBuilder();
                var mergedDependencies = new HashSet<ComponentNode>();

                foreach (var componentNode in componentNodes)
                {
                    var originalComponentBuilder = componentNode.ComponentBuilder!;
                    mergedComponentBuilder.ContentLibraryPaths.AddRange(originalComponentBuilder.ContentLibraryPaths);
                    mergedComponentBuilder.ReferencingComponents.AddRange(originalComponentBuilder.ReferencingComponents);
                    mergedComponentBuilder.ReferencingProjectTargets.AddRange(originalComponentBuilder.ReferencingProjectTargets);
                    mergedComponentBuilder.LabVIEWFileCategory = MergeLabVIEWFileCategories(mergedComponentBuilder.LabVIEWFileCategory, originalComponentBuilder.LabVIEWFileCategory);
                    
                    foreach (var conversionEntry in componentNode.ComponentBuilder!.ConversionEntries)
                    {
                        mergedComponentBuilder.AddFile(
                            conversionEntry,
                            originalComponentBuilder.GetNamespace(conversionEntry),
                            originalComponentBuilder.GetExported(conversionEntry));
                    }

                    mergedDependencies.AddRange(componentNode.Dependencies!);
                    _nodes.Remove(componentNode.ComponentBuilder!);
                }

                var mergedNode = new ComponentNode() {ComponentBuilder = mergedComponentBuilder, Dependencies = mergedDependencies};
                _nodes.Add(mergedComponentBuilder, mergedNode);

                // The loop also visits mergedNode, so its edges to members become a self edge,
                // which is then removed.
                foreach (var node in _nodes.Values)
                {
                    ReplaceReferencesInSet(node.Dependencies!, componentNodes, mergedNode);
                    ReplaceReferencesInSet(node.ComponentBuilder!.ReferencingComponents,
                        componentNodes.Select(c => c.ComponentBuilder!), mergedComponentBuilder);
                }

                mergedNode.Dependencies!.Remove(mergedNode);
                mergedComponentBuilder.ReferencingComponents.Remove(mergedComponentBuilder);
                // Any target that referenced one member now reaches every component the merged
                // node depends on, directly or transitively.
                PropagateReferencingProjectTargets(mergedComponentBuilder);
                return mergedNode;
            }

            /// <summary>
            /// Recursive with no visited check: each transitive dependency receives the component's
            /// project targets.
            /// </summary>
            private void PropagateReferencingProjectTargets(ComponentBuilder component)
            {
                foreach (var childNode in _nodes[component].Dependencies!)
                {
                    childNode.ComponentBuilder!.ReferencingProjectTargets.AddRange(
                        component.ReferencingProjectTargets);
                    PropagateReferencingProjectTargets(childNode.ComponentBuilder!);
                }
            }
            
            /// <summary>
            /// Replaces the members with toAdd only if at least one was present. For example,
            /// {A,B,D} with toRemove {A,B} becomes {D,M}, while {D} stays unchanged.
            /// </summary>
            private void ReplaceReferencesInSet<T>(HashSet<T> set, IEnumerable<T> toRemove, T toAdd)
            {
                bool removed = false;
                foreach (var element in toRemove)
                {
                    removed |= set.Remove(element);
                }
                if (removed)
                {
                    set.Add(toAdd);
                }
            }

            #endregion

            #region MergeSimilarComponentGroups

            /// <summary>
            /// This method merges components which are similar. The result of an initial conversion is to have a suite 
            /// of components, each of which represents a single LabVIEW file of a single conversion type. A common case 
            /// for componentization is handling LabVIEW libraries. In this case, we want to put all of the files in a 
            /// library into a single component. However, we would like to ALSO merge any loose files which depend on that 
            /// library into the same package, to avoid potentially exposing an API that includes a type that the library 
            /// consumer cannot actually access. Therefore, this method allows us to merge the packages after each library 
            /// gets its own.
            /// </summary>
            public void MergeSimilarComponentGroups(Func<ComponentBuilder?, ComponentBuilder?, bool> areSimilar)
            {
                // A Stack enumerates in pop order, which is reverse post-order, so every node
                // precedes all its dependencies. For example, if A depends on B, the list is [A,
                // B].
                var nodes = TopologicalSort().ToList();
                var sCC = new List<ComponentNode>();

                // Each round seeds from the front node. The loop ends because a round removes
                // either the seed alone or at least two nodes while inserting one.
                while (nodes.Count > 0)
                {
                    // Colors and reachability are reset for all remaining nodes at the start of
                    // each round.
                    foreach (var node in nodes)
                    {
                        node.Color = Color.Gray;
                        node.ReachableFromMergeSet = false;
                    }
                    
                    var current = nodes[0];
                    nodes.RemoveAt(0);
                    current.Color = Color.White;
                    
                    MarkNodeAndDescendantsReachable(current);

                    // The scan runs in dependents-first order. A dissimilar node blackens its
                    // whole subtree, so its dependencies are excluded even if they would be
                    // similar. Similar Gray nodes turn White.
                    foreach (var node in nodes)
                    {
                        if (node.Color == Color.Gray)
                        {
                            if (areSimilar(current.ComponentBuilder, node.ComponentBuilder))
                            {
                                node.Color = Color.White;
                                if (!node.ReachableFromMergeSet)
                                {
                                    MarkNodeAndDescendantsReachable(node);
                                }
                            }
                            else
                            {
                                MarkNodeAndDescendantsBlack(node);
                            }
                        }
                    }

                    // The seed was already removed, so this list holds only the similar partners.
                    var merging = nodes.Where(node => node.Color == Color.White).ToList();
                    sCC.Clear();
                    
                    foreach (var node in merging)
                    {
                        sCC.Add(node);
                        nodes.Remove(node);
                    }

                    // With no partners, the seed just leaves the work list and stays in the graph
                    // unchanged.
                    if (sCC.Count > 0)
                    {
                        // Finds the last remaining node that directly depends on a member.
                        // Inserting the merged node right after it keeps dependents ahead of
                        // dependencies. For [P,Q,R] where only P depends on a member, depIndex is
                        // 0 and the insert is at 1; with no such node, the insert is at the front.
                        var depIndex = -1;
                        for (var i = 0; i < nodes.Count; i++)
                        {
                            var possibleDependent = nodes[i];
                            if (sCC.Any(possibleDependent.Dependencies!.Contains))
                            {
                                depIndex = i;
                            }
                        }
                        
                        sCC.Add(current);
                        // The seed is added last, and the merged node goes back into the list, so
                        // it can seed or join later rounds.
                        var newComponentNode = MergeComponentNodes(sCC.ToArray());
                        nodes.Insert(depIndex + 1, newComponentNode);
                    }
                    
                }
            }
            #endregion
            #region Post Processing
            
            /// <summary>
            /// Visits nodes dependents-first, so any library that references a component has
            /// already received its final name by the time the component is named. Names are picked
            /// by a fixed cascade: library paths, referencing libraries, category, then project
            /// targets.
            /// </summary>
            public void UpdateNamesAndNamespaces(QualifiedName defaultNamespace)
            {
                var nodes = TopologicalSort();
                var uniqueNames = new List<string>();
                foreach (var cp in nodes)
                {
                    var componentBuilder = cp.ComponentBuilder!;
                    string name;
                    
                    if (componentBuilder.ContentLibraryPaths.Count > 1)
                    {
                        name = "Merged";
                        componentBuilder.ComponentizationMessage = ConversionMessageFactory.ComponentCreatedFromMergedLibraries();
                    }
                    else if (componentBuilder.ContentLibraryPaths.Count == 1)
                    {
                        // For example, a component holding only Foo.lvlib is named "Foo", and a
                        // component used only by that library becomes "FooDependencies".
                        name = LVPathHelper.GetFileNameWithoutExtension(componentBuilder.ContentLibraryPaths.First());
                    }
                    else if (componentBuilder.ReferencingLibraryComponents.Count() > 1)
                    {
                        name = "Shared";
                        componentBuilder.ComponentizationMessage = ConversionMessageFactory.ComponentCreatedFromFilesSharedAmongLibraries();
                    }
                    else if (componentBuilder.ReferencingLibraryComponents.Count() == 1)
                    {
                        var ownerBuilder = componentBuilder.ReferencingLibraryComponents.First()!;
                        name = $"{ownerBuilder.Name}Dependencies";
                        componentBuilder.ComponentizationMessage = ConversionMessageFactory.ComponentCreatedFromFilesUsedBySingleLibrary($"{ownerBuilder.Name}.lvlib");
                    }
                    else if(componentBuilder.LabVIEWFileCategory == LabVIEWFileCategory.VILib)
                    {
                            name = "vilib";
                    }
                    else if(componentBuilder.LabVIEWFileCategory == LabVIEWFileCategory.AlrirenLib)
                    {
                            name = "instrlib";
                    }
                    else
                    {
                        // A single target supplies the name; its message depends on whether the
                        // target belongs to a loose-files package.
                        if (componentBuilder.ReferencingProjectTargets.Count == 1)
                        {
                            var referencingProjectTarget = componentBuilder.ReferencingProjectTargets.First();
                            name = referencingProjectTarget.Name;
                            componentBuilder.ComponentizationMessage = referencingProjectTarget.ConversionPackageBuilder is LooseFilesPackageBuilder 
                                ? ConversionMessageFactory.ComponentCreatedFromLooseFiles() 
                                : ConversionMessageFactory.ComponentCreatedFromFilesUsedBySingleTarget(referencingProjectTarget.Name);
                        }
                        else
                        {
                            name = "Shared";
                            componentBuilder.ComponentizationMessage = ConversionMessageFactory.ComponentCreatedFromFilesSharedAmongTargets();
                        }
                    }

                    // Create a unique name within the scope of the current file, to avoid creating issues if a collision occurs with  
                    // another component's root namespace. Additionally, update the namespaces so that they are valid identifiers.
                    componentBuilder.Name = UniqueNameHelpers.CreateUniqueName(uniqueNames, name);
                    // Recording each name means later components cannot reuse it.
                    uniqueNames.Add(componentBuilder.Name);
                    var storageManager = new FileStorageManager();
                    // This coerced root serves as the fallback when each entry's namespace is
                    // coerced, and as the "Shared" replacement when the default namespace is
                    // empty.
                    var validRootNamespace = NamespaceValidation.CoerceRootNamespaceToValid(componentBuilder.Name, storageManager, new QualifiedName("Default"));

                    // Iterates a copy, so the SetNamespace calls cannot disturb the enumeration.
                    foreach (var conversionEntryBuilder in componentBuilder.ConversionEntries.ToList())
                    {
                        var currentNamespace = componentBuilder.GetNamespace(conversionEntryBuilder);
                        
                        currentNamespace = NamespaceValidation.CoerceRootNamespaceToValid(currentNamespace.ToUserVisibleString(), storageManager, validRootNamespace);

                        // Precedence: an input file mapping's first segment wins, then a "Shared"
                        // namespace is replaced, and otherwise the coerced namespace is kept.
                        if (conversionEntryBuilder.TryFindFileMappingForInputMapping(out FileQualifiedNameTarget? inputNameMapping))
                        {
                            componentBuilder.SetNamespace(conversionEntryBuilder, inputNameMapping!.QualifiedName!.BeginningSegment);
                        }
                        else if (currentNamespace.First == "Shared")
                        {
                            componentBuilder.SetNamespace(conversionEntryBuilder, !defaultNamespace.IsEmpty ? defaultNamespace : validRootNamespace);
                        }
                        else
                        {
                            componentBuilder.SetNamespace(conversionEntryBuilder, currentNamespace);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Stops at nodes that are already flagged, so each node is walked at most once per
            /// round.
            /// </summary>
            private void MarkNodeAndDescendantsReachable(ComponentNode node)
            {
                node.ReachableFromMergeSet = true;

                foreach (var dependency in node.Dependencies!)
                {
                    if (!dependency.ReachableFromMergeSet)
                    {
                        MarkNodeAndDescendantsReachable(dependency);
                    }
                }
            }

            /// <summary>
            /// There is no visited check, so shared descendants are revisited. On the acyclic graph
            /// the walk still ends, and repeats only set the same Black color.
            /// </summary>
            private void MarkNodeAndDescendantsBlack(ComponentNode node)
            {
                node.Color = Color.Black;

                foreach (var dependency in node.Dependencies!)
                {
                    MarkNodeAndDescendantsBlack(dependency);
                }
            }
            
            /// <summary>
            /// A depth-first post-order that pushes each node after its dependencies. Popping
            /// therefore yields dependents before dependencies, which is only a valid order once
            /// cycles are gone.
            /// </summary>
            private Stack<ComponentNode> TopologicalSort()
            {
                var sortStack = new Stack<ComponentNode>();
                var visitedNodes = new HashSet<ComponentNode>();

                foreach (var node in _nodes.Values)
                {
                    RecursiveTopologicalSort(node, sortStack, visitedNodes);
                }
                
                return sortStack;
            }

            private void RecursiveTopologicalSort(ComponentNode node, Stack<ComponentNode> sortStack, HashSet<ComponentNode> visitedNodes)
            {
                // The visited set stops each node from being pushed twice when several nodes share
                // a dependency.
                if (visitedNodes.Contains(node))
                {
                    return;
                }
                
                visitedNodes.Add(node);

                foreach (var dependency in node.Dependencies!)
                {
                    RecursiveTopologicalSort(dependency, sortStack, visitedNodes);
                }
                
                // Pushing after the recursion places every dependency below this node in the
                // stack.
                sortStack.Push(node);
            }
            #endregion
        }
    }
}
