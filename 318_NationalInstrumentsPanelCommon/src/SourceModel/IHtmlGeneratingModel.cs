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
    SourcePanel = 3
}
