using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core;
using NationalInstruments.Restricted.Comparison.CompareEngine;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using Tuple = System.Tuple;

namespace NationalInstruments.Restricted.Comparison.MrdCompare
{
    /// <summary>
    /// Entry point for comparing DSP diagram definitions. It builds the wrapper hierarchies, runs
    /// the diagram, icon, connector pane and property comparisons, and groups their results.
    /// </summary>
    public class MrdCompareEngine : IDefinitionCompareEngine
    {
        /// <summary>
        /// Model type name passed to every WrapperHierarchyBuilder this engine creates.
        /// </summary>
        internal const string ModelTypeName = "DspDiagram";

        /// <summary>
        /// Update some filter view model with some MrdCompareEngine special interest.
        /// </summary>
        /// <param name="filterViewModel">
        /// Update the ICompareResultDocumentFilterViewModel instance.
        /// If it's null, will create new instance and update it.
        /// </param>
        public void UpdateCompareResultFilterViewModel(ref ICompareResultDocumentFilterViewModel filterViewModel)
        {
            // The parameter is ref so that a caller passing null gets back the newly created
            // instance.
            if (filterViewModel == null)
            {
                filterViewModel = new DocumentFilterViewModel();
            }
            // The icon and connector pane share one filter, registered under the icon group type.
            filterViewModel.AddSubFilterViewModel(new List<Tuple<Type, RootComponentFilterViewModel>>()
                                                    {
                                                        new Tuple<Type, RootComponentFilterViewModel>(DiagramWrapper.DiagramType, new DiagramFilterViewModel(filterViewModel)),
                                                        new Tuple<Type, RootComponentFilterViewModel>(IconWrapper.IconGroupType, new IconAndConnectorPaneFilterViewModel(filterViewModel))
                                                    });
        }
                                                  
        /// <summary>
        /// Build the DspFullContentInformations given a list of Definition.
        /// </summary>
        /// <param name="definitions">List of Definition that need to build hierarchy</param>
        /// <param name="host">composition host</param>
        /// <returns>
        /// List of DspFullContentInformation after building.
        /// </returns>
        public static IList<DspFullContentInformation> BuildContentInformations(IList<DspDiagramModel> definitions, ICompositionHost host)
        {
            List<DspFullContentInformation> contentInformations = new List<DspFullContentInformation>();
            // One engine instance serves every definition in the list.
            MrdCompareEngine engine = new MrdCompareEngine();
            foreach (DspDiagramModel definition in definitions)
            {
                // Each definition is read-locked only while its own hierarchy is built. The
                // returned list keeps the input order.
                using (definition.AcquireModelReadLock())
                {
                    DspFullContentInformation contentInformation = engine.CreateFullContentInformationFromDefinition(definition, host) as DspFullContentInformation;
                    contentInformations.Add(contentInformation);
                }
            }
            return contentInformations;
        }

        /// <summary>
        /// Compare two definitions, in this engine specificaly only DSP Diagrams with MrdCompareEngine compare engine.
        /// </summary>
        /// <param name="source">source to be compared</param>
        /// <param name="target">target to be compared</param>
        /// <returns>
        /// Return null if source or target is not our custom type.
        /// Return MrdDefinitionCompareResult comparison result.
        /// </returns>
        public IDefinitionCompareResult CompareDefinitions(IDefinitionContentInformation source, IDefinitionContentInformation target)
        {
            DspFullContentInformation sourceContentInformation = source as DspFullContentInformation;
            DspFullContentInformation targetContentInformation = target as DspFullContentInformation;
            // Both arguments must be DspFullContentInformation. Mixed or other types return null.
            if (sourceContentInformation != null && targetContentInformation != null)
            {
                return CompareDspDiagrams(sourceContentInformation, targetContentInformation);
            }
            return null;
        }

        /// <summary>
        /// Given a definition, create the DspFullContentInformation hierarchy for the Definition.
        /// </summary>
        /// <param name="definition">Definition to create hierarchy.</param>
        /// <param name="host">composition host</param>
        /// <returns>DspFullContentInformation hierarchy after building.</returns>
        public IDefinitionContentInformation CreateFullContentInformationFromDefinition(Definition definition, ICompositionHost host)
        {
            var builder = new NationalInstruments.Comparison.SourceModel.WrapperHierarchyBuilder(host, ModelTypeName);
            DspFullContentInformation compareInformation = BuildContentInformation(definition, builder);
            return compareInformation;
        }

        /// <summary>
        /// Utility method to compare two DspFullContentInformation to get the compare result.
        /// </summary>
        /// <param name="source">a DspFullContentInformation to compare.</param>
        /// <param name="target">another DspFullContentInformation to compare.</param>
        /// <returns>
        /// Return MrdDefinitionCompareResult comparison result.
        /// </returns>
        public static MrdDefinitionCompareResult CompareDspDiagrams(DspFullContentInformation source, DspFullContentInformation target)
        {
            // Both read locks are held for the whole comparison, and the source lock is taken
            // first.
            using (source.Definition.AcquireModelReadLock())
            using (target.Definition.AcquireModelReadLock())
            {
                DspDiagramCompareEngine dspDiagramCompareEngine = new DspDiagramCompareEngine(source, target);
                // The diagram engine must run first, because the connector pane comparison uses
                // its MatchSet.
                CompareEngineBase.RunCompareEngines(new CompareEngineBase[] { dspDiagramCompareEngine });
                CompareResult iconCompareResult = IconCompareEngine.CompareIcon(source.IconItems, target.IconItems);
                // This needs both the diagram match set and the icon result, so it has to follow
                // both.
                CompareResult connectorPaneCompareResult = ConnectorPaneCompareEngine.CompareConnectorPane(dspDiagramCompareEngine.MatchSet, source.ConnectorPaneItems, target.ConnectorPaneItems, iconCompareResult);
                CompareResult definitionProperitesCompareResult = DefinitionPropertyCompareEngine.CompareDefinition(source.DefinitionItem, target.DefinitionItem);
                return new MrdDefinitionCompareResult(dspDiagramCompareEngine.CompareResults, iconCompareResult, connectorPaneCompareResult, definitionProperitesCompareResult, dspDiagramCompareEngine.MatchSet, source.Definition, target.Definition);
            }
        }

        /// <summary>
        /// Define how to group MrdDefinitionCompareResult into ResultGroup display in the UI.
        /// </summary>
        /// <param name="compareResult">The compare result to group</param>
        /// <returns>Grouped result</returns>
        public static IEnumerable<ResultGroup> GroupCompareResult(MrdDefinitionCompareResult compareResult)
        {
            List<ResultGroup> groupResults = new List<ResultGroup>(new DiagramGrouper().GroupComparisonResults(compareResult.DspDiagramCompareResult));
            groupResults.ForEach(group =>
                                 {
                                     //Only RootDiagram's ResultGroup need to set IsRootElementResult to true;
                                     if (group.Changes.All(change => change.Source != null && change.Source.GetType().IsAssignableTo(DiagramWrapper.DiagramType) && change.Target != null && change.Target.GetType().IsAssignableTo(DiagramWrapper.DiagramType)))
                                     {
                                         group.IsRootElementResult = true;
                                     }
                                     // Every diagram group gets the same owners: the unique
                                     // Diagram of the source and target definitions.
                                     group.GroupSourceOwner = CompareEngineUtilityFunctions.FindUniqueElement<Diagram>(compareResult.Source);
                                     group.GroupTargetOwner = CompareEngineUtilityFunctions.FindUniqueElement<Diagram>(compareResult.Target);
                                 });
            // Output order is diagram groups, then icon groups, then connector pane groups, then
            // property groups.
            return groupResults.Concat(IconCompareEngine.GroupIconCompareResult(compareResult.IconCompareResult, CompareEngineUtilityFunctions.FindUniqueElement<Icon>(compareResult.Source), CompareEngineUtilityFunctions.FindUniqueElement<Icon>(compareResult.Target)))
                               .Concat(ConnectorPaneCompareEngine.GroupConnectorPaneCompareResult(compareResult.ConnectorPaneCompareResult, CompareEngineUtilityFunctions.FindUniqueElement<ConnectorPane>(compareResult.Source), CompareEngineUtilityFunctions.FindUniqueElement<ConnectorPane>(compareResult.Target)))
                               .Concat(DefinitionPropertyCompareEngine.GroupDefinitionCompareResult(compareResult.PropertiesCompareResult, compareResult.Source, compareResult.Target));
        }

        /// <summary>
        /// Utility method to build DspFullContentInformation hierarchy with a definition.
        /// </summary>
        /// <param name="definition">Definition to be build into hierarchy</param>
        /// <param name="builder">WrapperHierarchyBuilder utility method from an exist engine</param>
        /// <returns>The built DspFullContentInformation.</returns>
        private static DspFullContentInformation BuildContentInformation(Definition definition, NationalInstruments.Comparison.SourceModel.WrapperHierarchyBuilder builder)
        {
            DspFullContentInformation dspFullContentInformation = new DspFullContentInformation();

            using (SourceModelHierarchyLockingManager lockManager = new SourceModelHierarchyLockingManager())
            {
                // The lock manager is disposed right after Build, before
                // FinishBuildingWrapperHierarchy runs.
                dspFullContentInformation.DspDiagramItems = builder.Build(definition.GetElements<RootDiagram>(lockManager));
            }
            NationalInstruments.Comparison.SourceModel.WrapperHierarchyBuilder.FinishBuildingWrapperHierarchy(dspFullContentInformation.DspDiagramItems, DiagramCompareEngine.IsLeafNode);
            dspFullContentInformation.IconItems = IconCompareEngine.BuildWrappers(definition, builder);
            // The diagram map is copied into a Content-to-ElementWrapper dictionary for
            // ConnectorPaneCompareEngine.BuildWrappers. Keys come from a dictionary, so Add never
            // meets a duplicate.
            Dictionary<Content, ElementWrapper> mapForFindingOwner = new Dictionary<Content, ElementWrapper>();
            foreach(var item in dspFullContentInformation.DspDiagramItems)
            {
                mapForFindingOwner.Add(item.Key, item.Value);
            }
            dspFullContentInformation.ConnectorPaneItems = ConnectorPaneCompareEngine.BuildWrappers(definition, builder, mapForFindingOwner);
            // Diagram, connector pane, icon and the model's own ignore types are left out of the
            // property hierarchy, because they are compared elsewhere.
            List<Type> typesToIgnoreList = new List<Type>(new[] { DiagramWrapper.DiagramType, typeof(ConnectorPane), typeof(Icon) });
            typesToIgnoreList.AddRange(DspDiagramModel.CompareTypesToIgnore());
            IDictionary<Content, ContentWrapper> definitionItems;
            using (SourceModelHierarchyLockingManager lockManager = new SourceModelHierarchyLockingManager())
            {
                definitionItems = builder.Build(definition.GetElements<DspDiagramModel>(lockManager), element => typesToIgnoreList.All(type => !type.IsInstanceOfType(element)));
            }
            NationalInstruments.Comparison.SourceModel.WrapperHierarchyBuilder.FinishBuildingWrapperHierarchy(definitionItems, DefinitionPropertyCompareEngine.IsLeafNode);
            // First() throws if the build returned nothing. Only the first entry becomes the
            // definition item.
            dspFullContentInformation.DefinitionItem = definitionItems.First().Value;
            dspFullContentInformation.Definition = definition;
            return dspFullContentInformation;
        }
    }
}
