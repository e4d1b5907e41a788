namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A method call target that adjusts the terminal layout of the calls to it after <see cref="MethodCallTerminalLayout"/>
    /// has placed them (295's .NET entry point restacks its terminals in the flat view). Written new: declared in no part.
    /// </summary>
    public interface IPatchMethodCallTerminalLayout
    {
        /// <summary>Adjusts the laid-out terminals of the given call node.</summary>
        /// <param name="node">The method call node.</param>
        void PatchMethodCallTerminalLayout(Node node);
    }
}
