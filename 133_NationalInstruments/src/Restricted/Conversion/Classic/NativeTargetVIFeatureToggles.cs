namespace NationalInstruments.Restricted.FeatureToggles
{
    /// <summary>
    /// Written new (the type and node converters name it, no file declares it): the native target's VI features the
    /// conversion asks about. Its Python interop nodes stand in no part (no source-model Python node is in the tree),
    /// so that feature is off and Python session refnums and nodes are reported as unsupported.
    /// </summary>
    internal static class NativeTargetVIFeatureToggles
    {
        public static bool IsPythonInteropNodesEnabled => false;
    }
}
