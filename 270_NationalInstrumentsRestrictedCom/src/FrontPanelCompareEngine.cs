using NationalInstruments.Composition;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Comparison.SourceModel;
using NationalInstruments.Restricted.Comparison.CompareEngine;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Restricted.Comparison.VICompare.WrapperFactories;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System;

namespace NationalInstruments.Restricted.Comparison.VICompare
{
    /// <summary>
    /// Front panel compare engine
    /// </summary>
    public class FrontPanelCompareEngine : CompareEngineBase
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FrontPanelCompareEngine"/> class.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="target">The target.</param>
        public FrontPanelCompareEngine(VIFullContentInformation source, VIFullContentInformation target)
            : base(source.FrontPanelItems, target.FrontPanelItems)
        {

        }
        #endregion

        #region Protected Properties

        /// <summary>
        /// Gets the is leaf.
        /// </summary>
        /// <value>The is leaf.</value>
        protected override Func<ContentWrapper, Boolean> IsLeaf
        {
            get
            {
                // This is the same predicate used to finish the panel hierarchy, so building and
                // matching agree on what a leaf is.
                return IsLeafControlModel;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Builds the front panel and built data item connection.
        /// </summary>
        /// <param name="viDefinition">The vi definition.</param>
        /// <param name="viInformation">Information about the vi.</param>
        /// <param name="builder">Wrapper hierarchy builder.</param>
        internal static void BuildFrontPanelAndBuiltDataItemConnection(Definition viDefinition, VIFullContentInformation viInformation,
            WrapperHierarchyBuilder builder)
        {

            using (SourceModelHierarchyLockingManager panelManager = new SourceModelHierarchyLockingManager())
            {
                // This replaces FrontPanelItems, so the unplaced items must be merged in after
                // this line.
                viInformation.FrontPanelItems = builder.Build(viDefinition.GetElements<FrontPanel>(panelManager), null);
            }
            foreach (var unplacedItem in viInformation.FrontPanelUnplacedItems)
            {
                // Add throws if an unplaced item's content is already a key among the panel items.
                viInformation.FrontPanelItems.Add(unplacedItem);
            }
            // Runs after the merge, so FrontPanelItems already holds the unplaced items.
            DataItemWrapperBuilder.SetDataItemFrontPanelRelatedInformation(viInformation);
            WrapperHierarchyBuilder.FinishBuildingWrapperHierarchy(viInformation.FrontPanelItems, IsLeafControlModel);
        }
        /// <summary>
        /// Matches the specified definition match set.
        /// </summary>
        /// <param name="definitionMatchSet">The definition match set.</param>
        /// <returns>IMatchResultSet.</returns>
        public override IMatchResultSet Match(IMatchResultSet definitionMatchSet)
        {
            // One manager is shared by all three steps, so their scores and locks build up in one
            // result. The steps run by data item, then by properties, then by position.
            MatchInfoManager manager = new MatchInfoManager(ContentWrappersSource, ContentWrappersTarget);

            FrontPanelObjectMatchByDataItemResultMatcher dataItemMatcher
                = new FrontPanelObjectMatchByDataItemResultMatcher(ContentWrappersSource, ContentWrappersTarget, manager, definitionMatchSet);

            MatchByPropertiesStep matchByProperties = new MatchByPropertiesStep(ContentWrappersSource, ContentWrappersTarget, manager);

            MatchByPositionStep matchByPosition = new MatchByPositionStep(ContentWrappersSource, ContentWrappersTarget, manager);

            dataItemMatcher.DoMatchStep(true);
            matchByProperties.DoMatchStep(true);
            matchByPosition.DoMatchStep(true);

            return manager.MatchResult;
        }
        #endregion

        /// <summary>
        /// Determines whether [is leaf control model] [the specified content].
        /// </summary>
        /// <param name="content">The content.</param>
        /// <returns><c>true</c> if [is leaf control model] [the specified content]; otherwise, <c>false</c>.</returns>
        private static Boolean IsLeafControlModel(ContentWrapper content)
        {
            UIModelWrapper uiContent = content as UIModelWrapper;

            // Wrappers that are not UI models are never leaves.
            if (uiContent == null)
            {
                return false;
            }

            // Decorations and shapes are leaves whether or not they have a data item.
            if (content.Content is IDiagramDecoration || content.Content is ShapeModel)
            {
                return true;
            }
            // Any other UI model is a leaf only if it has a data item and its wrapper class lacks
            // CanOwnLeafModelAttribute.
            bool isSpecial = CanOwnLeafModelAttribute.IfClassHasThisAttribute(
                                                                                uiContent.GetType());
            return uiContent.DataItem != null && !isSpecial;
        }
    }
}
