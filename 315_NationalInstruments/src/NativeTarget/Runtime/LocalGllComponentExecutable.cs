using System.Collections.Concurrent;
using System.Threading.Tasks;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Handles the lifetime of a deployed GLL resource
    /// </summary>
    public class LocalGllComponentExecutable
    {
        private NativeLVContext Context { get; }

        private ComponentReference Component { get; }
        /// <summary>
        /// Maps each returned panel executable to the native reference that ReleaseVI must close.
        /// The concurrent dictionary lets opens and releases happen on different threads.
        /// </summary>
        private ConcurrentDictionary<IPanelExecutable, VIReference> OpenExecutables { get; } = new ConcurrentDictionary<IPanelExecutable, VIReference>();

        internal LocalGllComponentExecutable(NativeLVContext context, ComponentReference component)
        {
            Context = context;
            Component = component;
        }

        /// <summary>
        /// Opens a VI in the GLL component
        /// </summary>
        /// <param name="viName">The name of the VI in the GLL</param>
        /// <returns>An image of the VI compiled as an executable</returns>
        public async Task<IPanelExecutable> OpenVIAsync(string viName)
        {
            OpenVIReferenceFlags options = OpenVIReferenceFlags.VIRefForkOp | OpenVIReferenceFlags.VIRefDoNotInstallCleanupProcs | OpenVIReferenceFlags.VIRefOpenRunReservedMask; //use the forkop option today because Open Instrument by Link Path does not collect data sent to setup before the vi is running.

            // Awaited before OpenExecutables is touched, so a failed open records nothing and
            // leaves nothing to release.
            VIReference viReference = await NativeRuntimeExecutionLibrary.Instance.OpenVIFromComponentAsync(Context, Component, viName, options);
            IPanelExecutable panelExecutable = LocalNativeRuntimeExecutionTarget.GetPanelExecutableOfVIReference(viReference);
            // Indexer assignment: if a later open maps to the same panel executable, it replaces
            // the stored reference, and ReleaseVI then closes only the newer one.
            OpenExecutables[panelExecutable] = viReference;
            return panelExecutable;
        }

        /// <summary>
        /// Releases a VI that was previously returned by OpenVIAsync
        /// </summary>
        /// <param name="executable">The IPanelExecutable to release</param>
        public void ReleaseVI(IPanelExecutable executable)
        {
            // TryRemove makes release happen once only. A second call, or an executable this
            // object never opened, does nothing.
            if (OpenExecutables.TryRemove(executable, out VIReference viReference))
            {
                NativeRuntimeExecutionLibrary.Instance.CloseVIReference(viReference);
            }
        }

        internal void Dispose()
        {
            // Closes only the component reference. VI references still held in OpenExecutables are
            // not closed by this call.
            NativeRuntimeExecutionLibrary.Instance.CloseGllReference(Component);
        }
    }
}
