using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;

namespace NationalInstruments.Restricted.Analysis.Design
{
  /// <summary>
  /// Control - shown in the TestPanel to provide custom UI
  /// </summary>
  public partial class PIDTestPanel : Border
  {
    #region Construction

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="host">composition host for the panel</param>
    public PIDTestPanel(ICompositionHost host)
    {
      // InitializeComponent has to run before the view model is created, since the view model
      // receives this panel and may reach the named graph, cursor and control fields.
      InitializeComponent();
      // Create the data context controlling this panel.
      DataContext = new PIDTestPanelViewModel(this, host);
    }

    #endregion

    #region Properties

    /// <summary>
    /// Provides access to panel's ITestPanelProvider implementation.
    /// </summary>
    public ITestPanelProvider PanelProvider { get { return DataContext as ITestPanelProvider; } }

    /// <summary>
    /// This is a hard cast, so it throws if DataContext has been replaced by anything other than
    /// the view model. PanelProvider returns null in that case instead.
    /// </summary>
    private PIDTestPanelViewModel ViewModel { get { return ((PIDTestPanelViewModel)DataContext); } }

    #endregion

    #region Event Handlers

    // Called when dragging of the PID gains slider bar is starting.
    private void PIDGainsSlider_ThumbDragStarted(object sender, DragStartedEventArgs e)
      {
        // The preview provider may be absent, so the tracking calls are skipped then. The gains
        // timer still starts either way.
        var previewProvider = ViewModel.PreviewProvider;
        if (previewProvider != null)
          previewProvider.BeginTrackingTerminalModification(ViewModel.PIDGainsTerminalName);
        // All four gain sliders share this handler and one terminal name, so a drag on any of them
        // is tracked as a change to the PID gains terminal.
        ViewModel.PIDGainsTimerStart();
      }

    // Called when dragging of the PID gains slider bar is completed.
    private void PIDGainsSlider_ThumbDragCompleted(object sender, DragCompletedEventArgs e)
    {
      // This must pair with the Begin call made at drag start. If it is skipped, the terminal
      // stays in tracking mode.
      var previewProvider = ViewModel.PreviewProvider;
      if (previewProvider != null)
        previewProvider.EndTrackingTerminalModification(ViewModel.PIDGainsTerminalName);
      ViewModel.PIDGainsTimerStop();
    }

    /// <summary>
    /// Called when the setpoint and process variable graph is entered by the mouse. Shows the 
    /// step cursors and step timing cursors.
    /// </summary>
    private void OnSetpointAndProcessVariableGraphMouseEnter(object sender, MouseEventArgs e)
    {
      // The step cursors are only shown while the mouse is over the graph, and they start out
      // collapsed.
      _setpointStep.Visibility = Visibility.Visible;
      _stepTiming.Visibility = Visibility.Visible;
    }

    /// <summary>
    /// Called when the setpoint and process variable graph is exited by the mouse. Hides the 
    /// step cursors and step timing cursors.
    /// </summary>
    private void OnSetpointAndProcessVariableGraphMouseLeave(object sender, MouseEventArgs e)
    {
      _setpointStep.Visibility = Visibility.Collapsed;
      _stepTiming.Visibility = Visibility.Collapsed;
    }

    /// <summary>
    /// Called when the user starts manipulating the Setpoint Step cursor.  
    /// </summary>
    private void SetpointStepCursorOnDragStarted(object sender, DragStartedEventArgs e)
    {
      // The "setpoint" name must match the terminal name used by the text box handlers, so that
      // cursor and text edits are tracked as the same terminal.
      var previewProvider = ViewModel.PreviewProvider;
      if (previewProvider != null)
        previewProvider.BeginTrackingTerminalModification("setpoint");
      // The view model is told after tracking begins. The matching completion handler ends
      // tracking first and then notifies the view model.
      ViewModel.SetpointStepOnDragStarted();
    }

    /// <summary>
    /// Called when the user is done manipulating the Setpoint Step cursor.  
    /// </summary>
    private void SetpointStepCursorOnDragCompleted(object sender, DragCompletedEventArgs e)
    {
      var previewProvider = ViewModel.PreviewProvider;
      if (previewProvider != null)
        previewProvider.EndTrackingTerminalModification("setpoint");
      ViewModel.SetpointStepOnDragCompleted();
    }

    /// <summary>
    /// Called when editing of the setpoint step text box starts (focus gained or mouse pressed).  
    /// </summary>
    private void SetpointStepTextBoxEditStarted(object sender, EventArgs e)
    {
      // This is wired to both keyboard focus and mouse press, so Begin can fire twice for a single
      // edit, for example when a click also gives focus. End can likewise fire on both mouse up
      // and focus loss.
      var previewProvider = ViewModel.PreviewProvider;
      if (previewProvider != null)
        previewProvider.BeginTrackingTerminalModification("setpoint");
    }

    /// <summary>
    /// Called when editing of the setpoint step text box ends (focus lost or mouse released).  
    /// </summary>
    private void SetpointStepTextBoxEditCompleted(object sender, EventArgs e)
    {
      var previewProvider = ViewModel.PreviewProvider;
      if (previewProvider != null)
        previewProvider.EndTrackingTerminalModification("setpoint");
    }
    #endregion
  }
}
