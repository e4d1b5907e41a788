using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel;

/// <summary>
/// Defines if a particular control supports being rendered to HTML.
/// </summary>
public enum HtmlElementType
{
    /// <summary> Control translates conceptually to a WPF control .</summary>
    NIElement,
    /// <summary> Control translates to a jqxWidget.</summary>
    JqxElement
}

/// <summary>
/// The location of the HTML generated in the IDE.
/// </summary>
public enum HtmlFrontPanelLocation
{
    /// <summary>
    /// The location of the front panel in the Editor.
    /// </summary>
    IdeEdit = 0,

    /// <summary>
    /// The location of the front panel in the IDE Run window.
    /// </summary>
    IdeRun = 1,

    /// <summary>
    /// The location of the front panel in the deployed run window/RemotePanel.
    /// </summary>
    DeployedRun = 2,

    /// <summary>
    /// The location of the front panel in the source panel.
    /// </summary>
    SourcePanel = 3,

    // The eight below are named by 351's native (non-HTML) panel pages (FrontPanelTargetImplementation,
    // NativeHtmlFrontPanelXamlHelper, NativeHtmlDomModel); no part declared them.

    /// <summary>The panel page shown in the editor's front panel.</summary>
    FrontPanel = 4,

    /// <summary>The panel page served to a remote panel connection.</summary>
    RemotePanel = 5,

    /// <summary>The panel page without its window frame.</summary>
    FramelessPanel = 6,

    /// <summary>The panel page shown by the debugger.</summary>
    Debugger = 7,

    /// <summary>The panel page of a run-mode popout window (it loads no static resources).</summary>
    RunModePopout = 8,

    /// <summary>The panel page live-edited in a web browser.</summary>
    WebBrowserLiveEdit = 9,

    /// <summary>The panel page previewed in a web browser.</summary>
    WebBrowserPreview = 10,

    /// <summary>The panel page shown by the execution engine.</summary>
    ExecutionEngineFrontPanel = 11,

    // The two below are named by 309's type definition panels (GTypeControlDefinitionPanelModel.CreateDomModel and
    // its DOM model).

    /// <summary>The panel page of a native front panel view: it renders the panel itself and loads its static
    /// resources under the versioned resource folder.</summary>
    FromNativeFrontPanelView = 12,

    /// <summary>The page of a single control or indicator: it loads no static resources and has no web application
    /// element.</summary>
    FromIndividualControlAndIndicator = 13,

    // The three below are named by 235's HTML panel and its DOM model (in-process: no number in the tree).

    /// <summary>The HTML panel's page live-compiled for editing: it has no top-level window.</summary>
    Deploy,

    /// <summary>The HTML panel's read-only page for its HTML editor: it loads no static resources and has no web
    /// application element.</summary>
    HtmlEditor,

    /// <summary>The HTML panel's source page: its web application element has no engine source.</summary>
    SourceName,
}
