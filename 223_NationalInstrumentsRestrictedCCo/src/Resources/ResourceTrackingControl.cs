namespace NationalInstruments.Restricted.CCode.Resources
{
    // Written new (the tree holds neither the table nor its class): the texts of the C resources window
    // (ResourceTrackingControl.resx, texts from the names).

    /// <summary>The texts of the C resources window.</summary>
    internal static class ResourceTrackingControl
    {
        // The label of the window's Clear command (DebugCommands.ClearCommand).
        internal static string ClearButtonLabel => new global::System.Resources.ResourceManager(typeof(ResourceTrackingControl)).GetString("ClearButtonLabel");
    }
}
