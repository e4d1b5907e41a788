using System;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// What the XAML is generated for.
    /// </summary>
    [Flags]
    public enum XamlGeneratingHints
    {
        /// <summary>No hint.</summary>
        None = 0,

        /// <summary>The XAML is generated when the diagram is compiled (for the running panel).</summary>
        CompileTime = 1,

        /// <summary>The panel is generated for a running panel that listens to (rather than owns) its data.</summary>
        ListenMode = 2,

        /// <summary>The panel is shown by the native HTML renderer.</summary>
        NativeHtmlContentPanel = 4,

        /// <summary>The XAML shows a control's style to the user (362's string control then writes a read-only
        /// control as an editable one drawn as an indicator).</summary>
        UserVisibleStyles = 8
    }
}
