/*
 * Folds a digital plot's group-renderer and signal-renderer differences into the plot's own
 * modification result. CustomizeCompareResult first lets the base run. It then finds or creates a
 * follower wrapper for each renderer on both sides. Next it pulls out any added, deleted or
 * modified child result that concerns those renderer wrappers. Finally it merges the resulting
 * modifications into the plot's result. Renderer wrappers created along the way are adopted as
 * followers of the plot wrapper whose element they wrap.
 */
using System;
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
    /// class of DigitalPlotModel wrapper
    /// </summary>
    public class DigitalPlotModelWrapper : UIComponentModelWrapper
    {
        #region Public Functions
        /// <summary>
        /// Initializes a new instance of the DigitalPlotModelWrapper class.
        /// </summary>
        /// <param name="uiComponentModel">tree item</param>
        /// <param name="owner">owner</param>
        public DigitalPlotModelWrapper(UIComponentModel uiComponentModel, ContentWrapper owner)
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
            // Runs before the renderer steps, which search and remove entries among
            // compareResult's child results.
            base.CustomizeCompareResult(target, matchResult, compareResult);
            var sourceRendererWrapperPair = GetDigitalRendererModelWrapperOrDefault(this);
            // The cast requires target to be a DigitalPlotModelWrapper; any other wrapper type
            // throws InvalidCastException here.
            var targetRendererWrapperPair = GetDigitalRendererModelWrapperOrDefault((DigitalPlotModelWrapper)target);
            // A null pair means that side's element is not a DigitalPlotModel, and then no
            // renderer result is touched.
            if (sourceRendererWrapperPair != null && targetRendererWrapperPair != null)
            {
                // Item1 is the group renderer wrapper and Item2 the signal renderer wrapper. Both
                // lookups run before any merging, so each has already removed its child entry from
                // compareResult.
                CompareResultModified groupRenderCompareResult = GetRendererModelCompareResults(sourceRendererWrapperPair.Item1,
                    targetRendererWrapperPair.Item1, matchResult, compareResult);

                CompareResultModified signalRenderCompareResult = GetRendererModelCompareResults(sourceRendererWrapperPair.Item2,
                    targetRendererWrapperPair.Item2, matchResult, compareResult);

                // A null result means no child entry concerned that renderer, so nothing is merged
                // for it.
                if (groupRenderCompareResult != null)
                {
                    CompareEngineUtilityFunctions.CombineCompareResult(groupRenderCompareResult, compareResult);
                }

                if (signalRenderCompareResult != null)
                {
                    CompareEngineUtilityFunctions.CombineCompareResult(signalRenderCompareResult, compareResult);
                }
            }
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// Returns null when the wrapped element is not a DigitalPlotModel. Otherwise it returns a
        /// pair (group renderer wrapper, signal renderer wrapper), creating and adopting a
        /// UIModelWrapper for either renderer that no follower wraps yet.
        /// </summary>
        private Tuple<ElementWrapper, ElementWrapper> GetDigitalRendererModelWrapperOrDefault(DigitalPlotModelWrapper plotWrapper)
        {
            var plotModel = plotWrapper.Element as DigitalPlotModel;
            // The same object seen through IDigitalPlotModel, from which DefaultStroke is read; it
            // is null along with plotModel but is used only after the null check.
            IDigitalPlotModel model = plotModel;
            if (plotModel==null)
            {
                return null;
            }
            else
            {
                // Followers are matched to renderers by element equality, not by wrapper type.
                ElementWrapper groupRender = plotWrapper.Followers.FirstOrDefault(elementWrapper =>
                elementWrapper.Element.Equals(plotModel.GroupRenderer));

                ElementWrapper signalRender = plotWrapper.Followers.FirstOrDefault(elementWrapper =>
                    elementWrapper.Element.Equals(plotModel.SignalRenderer));

                if (groupRender == null)
                {
                    // Before a missing renderer is wrapped, its own Stroke property is set to the
                    // plot's default stroke, so this lookup changes the renderer model as a side
                    // effect.
                    plotModel.GroupRenderer.TrySetValue(DigitalPlotRendererModel.StrokeSymbol, model.DefaultStroke);
                    groupRender = new UIModelWrapper(plotModel.GroupRenderer, plotWrapper);
                    plotWrapper.AdoptFollower(groupRender);
                }
                if (signalRender == null)
                {
                    plotModel.SignalRenderer.TrySetValue(DigitalPlotRendererModel.StrokeSymbol, model.DefaultStroke);
                    signalRender = new UIModelWrapper(plotModel.SignalRenderer, plotWrapper);
                    plotWrapper.AdoptFollower(signalRender);
                }
                return new Tuple<ElementWrapper, ElementWrapper>(groupRender, signalRender);
            }
        }

        /// <summary>
        /// Turns the child entries that concern one renderer into a single modification, or returns
        /// null. An added entry for the target renderer, or a deleted entry for the source
        /// renderer, is removed and replaced by a fresh Compare between the two renderer wrappers.
        /// Failing that, a modified entry pairing exactly these two wrappers is removed and
        /// returned as it is.
        /// </summary>
        private CompareResultModified GetRendererModelCompareResults(ElementWrapper sourceRendererWrapper, ElementWrapper targetRendererWrapper,
            IMatchResultSet matchResult, CompareResultModified compareResult)
        {
            // The type test comes first, so Target is read only on added entries and Source only
            // on deleted ones; the first such child is the one removed.
            CompareResult addOrDeleteOrModified = compareResult.ChildResults.FirstOrDefault(result =>
                (result is CompareResultAdded && result.Target.Equals(targetRendererWrapper))
                || (result is CompareResultDeleted && result.Source.Equals(sourceRendererWrapper)));
            CompareResultModified resultModifed = null;

            if (addOrDeleteOrModified != null)
            {
                compareResult.RemoveChild(addOrDeleteOrModified);
                // Example: if the source group renderer sits as a deleted child, that entry is
                // dropped and the renderer's differences come back as a modification of source
                // against target.
                resultModifed = sourceRendererWrapper.Compare(targetRendererWrapper, matchResult);
    
            }
            else
            {
                // Reached only when no added or deleted entry concerns these renderers.
                CompareResult groupRenderModified = compareResult.ChildResults.FirstOrDefault(result =>
                result is CompareResultModified && result.Source.Equals(sourceRendererWrapper) && result.Target.Equals(targetRendererWrapper));
                if (groupRenderModified != null)
                {
                    compareResult.RemoveChild(groupRenderModified);
                    resultModifed = groupRenderModified as CompareResultModified;
                }
            }
            // Null when neither kind of child entry was found; the caller then merges nothing for
            // this renderer.
            return resultModifed;
        }
        #endregion
    }
}
