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
        UserVisibleStyles = 8,

        /// <summary>The control is written as a markup extension's value (362's boolean control then writes
        /// IsReadOnly as false when all three of MarkupExtension, Type and Value are set).</summary>
        MarkupExtension = 16,

        /// <summary>The markup extension names the control's type.</summary>
        Type = 32,

        /// <summary>The markup extension holds the control's value.</summary>
        Value = 64,

        /// <summary>The XAML of a control alone is generated (362's graphs then name the element, for the runtime's
        /// FindName).</summary>
        Control = 128
    }
}
