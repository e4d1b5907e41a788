/*
 * Folds a renderable plot's renderer differences into the plot's own modification result. After
 * the base runs, CustomizeCompareResult checks whether any direct child result concerns a
 * PlotRendererModel. Only then does it ask each side's owning graph for the plot's renderer and
 * find or create a follower wrapper for it. It passes both wrappers and the result to
 * CompareEngineUtilityFunctions.MoveSpecificWrapperPropertyChangeToOwner. Renderer wrappers
 * created here are PlotRendererModelWrapper instances adopted as followers of the plot wrapper.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// class of RenderablePlotModel wrapper
    /// </summary>
    public class RenderablePlotModelWrapper : UIComponentModelWrapper
    {
        #region Public Functions
        /// <summary>
        /// Initializes a new instance of the RenderablePlotModelWrapper class.
        /// </summary>
        /// <param name="uiComponentModel">tree item</param>
        /// <param name="owner">owner</param>
        public RenderablePlotModelWrapper(PlotBaseModel uiComponentModel, ContentWrapper owner)
            : base(uiComponentModel, owner)
        {
        }
        #endregion
        #region Internal Functions
        /// <summary>
        /// Customizes the compare result.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="matchResult">The match result.</param>
        /// <param name="compareResult">The compare result.</param>
        protected override void CustomizeCompareResult(ElementWrapper target, IMatchResultSet matchResult, CompareResultModified compareResult)
        {
            base.CustomizeCompareResult(target, matchResult, compareResult);
            var sourceRenderablePlotModel = Element as RenderablePlotModel;
            var targetRenderablePlotModel = target.Element as RenderablePlotModel;
            // IsExistRendererChange is tested first, so the owner and renderer lookups run only
            // when a renderer-related child exists. Both elements must also be RenderablePlotModel
            // instances.
            if (IsExistRendererChange(compareResult.ChildResults) && sourceRenderablePlotModel != null && targetRenderablePlotModel != null)
            {
                // The renderer is obtained from the owning graph rather than from the plot, so
                // each plot's Owner is used through IRenderableGraphModel.
                var sourceRenderableGraphModel = sourceRenderablePlotModel.Owner as IRenderableGraphModel;
                var targetRenderableGraphModel = targetRenderablePlotModel.Owner as IRenderableGraphModel;
                var sourceRenderModel = sourceRenderableGraphModel.GetRendererForPlot(sourceRenderablePlotModel);
                var targetRenderModel = targetRenderableGraphModel.GetRendererForPlot(targetRenderablePlotModel);
                var sourceRenderModelWrapper = GetRendererModelWarpperAndUpadatePlotModel(sourceRenderModel, this);
                // Casting target to RenderablePlotModelWrapper requires the target wrapper to be
                // of that type, otherwise it throws.
                var targetRenderModelWrapper = GetRendererModelWarpperAndUpadatePlotModel(targetRenderModel, (RenderablePlotModelWrapper)target);
                CompareEngineUtilityFunctions.MoveSpecificWrapperPropertyChangeToOwner(sourceRenderModelWrapper, targetRenderModelWrapper, compareResult,
                    matchResult);
            }
         
        }


        #endregion

        #region Private Functions
        /// <summary>
        /// Returns the follower of ownerPlotModel whose element equals rendererModel, or else a new
        /// PlotRendererModelWrapper for it that is adopted as a follower. Only the wrapper's
        /// followers change, not the plot model.
        /// </summary>
        private UIModelWrapper GetRendererModelWarpperAndUpadatePlotModel(PlotRendererModel rendererModel,
            RenderablePlotModelWrapper ownerPlotModel)
        {
            UIModelWrapper rendererModelWrapper = null;

            // A matching follower is cast to UIModelWrapper, so one of another wrapper type would
            // throw InvalidCastException.
            rendererModelWrapper = (UIModelWrapper)ownerPlotModel.Followers.FirstOrDefault(
                    elementWrapper => elementWrapper.Element.Equals(rendererModel));
            if (rendererModelWrapper != null)
            {
                return rendererModelWrapper;
            }
            else
            {
                // The new wrapper is a PlotRendererModelWrapper, which reports
                // ParticipateZOrderComparison as false.
                rendererModelWrapper = new PlotRendererModelWrapper(rendererModel, ownerPlotModel);
                ownerPlotModel.AdoptFollower(rendererModelWrapper);
                return rendererModelWrapper;
            }
        }

        /// <summary>
        /// Scans only the direct children and returns true at the first one involving a
        /// PlotRendererModel: an added entry whose target is one, a deleted entry whose source is
        /// one, or a modified entry where both sides are. An empty sequence gives false.
        /// </summary>
        private bool IsExistRendererChange(IEnumerable<CompareResult> compareResults)
        {
            foreach (var childResult in compareResults)
            {
                if (childResult is CompareResultAdded)
                {
                    if(childResult.Target.Element is PlotRendererModel)
                    {
                        return true;
                    }
                    // An added entry for some other element skips the remaining type tests and the
                    // loop moves on.
                    continue;
                }
                if (childResult is CompareResultDeleted)
                {
                    if (childResult.Source.Element is PlotRendererModel)
                    {
                        return true;
                    }
                    continue;
                }
                // A modified entry with a renderer on only one side does not count.
                if (childResult is CompareResultModified)
                {
                    if (childResult.Source.Element is PlotRendererModel
                        && childResult.Target.Element is PlotRendererModel)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion
    }
}
