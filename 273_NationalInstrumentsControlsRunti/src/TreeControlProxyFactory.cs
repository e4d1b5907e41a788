namespace NationalInstruments.Controls.Runtime
{
    using System.Diagnostics.CodeAnalysis;
    using NationalInstruments.ExecutionFramework;
    using NationalInstruments.PanelRuntime;

    /// <summary>
    /// Exposes Proxy Factories for TreeControl Auto Generated
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Framework code has to share implementation", Scope = "type", Target = "NationalInstruments.Controls.Runtime.TreeControlProxyFactory")]
    [ExportControlReferenceProxyFactory(TreeControlProxyFactory.ProxyKind)]
    public class TreeControlProxyFactory : ControlReferenceProxyFactory<TreeControlProxy>
    {
        /// <summary>
        /// Gets, in programmatic form, the kind of proxy supported by this factory.
        /// </summary>
        public new const string ProxyKind = "NationalInstruments.Controls.TreeControl";

        /// <summary>
        /// This finds an existing Control reference proxy of the given modelId (i.e. DataspaceObjectId, talked about in F-Map conversion),
        /// or creates a new one if none exists
        /// </summary>
        /// <param name="modelId">ModelId is also known as DataspaceObjectId.  This is a magic number generated in frontpanel conversion
        /// for LV</param>
        /// <param name="executable">The panel executable this reference is located under.</param>
        /// <returns>ControlReference</returns>
        public static TreeControlProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // The cast assumes the reference registered under this modelId is a tree proxy; any
            // other kind throws InvalidCastException.
            return (TreeControlProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// This finds an existing Control reference proxy of the given modelId (i.e. DataspaceObjectId, talked about in F-Map conversion),
        /// or creates a new one if none exists
        /// </summary>
        /// <param name="modelId">ModelId is also known as DataspaceObjectId.  This is a magic number generated in frontpanel conversion
        /// for LV</param>
        /// <param name="executable">The panel executable this reference is located under.</param>
        /// <returns>ControlReference</returns>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            ControlProxyInfo info = ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable);
            // The narrowing to uint is unchecked, so an out-of-range reference wraps rather than
            // throws.
            return (uint)info.ControlReference;
        }
    }
}
