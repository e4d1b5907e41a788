namespace NationalInstruments.ContextualHelp.View
{
    // Written new: the area 307's script-node interface document points its overlay help at.
    public static partial class OverlayHelpProviderVisualId
    {
        /// <summary>The script-node interface document.</summary>
        public const string MatlabInterfaceDocument = "MatlabInterfaceDocument";
    }
}
