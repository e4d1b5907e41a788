namespace NationalInstruments.Controls.Runtime
{
    using NationalInstruments.ExecutionFramework;
    using NationalInstruments.PanelRuntime;

    /// <summary>
    /// Factory class used by the runtime to create a new or find an existing BooleanControlBaseProxy based on a model id passed in from the diagram.
    /// </summary>
    [ExportControlReferenceProxyFactory(ProxyKind)]
    public class BooleanControlBaseProxyFactory : ControlReferenceProxyFactory<BooleanControlBaseProxy>
    {
        /// <summary>
        /// The ProxyKind associated with the Proxy this factory creates.
        /// </summary>
        public const string ProxyKind = "NationalInstruments.Controls.BooleanButton:BooleanControlBaseProxy";

        /// <summary>
        /// Retrieves an instance of the BooleanControlBaseProxy associated with the given model id.
        /// </summary>
        /// <param name="modelId">The model id of the control.</param>
        /// <param name="executable">The panel executable that owns the control.</param>
        /// <returns>The associated BooleanControlBaseProxy object.</returns>
        public static BooleanControlBaseProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // The cast assumes the model id belongs to a control registered for this proxy kind;
            // any other proxy type throws an invalid cast.
            return (BooleanControlBaseProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// Retrieves an instance of the BooleanControlBaseProxy associated with the given model id and creates a reference identifier for it.
        /// </summary>
        /// <param name="modelId">The model id of the control.</param>
        /// <param name="executable">The panel executable that owns the control.</param>
        /// <returns>The reference identifier for the associated BooleanControlBaseProxy object.</returns>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            // Only the numeric reference is returned. The proxy is still found or created as a
            // side effect, so repeated calls for one model id reuse the same entry.
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }
}
