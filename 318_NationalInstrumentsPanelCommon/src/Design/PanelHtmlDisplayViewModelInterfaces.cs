using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Controls;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Design;
using NationalInstruments.Linking;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.PanelCommon.Design;

/// <summary>
/// Used by Controls to communicate with PanelHtmlDisplayViewModel event system.
/// </summary>
public interface IHtmlViewModel : IHtmlComponentViewModel, IElementViewModel
{
    /// <summary>
    /// Method to wait for change to be flushed to browser.
    /// </summary>
    void AddElementToHtml();

    /// <summary>
    /// Method to update read only status to Html control
    /// </summary>
    void UpdateReadOnly();

    /// <summary>
    /// Gets or sets the bounds of the Html control.
    /// </summary>
    SMRect Bounds { get; set; }

    /// <summary>
    /// Gets whether the view model's element can be changed to a control (a panel cannot; 219's controls say so for
    /// themselves, as 351's copy of this interface has it).
    /// </summary>
    bool CanSetToControl { get; }
}

/// <summary>
/// Defines a class responsible for processing messages coming from the JavaScript.
/// </summary>
public interface IHtmlPanelEventDispatcher
{
    /// <summary>
    /// Registers a specific viewModel for Html event processing with the event dispatcher.
    /// </summary>
    /// <param name="eventName">The event Node to listen for from the HTML.</param>
    /// <param name="viewModel">The page viewModel to register to a given eventName.</param>
    void RegisterEventListener(string eventName, IHtmlComponentViewModel viewModel);
}

/// <summary>
/// An interface that must be implemented by any platform that supports editing of an HTML panel.
/// </summary>
public interface IHtmlPanelEditControl
{
    /// <summary>Returns whether the Html editor is enabled or not.</summary>
    bool IsHtmlEnabled { get; }

    /// <summary>Returns the panel uri of this control's data file.</summary>
    string PanelUri { get; }

    /// <summary>
    /// The panel-specific Grid control that dynamically adjusts its extents around its content.
    /// There should be only one instance of this.
    /// </summary>
    PanelMarginGrid EditPanelGrid { get; }

    /// <summary>A canvas control that contains the front panel the user sees.</summary>
    GuidelinePanel EditPanelCanvas { get; }

    /// <summary>
    /// Initializes the WPF control on the editor
    /// </summary>
    void InitializeWpfFrontPanelCanvas();

    /// <summary>
    /// Handle a JavaScript error
    /// </summary>
    void ProcessJavaScriptError(ScriptMessageEventArgs e);

    /// <summary>
    /// Source file document that this IHtmlPanelEditControl is in.
    /// </summary>
    SourceFileDocument Document { get; }

    /// <summary>
    /// Update panel view model according to new set of UIModels  
    /// </summary>
    PanelViewModel UpdatePanelViewModel();
}

/// <summary>
/// An interface for view models that support running.
/// </summary>
[StableApi]
public interface IRunnableUIViewModel
{
    /// <summary>
    /// Called when run ends (finished or aborted).
    /// </summary>
    void OnRunFinished(PlatformVisual runtimeVisual);
}

/// <summary>
/// An interface for HTML Panel edit control that supports control editing.
/// </summary>
public interface ISupportControlEditing
{
    /// <summary>
    /// Shows the given in-place control editor.
    /// </summary>
    /// <param name="controlEditor">The control editor to show.</param>
    void ShowControlEditor(IHostedDocumentEditor controlEditor);

    /// <summary>
    /// Closes the current in-place control editor.
    /// </summary>
    void CloseControlEditor();

    /// <summary>
    /// Gets the horizontal and vertical scrolling offsets of the control editor.
    /// </summary>
    /// <param name="horizontalOffset">The horizontal scrolling offset of the control editor.</param>
    /// <param name="verticalOffset">The vertical scrolling offset of the control editor.</param>
    void GetScrollingOffsets(out double horizontalOffset, out double verticalOffset);
}
