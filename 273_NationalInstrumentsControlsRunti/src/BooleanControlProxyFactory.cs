namespace NationalInstruments.Controls.Runtime
{
    using NationalInstruments.ExecutionFramework;
    using NationalInstruments.PanelRuntime;

    /// <summary>
    /// Factory class used by the runtime to create a new or find an existing BooleanControlProxy based on a model id passed in from the diagram.
    /// </summary>
    [ExportControlReferenceProxyFactory(ProxyKind)]
    public class BooleanControlProxyFactory : ControlReferenceProxyFactory<BooleanControlProxy>
    {
        /// <summary>
        /// The ProxyKind associated with the Proxy this factory creates.
        /// </summary>
        public const string ProxyKind = "NationalInstruments.Controls.BooleanButton:BooleanControlProxy";

        /// <summary>
        /// Retrieves an instance of the BooleanControlProxy associated with the given model id.
        /// </summary>
        /// <param name="modelId">The model id of the object.</param>
        /// <param name="executable">The panel executable that owns the control.</param>
        /// <returns>The associated BooleanControlProxy object.</returns>
        public static BooleanControlProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // The cast fails if the model id maps to a control whose registered proxy is not a
            // BooleanControlProxy.
            return (BooleanControlProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// Retrieves an instance of the BooleanControlProxy associated with the given model id and creates a reference identifier for it.
        /// </summary>
        /// <param name="modelId">The model id of the control.</param>
        /// <param name="executable">The panel executable that owns the control.</param>
        /// <returns>The reference identifier for the associated BooleanControlProxy object.</returns>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            // The reference is narrowed to uint for the diagram. The lookup creates the proxy if
            // none exists yet.
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }
}
