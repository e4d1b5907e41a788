namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// The resource ids of the proxies' localizable resources (their <see cref="DataTypes.HasLocalizableResourcesAttribute"/>
    /// names them).
    /// </summary>
    internal static class NIRuntimeControlsResources
    {
        public const string ArcProxy = nameof(ArcProxy);
        public const string ArrayViewerBaseProxy = nameof(ArrayViewerBaseProxy);
        public const string ArrayViewerProxy = nameof(ArrayViewerProxy);
        public const string AxisProxy = nameof(AxisProxy);
    }

    /// <summary>The diagram type ids of the proxies' custom-typed properties (as 320's proxies name them).</summary>
    internal static class TypeIds
    {
        public const string GObjectProxySize = "GObjectProxy_Size";
    }
}
