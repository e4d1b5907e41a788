namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Why a method call's terminals are laid out again (see <see cref="MethodCall.LayoutMethodCall(MethodCallSignatureChangeReason, bool)"/>).
    /// </summary>
    public enum MethodCallSignatureChangeReason
    {
        /// <summary>No particular reason (e.g. the resolved target changed).</summary>
        None,

        /// <summary>The call was just made.</summary>
        Initialization,

        /// <summary>The call was added to a diagram.</summary>
        Addition,

        /// <summary>Another method was selected.</summary>
        MethodSelectionChanged,

        /// <summary>The called function's name changed: its parameter terminals are made again.</summary>
        FunctionNameChanged,

        /// <summary>The call's terminals changed.</summary>
        TerminalChanged,

        /// <summary>The call's view template changed.</summary>
        TemplateChange,
    }
}
