namespace NationalInstruments.PanelCommon.CommonModel;

/// <summary>
/// Field names used by control events on the diagram.
/// </summary>
public static class ControlDiagramEventConstants
{
    /// <summary>Name of the control reference field.</summary>
    public const string ControlReferenceFieldName = "Control Reference";

    /// <summary>Name of the panel reference field.</summary>
    public const string PanelReferenceFieldName = "Panel Reference";

    /// <summary>Name of the window reference field.</summary>
    public const string WindowReferenceFieldName = "Window Reference";
}
