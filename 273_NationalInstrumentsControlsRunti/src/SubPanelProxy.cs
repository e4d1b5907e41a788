/*
 * Exposes a subpanel control to the caller: inserting a VI panel, releasing it, reading or writing
 * the container size as a cluster held in a native buffer, and reading the reference of the VI
 * shown in place. Initialize must run before ContainerBounds is used, because it caches the type
 * descriptor that the getter uses to copy the cluster out and the setter uses to unflatten it. The
 * container size is the control's actual size minus its border on each side, and setting it adds
 * the border back before resizing. CleanUp releases the runtime panel before the base cleanup
 * runs.
 */
using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Represents a proxy for the subpanel control object that is exposed to the caller.
    /// </summary>
    [HasLocalizableResources("SubPanelProxy")]
    public class SubPanelProxy : SubPanelBaseProxy
    {
        #region Custom Type Ids
        /// <summary>
        /// The data type identifier for SubPanelProxy_ContainerBounds.
        /// </summary>
        public const string ContainerBoundsCustomDiagramTypeId = "SubPanelProxy_ContainerBounds";
        /// <summary>
        /// The data type identifier for SubPanelProxy_InsertedVI.
        /// </summary>
        public const string InsertedVICustomDiagramTypeId = "SubPanelProxy_InsertedVI";
        #endregion Custom Type Ids

        /// <summary>
        /// Null until Initialize runs; describes the size cluster type used when copying to and
        /// from native buffers.
        /// </summary>
        private string _containerBoundsTypeDescriptor;

        /// <inheritdoc/>
        protected override void Initialize(ICompositionHost host, System.Windows.DependencyObject control, FrontPanelRuntimeOwner owner)
        {
            base.Initialize(host, control, owner);

            // Read from the proxied control after base initialization, so both ContainerBounds
            // accessors can reuse it without asking the control again.
            _containerBoundsTypeDescriptor = RuntimeAttachedProperties.GetContainerBoundsProxyTypeDescriptor(ProxiedObject);
        }

        /// <summary>
        /// Inserts a VI panel into the Subpanel.
        /// </summary>
        public void InsertVIPanel(IPanelExecutable panelExecutable)
        {
            // A null executable is ignored, so the panel already shown stays in place and no error
            // is raised.
            if (panelExecutable != null)
            {
                var subPanel = (SubPanel)ProxiedObject;

                // The cast happens on the calling thread; only the panel change runs through
                // InvokeMethod.
                InvokeMethod(() => subPanel.ChangePanel(panelExecutable));
            }
        }

        /// <summary>
        /// Removes the inserted VI panel from the Subpanel.
        /// </summary>
        public void RemoveVIPanel()
        {
            // Unlike CleanUp, this release goes through InvokeMethod.
            InvokeMethod(() => { ((SubPanel)ProxiedObject).ReleaseRuntimePanel(null); });
        }

        /// <summary>
        /// Releases the runtime panel before performing the clean up.
        /// </summary>
        protected override void CleanUp()
        {
            ((SubPanel)ProxiedObject).ReleaseRuntimePanel(null);

            // Runs after the release so the panel is let go before the base proxy tears down.
            base.CleanUp();
        }

        /// <summary>
        /// Gets or sets the copy of the control bounds in a cluster.
        /// </summary>
        [CustomDiagramTypeIdAttribute(ContainerBoundsCustomDiagramTypeId)]
		public long ContainerBounds
        {
            get
            {
				ThrowUnsupportedIfOnHtml();
                return InvokeGetter(() =>
                {
                    SubPanel subPanel = (SubPanel)ProxiedObject;
                    //Overall bounds minus border thickness (since that doesn't apply to the container).
                    var size = GetActualSize(subPanel);
                    // For example, an actual size of 200 by 100 with a border of 2 on every side
                    // gives a container of 196 by 96.
                    size.Width -= subPanel.BorderThickness.Left + subPanel.BorderThickness.Right;
                    size.Height -= subPanel.BorderThickness.Top + subPanel.BorderThickness.Bottom;
                    DynamicCluster top = PanelProxyHelper.GetSizeCluster(size);
                    IDotNetExecutionSupport executionSupport = (IDotNetExecutionSupport)this.Owner.ExecutableFunction;
                    // The cluster is copied with the cached descriptor, and the buffer pointer is
                    // returned widened to long.
                    nint topPtr = executionSupport.CopyToNativeBuffer(_containerBoundsTypeDescriptor, top);
                    return (long)topPtr;
                });
            }
            set
            {
				ThrowUnsupportedIfOnHtml();
				IDotNetExecutionSupport executionSupport = (IDotNetExecutionSupport)this.Owner.ExecutableFunction;
                // The incoming pointer is turned back into a managed cluster before InvokeSetter,
                // outside the invoked delegate.
                var containerBoundsCluster = (ICluster)executionSupport.UnflattenToManagedData(_containerBoundsTypeDescriptor, new System.IntPtr(value));
                InvokeSetter(() =>
                {
                    SubPanel subPanel = (SubPanel)ProxiedObject;
                    // Visuals are ensured first so the border thickness and size work on a built
                    // control.
                    EnsureVisuals(subPanel.ToEnumerable());
                    double width = subPanel.BorderThickness.Left + subPanel.BorderThickness.Right;
                    double height = subPanel.BorderThickness.Top + subPanel.BorderThickness.Bottom;
                    // Reverses the getter: a requested Width of 196 with borders of 2 and 2
                    // becomes SetSize(200, ...).
                    SetSize(((float)containerBoundsCluster.GetValueFromName("Width")) + (float)width, ((float)containerBoundsCluster.GetValueFromName("Height")) + (float)height);
                }, "ContainerBounds");
            }
        }

        /// <summary>
        /// Read-only; there is no setter for the inserted VI.
        /// </summary>
        [CustomDiagramTypeIdAttribute(InsertedVICustomDiagramTypeId)]
        public long InsertedVI
        {
            get
            {
				ThrowUnsupportedIfOnHtml();
				return InvokeGetter(() =>
                {
                    // If the current panel is not an IVIPanelExecutable or there is no panel, the
                    // reference falls back to 0.
                    VIReference vi = (((SubPanel)ProxiedObject).PanelExecutable as IVIPanelExecutable)?.GetVIReferenceByType(VIReferenceType.InPlaceVIPanel) ?? 0;
                    IDotNetExecutionSupport executionSupport = (IDotNetExecutionSupport)this.Owner.ExecutableFunction;
                    return (long)executionSupport.CopyToNativeBuffer(ReferenceTypeString, vi);
                }); 
            }
        }
    }
}
