/*
 * Builds wrapper hierarchies for two VI definitions and compares them section by section.
 * BuildContentInformation fills one VIFullContentInformation in a fixed order: data items, diagram
 * unplaced items and block diagram, front panel unplaced items and front panel, icon, connector
 * pane (fed the data-item wrappers), then the remaining definition properties. CompareVIs takes
 * two such records, holds read locks on both definitions, runs the block diagram, data item and
 * front panel engines, then compares icon, connector pane and properties and packs everything into
 * a VIDefinitionCompareResult. GroupCompareResult turns that result into result groups per
 * section, each tagged with its owning element in source and target.
 */
using NationalInstruments.Composition;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Comparison.SourceModel;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Comparison.CompareEngine;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Restricted.Comparison.VICompare.ElementWrappers;
using NationalInstruments.Restricted.Comparison.VICompare.ResultsGrouper;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.Comparison.VICompare
{
    /// <summary>
    /// Compare engine of a VI
    /// </summary>
    public class VICompareEngine : IDefinitionCompareEngine
    {
        #region Private\Internal Members

        /// <summary>
        /// Passed to every WrapperHierarchyBuilder this engine creates in
        /// CreateFullContentInformationFromDefinition.
        /// </summary>
        internal static readonly string ModelDefinition = String.Empty;

        #endregion
        #region Internal Static Methods

        /// <summary>
        /// Groups each section separately and concatenates them in a fixed order: block diagram,
        /// front panel, icon, connector pane, then definition properties.
        /// </summary>
        internal static IEnumerable<ResultGroup> GroupCompareResult(VIDefinitionCompareResult result)
        {
            // Block diagram results go through VIDiagramGrouper, while the front panel below uses
            // EmptyRuleGrouper.
            var blockDiagramResult = new List<ResultGroup>(new VIDiagramGrouper().GroupComparisonResults(result.BlockDiagramCompareResult));
            blockDiagramResult.ForEach(
                resultGroup =>
                {
                    // A group is flagged as a root element result only when every change has both
                    // a source and a target whose element type is assignable to the diagram type;
                    // a single added or removed change (one side null) keeps the flag false. An
                    // empty Changes set also sets the flag, since All is true for no elements.
                    if (resultGroup.Changes.All(
                        (CompareResult compareResult) =>
                        {
                            return compareResult.Source != null &&
                                compareResult.Source.Element.GetType().IsAssignableTo(DiagramWrapper.DiagramType)
                                && compareResult.Target != null &&
                                compareResult.Target.Element.GetType().IsAssignableTo(DiagramWrapper.DiagramType);
                        }
                        ))
                    {
                        resultGroup.IsRootElementResult = true;
                    }
                    // Every diagram group gets the definition's unique BlockDiagram as owner on
                    // each side, whatever element inside the diagram the change concerns.
                    resultGroup.GroupSourceOwner = (Content)result.Source.FindUniqueElement<BlockDiagram>();
                    resultGroup.GroupTargetOwner = (Content)result.Target.FindUniqueElement<BlockDiagram>();
                });

            // Same root test and owner tagging as the block diagram, but against the front panel
            // type and the unique FrontPanel.
            var frontPanelResult = new List<ResultGroup>(new EmptyRuleGrouper().GroupComparisonResults(result.FrontPanelCompareResult));
            frontPanelResult.ForEach(
                resultGroup =>
                {
                    if (resultGroup.Changes.All(
                        (CompareResult compareResult) =>
                        {
                            return compareResult.Source != null &&
                                compareResult.Source.Element.GetType().IsAssignableTo(FrontPanelWrapper.FrontPanelType)
                                && compareResult.Target != null &&
                                compareResult.Target.Element.GetType().IsAssignableTo(FrontPanelWrapper.FrontPanelType);
                        }
                        ))
                    {
                        resultGroup.IsRootElementResult = true;
                    }
                    resultGroup.GroupSourceOwner = (Content)result.Source.FindUniqueElement<FrontPanel>();
                    resultGroup.GroupTargetOwner = (Content)result.Target.FindUniqueElement<FrontPanel>();
                });

            // Icon and connector pane groupers take their owners as arguments instead of having
            // them set afterwards; properties are grouped against the whole source and target
            // definitions.
            return blockDiagramResult.Concat(frontPanelResult)
                .Concat(IconCompareEngine.GroupIconCompareResult(result.IconCompareResult, (Content)result.Source.FindUniqueElement<Icon>(), (Content)result.Target.FindUniqueElement<Icon>()))
                .Concat(ConnectorPaneCompareEngine.GroupConnectorPaneCompareResult(result.ConnectorPaneCompareResult, (Content)result.Source.FindUniqueElement<ConnectorPane>(), (Content)result.Target.FindUniqueElement<ConnectorPane>()))
                .Concat(DefinitionPropertyCompareEngine.GroupDefinitionCompareResult(result.PropertiesCompareResult, result.Source, result.Target));
        }



        /// <summary>
        /// Builds the content information.
        /// </summary>
        /// <param name="viContent">Content of the vi.</param>
        /// <param name="builder">The builder.</param>
        /// <returns>VIFullContentInformation.</returns>
        internal static VIFullContentInformation BuildContentInformation(Definition viContent, WrapperHierarchyBuilder builder)
        {
            // The constructor creates empty dictionaries for most sections; IconItems,
            // ConnectorPaneItems and PropertiesItems stay null until assigned further down.
            VIFullContentInformation information = new VIFullContentInformation();

            using (new SourceModelHierarchyLockingManager())
            {
                // Only elements that are DataItem are kept, and this dictionary is filled before
                // the block diagram and front panel builders, which receive the whole information
                // record.
                information.DataItems = builder.Build(
                    viContent.Components,
                    (Element e) => { return e is DataItem; });
            }

            using (SourceModelHierarchyLockingManager diagramManager = new SourceModelHierarchyLockingManager())
            {
                // Diagram unplaced items are built before the block diagram step so they are
                // already in the record when it runs.
                information.DiagramUnplacedItems = builder.Build(
                    viContent.GetElements<DiagramUnplacedItems>(diagramManager),
                    null);
            }

            BlockDiagramCompareEngine.BuildBlockDiagramAndBuiltDataItemConnection(viContent, information,
                builder);

            using (SourceModelHierarchyLockingManager frontPanelManager = new SourceModelHierarchyLockingManager())
            {
                // Must precede the front panel step: that step builds FrontPanelItems and then
                // appends every FrontPanelUnplacedItems wrapper to it, so building these
                // afterwards would leave them out of the panel dictionary.
                information.FrontPanelUnplacedItems = builder.Build(
                    viContent.GetElements<FrontPanelUnplacedItems>(frontPanelManager),
                    null);
            }

            // Builds FrontPanelItems from the FrontPanel elements, adds the unplaced wrappers,
            // sets the data items' front panel information and finishes the hierarchy with the
            // leaf-control test.
            FrontPanelCompareEngine.BuildFrontPanelAndBuiltDataItemConnection(viContent, information,
                builder);

            information.IconItems = IconCompareEngine.BuildWrappers(viContent, builder);

            // The connector pane builder takes a dictionary of ElementWrapper values, so the
            // data-item wrappers are copied into one; keys come from a dictionary, so Add cannot
            // meet a duplicate here.
            IDictionary<Content, ElementWrapper> wrapperItems = new Dictionary<Content, ElementWrapper>();

            foreach (KeyValuePair<Content, ContentWrapper> dataItem in information.DataItems)
            {
                wrapperItems.Add(dataItem.Key, dataItem.Value);
            }

            information.ConnectorPaneItems = ConnectorPaneCompareEngine.BuildWrappers(
                viContent, builder,
                wrapperItems);

            // Every section built separately above is excluded here, so the properties hierarchy
            // holds only what is left of the definition.
            List<Type> typesToIgnoreList = new List<Type>{
                    typeof(DataItem), typeof(BlockDiagram), typeof(DiagramUnplacedItems),typeof(FrontPanel), typeof(FrontPanelUnplacedItems),typeof(ConnectorPane),typeof(Icon) };

            // First().Value takes the wrapper of the first entry the builder returns; First throws
            // if the build yields no entries.
            information.PropertiesItems = viContent.GetFirstElement<Definition>().BuildWrappers(builder, (Element element) =>
            {
                // IsInstanceOfType also excludes subclasses of the listed types, so an element is
                // kept only if it matches none of them.
                return typesToIgnoreList.All(type => !type.IsInstanceOfType(element));
            }, DefinitionPropertyCompareEngine.IsLeafNode).First().Value;

            // Stored so CompareVIs can take read locks on the definition and hand it to the
            // result.
            information.Definition = viContent;

            // Each call produces a fresh record; nothing is cached between calls.
            return information;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Updates the compare result filter view model.
        /// </summary>
        /// <param name="filterViewModel">The filter view model.</param>
        public void UpdateCompareResultFilterViewModel(ref ICompareResultDocumentFilterViewModel filterViewModel)
        {
            // Because the parameter is passed by ref, a caller passing null gets back the newly
            // created DocumentFilterViewModel with the sub-filters added.
            if (filterViewModel == null)
            {
                filterViewModel = new DocumentFilterViewModel();
            }
            // Registers three root filters keyed by wrapper type: diagram, panel, and one
            // icon-group filter that covers both icon and connector pane results.
            filterViewModel.AddSubFilterViewModel(new List<Tuple<Type, RootComponentFilterViewModel>>
            {
                new Tuple<Type, RootComponentFilterViewModel>(
                    DiagramWrapper.DiagramType,
                    new DiagramFilterViewModel(filterViewModel)),
                new Tuple<Type, RootComponentFilterViewModel>(
                    FrontPanelWrapper.FrontPanelType,
                    new PanelFilterViewModel(filterViewModel)),
                new Tuple<Type, RootComponentFilterViewModel>(
                    IconWrapper.IconGroupType,
                    new IconAndConnectorPaneFilterViewModel(filterViewModel))
            });
        }
        #endregion

        /// <summary>
        /// Creates the full content information from definition.
        /// </summary>
        /// <param name="definition">The definition.</param>
        /// <param name="host">The host.</param>
        /// <returns>IDefinitionContentInformation.</returns>
        public IDefinitionContentInformation CreateFullContentInformationFromDefinition(Definition definition, ICompositionHost host)
        {
            // A new builder is created for each definition, so no wrapper state is shared between
            // source and target.
            WrapperHierarchyBuilder builder = new WrapperHierarchyBuilder(host, ModelDefinition);

            return BuildContentInformation(definition, builder);

        }

        /// <summary>
        /// Compares the definitions.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="target">The target.</param>
        /// <returns>IDefinitionCompareResult.</returns>
        public IDefinitionCompareResult CompareDefinitions(IDefinitionContentInformation source, IDefinitionContentInformation target)
        {
            // Returns null when either argument is not a VIFullContentInformation rather than
            // throwing.
            var sourceContentInformation = source as VIFullContentInformation;
            var targetContentInformation = target as VIFullContentInformation;
            if (sourceContentInformation != null && targetContentInformation != null)
            {
                return CompareVIs(sourceContentInformation, targetContentInformation);
            }
            return null;
        }
        /// <summary>
        /// Builds the content informations.
        /// </summary>
        /// <param name="definitions">The definitions.</param>
        /// <param name="host">The host.</param>
        /// <returns>IList&lt;VIFullContentInformation&gt;.</returns>
        public static IList<VIFullContentInformation> BuildContentInformations(IList<VirtualInstrument> definitions, ICompositionHost host)
        {
            List<VIFullContentInformation> information = new List<VIFullContentInformation>();
            // One engine instance serves the whole list, since building needs only the composition
            // host passed in.
            VICompareEngine engine = new VICompareEngine();
            foreach (VirtualInstrument definition in definitions)
            {
                // Each definition is read-locked only while its own record is built; the returned
                // list keeps the input order.
                using (definition.AcquireModelReadLock())
                {
                    information.Add(
                        engine.CreateFullContentInformationFromDefinition(definition, host) as VIFullContentInformation);
                }
            }

            return information;
        }
        /// <summary>
        /// Compares the vis.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="target">The target.</param>
        /// <returns>VIDefinitionCompareResult.</returns>
        public static VIDefinitionCompareResult CompareVIs(VIFullContentInformation source, VIFullContentInformation target)
        {
            // Both definitions stay read-locked for the whole comparison; the nested using blocks
            // release them in reverse order.
            using (source.Definition.AcquireModelReadLock())
            using (target.Definition.AcquireModelReadLock())
            {
                BlockDiagramCompareEngine blockDiagramEngine = new BlockDiagramCompareEngine(source, target);
                DataItemCompareEngine dataItemEngine = new DataItemCompareEngine(source, target);
                FrontPanelCompareEngine frontPanelEngine = new FrontPanelCompareEngine(source, target);

                // The data item engine's results are not placed in the final result; only its
                // MatchSet is read afterwards, for the connector pane comparison.
                CompareEngineBase.RunCompareEngines(new CompareEngineBase[] { blockDiagramEngine, dataItemEngine, frontPanelEngine });
                // The icon is compared before the connector pane because its result is one of the
                // connector pane comparison's inputs.
                CompareResult iconCompareResult = IconCompareEngine.CompareIcon(source.IconItems, target.IconItems);
                // Connector pane items are matched using the data-item match set, so terminals
                // follow how their data items were paired.
                CompareResult connectorPaneCompareResult = ConnectorPaneCompareEngine.CompareConnectorPane(
                    dataItemEngine.MatchSet, source.ConnectorPaneItems, target.ConnectorPaneItems, iconCompareResult);


                // Compares the leftover definition properties hierarchies built from the
                // excluded-type filter.
                CompareResult propertiesCompareResult = DefinitionPropertyCompareEngine.CompareDefinition(source.PropertiesItems, target.PropertiesItems);

                // Carries the block diagram and front panel results plus both match sets; the
                // definitions are stored for GroupCompareResult, which looks up section owners in
                // them.
                VIDefinitionCompareResult viCompareResult = new VIDefinitionCompareResult(blockDiagramEngine.CompareResults, frontPanelEngine.CompareResults, iconCompareResult, connectorPaneCompareResult, propertiesCompareResult, blockDiagramEngine.MatchSet, frontPanelEngine.MatchSet, source.Definition, target.Definition);

                return viCompareResult;
            }

        }
    }

    /// <summary>
    /// Contains all wrappers hierarchy information about a VI
    /// </summary>
    public class VIFullContentInformation : IDefinitionContentInformation
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="VIFullContentInformation"/> class.
        /// </summary>
        public VIFullContentInformation()
        {
            // Icon and connector pane dictionaries are not created here; they are assigned by
            // BuildContentInformation.
            BlockDiagramItems = new Dictionary<Content, ContentWrapper>();
            FrontPanelItems = new Dictionary<Content, ContentWrapper>();
            DiagramUnplacedItems = new Dictionary<Content, ContentWrapper>();
            FrontPanelUnplacedItems = new Dictionary<Content, ContentWrapper>();
            DataItems = new Dictionary<Content, ContentWrapper>();
        }
        #endregion

        #region Internal Properties
        internal IDictionary<Content, ContentWrapper> BlockDiagramItems { get; set; }



        internal IDictionary<Content, ContentWrapper> FrontPanelItems { get; set; }

        internal IDictionary<Content, ContentWrapper> DiagramUnplacedItems { get; set; }

        internal IDictionary<Content, ContentWrapper> FrontPanelUnplacedItems { get; set; }

        internal IDictionary<Content, ContentWrapper> IconItems { get; set; }

        internal IDictionary<Content, ContentWrapper> ConnectorPaneItems { get; set; }

        internal IDictionary<Content, ContentWrapper> DataItems { get; set; }

        #endregion
        #region Public Properties

        /// <summary>
        /// Gets the properties items.
        /// </summary>
        /// <value>The properties items.</value>
        public ContentWrapper PropertiesItems { get; internal set; }
        /// <summary>
        /// Gets or sets the definition.
        /// </summary>
        /// <value>The definition.</value>
        public Definition Definition { get; set; }
        #endregion

        /// <summary>
        /// Retrieves the <see cref="ContentWrapper"/>s in the given owner.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <returns>An enumeration of ContentWrappers.</returns>
        public IEnumerable<ContentWrapper> GetContentWrappersInOwner(Content owner)
        {
            // Maps an owner element to the dictionary of its section so results can be traced back
            // to their wrappers.
            if (owner is FrontPanel)
            {
                return FrontPanelItems.Values;
            }
            else if (owner is FrontPanelUnplacedItems)
            {
                return FrontPanelUnplacedItems.Values;
            }
            else if (owner is BlockDiagram)
            {
                return BlockDiagramItems.Values;
            }
            else if (owner is DiagramUnplacedItems)
            {
                return DiagramUnplacedItems.Values;
            }
            else if (owner is Icon)
            {
                return IconItems.Values;
            }
            else if (owner is ConnectorPane)
            {
                return ConnectorPaneItems.Values;
            }
            else
            {
                // Any other owner gets an empty list rather than null, so callers can enumerate
                // without checking.
                return new List<ContentWrapper>();
            }
        }
    }
}
