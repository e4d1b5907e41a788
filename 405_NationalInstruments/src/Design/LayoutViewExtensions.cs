using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new: the attachment of a panel control's view, and of its label's view, to the guidelines of the
    // GuidelinePanel that lays them out (the panel control view models of part 318 call it when a guideline of the
    // control changes).
    /// <summary>
    /// Attaches the views of a guideline panel's controls to the guidelines their models name, as the
    /// <see cref="GuidelinePanel"/> reads them (its attached Left/Top/Right/BottomGuideline properties), so that a label
    /// stays attached with its control.
    /// </summary>
    public static partial class LayoutViewExtensions
    {
        /// <summary>
        /// Attaches the view of a control and the view of its label to the guidelines the control's model is attached to.
        /// </summary>
        /// <param name="control">The view model of the control.</param>
        /// <param name="value">The changed guideline's identifier (the model holds it already with its other sides).</param>
        /// <param name="label">The control's label, or null when it has none.</param>
        public static void SetControlAndLabelAttachedToGuideline(this IViewElementViewModel control, object value, IViewElement label)
        {
            var model = control.Element as VisualModel;
            if (model == null)
            {
                return;
            }
            SetAttachedToGuidelines((control as ElementViewModel)?.View ?? PlatformVisual.NullVisual, model);
            var labelViewModel = FindViewModel(control, label?.LogicalModel);
            if (labelViewModel != null)
            {
                SetAttachedToGuidelines(labelViewModel.View, model);
            }
        }

        private static ElementViewModel FindViewModel(IViewElementViewModel control, Element model)
        {
            var designer = (control as ElementViewModel)?.EditControl;
            return designer?.TryGetViewModelForModel(model) as ElementViewModel;
        }

        private static void SetAttachedToGuidelines(PlatformVisual view, VisualModel model)
        {
            var visual = view.Visual;
            if (visual == null)
            {
                return;
            }
            GuidelinePanel.SetLeftGuideline(visual, VisualModel.GetLeftGuideline(model));
            GuidelinePanel.SetTopGuideline(visual, VisualModel.GetTopGuideline(model));
            GuidelinePanel.SetRightGuideline(visual, VisualModel.GetRightGuideline(model));
            GuidelinePanel.SetBottomGuideline(visual, VisualModel.GetBottomGuideline(model));
        }
    }
}
