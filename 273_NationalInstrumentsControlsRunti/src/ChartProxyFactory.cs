namespace NationalInstruments.Controls.Runtime
{
    using NationalInstruments.ExecutionFramework;
    using NationalInstruments.PanelRuntime;

    /// <summary>
    /// Factory class used by the runtime to create a new or find an existing ChartProxy based on a model id passed in from the diagram.
    /// </summary>
    [ExportControlReferenceProxyFactory(ProxyKind)]
    public class ChartProxyFactory : ControlReferenceProxyFactory<ChartProxy>
    {
        /// <summary>
        /// The ProxyKind associated with the Proxy this factory creates.
        /// </summary>
        public const string ProxyKind = "NationalInstruments.Controls.Graph:ChartProxy";

        /// <summary>
        /// Retrieves an instance of the ChartProxy associated with the given model id.
        /// </summary>
        /// <param name="modelId">The model id of the control.</param>
        /// <param name="executable">The panel executable that owns the control.</param>
        /// <returns>The associated ChartProxy object.</returns>
        public static ChartProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // The cast assumes the model id belongs to a graph exported with the ChartProxy kind;
            // a mismatch throws an invalid cast.
            return (ChartProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// Retrieves an instance of the ChartProxy associated with the given model id and creates a reference identifier for it.
        /// </summary>
        /// <param name="modelId">The model id of the control.</param>
        /// <param name="executable">The panel executable that owns the control.</param>
        /// <returns>The reference identifier for the associated ChartProxy object.</returns>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            // The proxy is found or created first, and only its numeric reference is kept,
            // narrowed to uint.
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }
}
