/*
 * State machine for the image editor's view model. When entered, each concrete state sets which
 * panes and buttons are visible, the explanatory text and the active tool. Cancel and Next replace
 * the view model's CurrentState with a new state object. The wizard goes from resize to threshold
 * and then to drawing, and cancelling either wizard step returns to drawing. The threshold step's
 * Next is where the imported image is turned into the drawing grid.
 */
using System;
using System.Windows;

namespace NationalInstruments.X3.Plugins.ImageEditor
{
    //Represents a state of the image editor
    //Based on the state machine pattern
    public abstract class ImageEditorState
    {
        //Represents a transition to this state.
        public abstract void EnterState(ImageEditorViewModel viewModel);

        //Transitions to a state that is considered to be 'above' the current state
        public virtual void Cancel(ImageEditorViewModel viewModel)
        {
        }

        //Transition to a state that is considered to be 'below' the curent state
        public virtual void Next(ImageEditorViewModel viewModel)
        { 
        }
    }
    
    #region Concrete States
    /// <summary>
    /// Normal editing state: tools are shown, the wizard, zoom and threshold controls are hidden,
    /// and a new PenTool is installed on each entry. Cancel and Next are not overridden, so both do
    /// nothing here.
    /// </summary>
    public class DrawingState : ImageEditorState
    {
        public override void EnterState(ImageEditorViewModel viewModel)
        {
            viewModel.RightPaneMessageText = PluginHost.Environment.GetLocalizedString(
                ImageEditorViewModel.ImageEditorResource, "PreviewExplanation");
            viewModel.WizardButtonsVisible = Visibility.Collapsed;
            viewModel.ToolsVisible = Visibility.Visible;
            viewModel.ZoomButtonsVisible = Visibility.Collapsed;
            viewModel.ThresholdVisible = Visibility.Collapsed;
            viewModel.CurrentTool = new PenTool();
        }
    }

    /// <summary>
    /// First wizard step: it shows the wizard and zoom buttons, hides the drawing tools and uses a
    /// PanTool.
    /// </summary>
    public class WizardResizeState : ImageEditorState
    {
        public override void EnterState(ImageEditorViewModel viewModel)
        {
            viewModel.RightPaneMessageText = PluginHost.Environment.GetLocalizedString(
                ImageEditorViewModel.ImageEditorResource, "ResizeExplanation");
            viewModel.WizardButtonsVisible = Visibility.Visible;
            viewModel.ZoomButtonsVisible = Visibility.Visible;
            viewModel.ToolsVisible = Visibility.Collapsed;
            viewModel.ThresholdVisible = Visibility.Collapsed;
            viewModel.CurrentTool = new PanTool();
        }
        public override void Cancel(ImageEditorViewModel viewModel)
        {
            viewModel.CurrentState = new DrawingState();
        }
        public override void Next(ImageEditorViewModel viewModel)
        {
            viewModel.CurrentState = new WizardThresholdState();
        }
    }

    public class WizardThresholdState : ImageEditorState
    {
        public override void EnterState(ImageEditorViewModel viewModel)
        {
            viewModel.RightPaneMessageText = PluginHost.Environment.GetLocalizedString(
                ImageEditorViewModel.ImageEditorResource, "ContrastExplanation");
            viewModel.WizardButtonsVisible = Visibility.Visible;
            viewModel.ToolsVisible = Visibility.Collapsed;
            viewModel.ZoomButtonsVisible = Visibility.Collapsed;
            viewModel.ThresholdVisible = Visibility.Visible;
            // No tool is active while the threshold is adjusted, and the threshold is reset to 0.3
            // each time this state is entered.
            viewModel.CurrentTool = null;
            viewModel.Threshold = 0.3;
        }

        public override void Cancel(ImageEditorViewModel viewModel)
        {
            viewModel.CurrentState = new DrawingState();
         
        }
        public override void Next(ImageEditorViewModel viewModel)
        {
            // The state is switched first. Then the imported image is converted to a pixel grid
            // using the current threshold, cast to float, and the current pan offsets, and the
            // result is passed to Update.
            viewModel.CurrentState = new DrawingState();
            viewModel.Update(viewModel.ImportImage.ToPixelGrid((float)viewModel.Threshold, 176, 128, viewModel.PanX, viewModel.PanY));
        }
    }

    #endregion
}
