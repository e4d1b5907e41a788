namespace NationalInstruments.Controls.Runtime
{
    using System.Diagnostics.CodeAnalysis;
    using NationalInstruments.ExecutionFramework;
    using NationalInstruments.PanelRuntime;

    /// <summary>
    /// Exposes Proxy Factories for TimeStampTextBox
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Framework code has to share implementation", Scope = "type", Target = "NationalInstruments.Controls.Runtime.TimeStampTextBoxProxyFactory")]
    [ExportControlReferenceProxyFactory(TimeStampTextBoxProxyFactory.ProxyKind)]
    public class TimeStampTextBoxProxyFactory : ControlReferenceProxyFactory<TimeStampTextBoxProxy>
    {
        /// <summary>
        /// Gets, in programmatic form, the kind of proxy supported by this factory.
        /// </summary>
        public new const string ProxyKind = "NationalInstruments.Controls.TimeStampTextBoxPrecisionDateTime";

        /// <summary>
        /// This finds an existing Control reference proxy of the given modelId (i.e. DataspaceObjectId, talked about in F-Map conversion),
        /// or creates a new one if none exists
        /// </summary>
        /// <param name="modelId">ModelId is also known as DataspaceObjectId. this is a magic number generated in frontpanel conversion
        /// for LV</param>
        /// <param name="executable">The panel executable this reference is located under.</param>
        /// <returns>ControlReference</returns>
        public static TimeStampTextBoxProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // The cast assumes the reference registered under this modelId was built by this
            // factory; a proxy of another kind makes it throw InvalidCastException.
            return (TimeStampTextBoxProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// This finds an existing Control reference proxy of the given modelId (i.e. DataspaceObjectId, talked about in F-Map conversion),
        /// or creates a new one if none exists
        /// </summary>
        /// <param name="modelId">ModelId is also known as DataspaceObjectId. this is a magic number generated in frontpanel conversion
        /// for LV</param>
        /// <param name="executable">The panel executable this reference is located under.</param>
        /// <returns>ControlReference</returns>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            // Only the numeric reference is handed back, so a caller that needs only a handle
            // never casts the proxy.
            ControlProxyInfo info = ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable);
            // The reference is narrowed to uint because that is the shape the caller takes; the
            // cast is unchecked, so out-of-range values wrap rather than throw.
            return (uint)info.ControlReference;
        }
    }
}
