/*
 * Lets a running executable open, close, size, position and title its PanelExecutionWindow, and
 * read its OS handle, with each call routed through the base proxy's InvokeMethod, InvokeGetter or
 * InvokeSetter. The factory finds or creates the proxy, or its numeric reference, by model ID.
 * Once the wrapped window has closed, GetWindowAndReplaceIfAlreadyClosed swaps a clone into
 * ProxiedObject, so later calls act on a fresh window. _sizeToSetOnWindowWhenOpened is shared
 * state: a Size set before loading is parked there for a self-removing SizeChanged handler,
 * OnClosing records the closing size there, and the Size getter reads it while the window is
 * hidden.
 */
namespace NationalInstruments.PanelRuntime
{
    using NationalInstruments.Composition;
    using NationalInstruments.Controls.Shared;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using NationalInstruments.DataValues;
    using NationalInstruments.ExecutionFramework;
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Interop;

    /// <summary>
    /// Factory for PanelExecutionWindowProxy.
    /// </summary>
    [ExportControlReferenceProxyFactory(typeof(PanelExecutionWindow))]
    public class PanelExecutionWindowProxyFactory : ControlReferenceProxyFactory<PanelExecutionWindowProxy>
    {
        /// <summary>
        /// The public API used to get a PanelExecutionWindowProxy, given the executable and its
        /// modelID.
        /// </summary>
        /// <param name="modelId">The unique model ID associated with the PanelExecutionWindow
        /// object corresponding to the executable.</param>
        /// <param name="executable">The executable of which to get the panel.</param>
        /// <returns>An instance of a ControlReferenceProxy.</returns>
        public static PanelExecutionWindowProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // Returns the existing control reference for modelId or a new one, cast straight to
            // this proxy type.
            return (PanelExecutionWindowProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// The public API used to get a proxy reference object for a PanelExecutionWindowProxy,
        /// given the executable and its modelID.
        /// </summary>
        /// <param name="modelId">The unique model ID to associated with the refnum object.</param>
        /// <param name="executable">The IPanelExecutable for which to get the panel.</param>
        /// <returns>A proxy reference to an instance of a ControlReferenceProxy.</returns>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            // Returns the numeric ControlReference of the proxy info, narrowed to uint, rather
            // than the proxy object itself.
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }

    /// <summary>
    /// The base class for accessing the PanelExecutionWindowProxy in the Runtime space.
    /// </summary>
    [HasLocalizableResources("PanelExecutionWindowProxy")]
    public class PanelExecutionWindowProxy : ControlReferenceProxy
    {
        /// <summary>
        /// Type descriptors read from the front panel canvas in Init; they describe the native
        /// layout used to marshal size and position clusters across the long-valued properties.
        /// </summary>
        private string _sizeTypeDescriptor;
        private string _positionTypeDescriptor;
        /// <summary>
        /// Size.Empty means no size is known yet. Otherwise it holds either a size requested before
        /// loading or the size recorded when the window last closed.
        /// </summary>
        private Size _sizeToSetOnWindowWhenOpened;

        /// <inheritdoc/>
        protected internal override void Init(ICompositionHost host, DependencyObject control, FrontPanelRuntimeOwner owner)
        {
            base.Init(host, control, owner);

            var element = owner.FindFrontPanelCanvas();
            _sizeTypeDescriptor = PanelRuntimeAttachedProperties.GetSizeProxyTypeDescriptor(element);
            _positionTypeDescriptor = PanelRuntimeAttachedProperties.GetPositionProxyTypeDescriptor(element);
            // Starting from Empty makes the Size getter fail on a hidden window until a size has
            // been set or recorded.
            _sizeToSetOnWindowWhenOpened = System.Windows.Size.Empty;
        }

        /// <summary>
        /// Opens the proxied PanelExecutionWindow modally or modelessly, depending on whether or not it is modal.
        /// </summary>
        /// <param name="isModal">Indicates whether the PanelExecutionWindow is modal or not.</param>
        public void Open(bool isModal)
        {
            this.InvokeMethod(() => OpenCore(isModal));
        }

        private void OpenCore(bool isModal)
        {
            PanelExecutionWindow window = (PanelExecutionWindow)ProxiedObject;
            // Opening a window that is already open does nothing, so repeated Open calls never
            // show it twice.
            if (!window.IsOpen)
            {
                // IsOpen is also false after a close; a window whose WasClosed is set is replaced
                // here by a clone, because the closed instance is not shown again.
                window = GetWindowAndReplaceIfAlreadyClosed();

                // OnClosing removes itself after it runs, so it is attached again on each Open.
                window.Closing += OnClosing;

                if (isModal)
                {
                    // The window's own ShowModal and ShowModeless activate the panel first and
                    // release it when the dialog closes.
                    window.ShowModal(null, null, null, Host);
                }
                else
                {
                    window.ShowModeless(null, null, null, Host);
                }
            }
        }

        /// <summary>
        /// Closes the proxied IRuntimeWindow.
        /// </summary>
        public void Close()
        {
            this.InvokeMethod(CloseCore);
        }

        private void CloseCore()
        {
            PanelExecutionWindow window = (PanelExecutionWindow)ProxiedObject;

            // The flag is set before closing so that closing handlers can tell this close apart
            // from a user close. CloseWhenPossible sets NeedsToClose when WPF refuses to close
            // yet.
            PanelExecutionWindow.SetWasClosedProgrammaticallyProperty(window, true);

            window.CloseWhenPossible();
        }

        /// <summary>
        /// Gets the window's OS handle.
        /// </summary>
        public ulong GetHandle()
        {
            return this.InvokeMethod(GetHandleCore);
        }

        private ulong GetHandleCore()
        {
            // EnsureHandle creates the HWND without showing the window. A closed window is
            // replaced first, so the handle belongs to the live instance.
            PanelExecutionWindow window = GetWindowAndReplaceIfAlreadyClosed();
            IntPtr intPtrHandle = new WindowInteropHelper(window).EnsureHandle();
            // The pointer is widened to 64 bits and then reinterpreted as ulong for the caller.
            return (ulong)intPtrHandle.ToInt64();
        }

        private PanelExecutionWindow GetWindowAndReplaceIfAlreadyClosed()
        {
            PanelExecutionWindow window = (PanelExecutionWindow)ProxiedObject;
            if (window.WasClosed)
            {
                ProxiedObject = PanelExecutionWindow.CloneWindow(window);
                window = (PanelExecutionWindow)ProxiedObject;
            }

            return window;
        }

        /// <summary>
        /// Gets or sets the size of the proxied window.
        /// </summary>
        [CustomDiagramTypeId("GObjectProxy_Size")]
        public long Size
        {
            get
            {
                return InvokeGetter<long>(() =>
                {
                    Size sizeToReturn = new Size(0, 0);
                    // A hidden window reports the remembered size. The comment above gives the
                    // reason: its actual size would leave out the DockPanel's margin and padding.
                    if (!((PanelExecutionWindow)ProxiedObject).IsVisible)
                    {
                        // ActualSize won't include margin or padding of DockPanel, so we keep the sizeToSetOnWindowWhenOpened to return
                        if (_sizeToSetOnWindowWhenOpened.IsEmpty)
                        {
                            throw new NIErrorException(363550);
                        }

                        sizeToReturn = _sizeToSetOnWindowWhenOpened;
                    }
                    else
                    {
                        sizeToReturn = GetActualSize((PanelExecutionWindow)ProxiedObject);
                    }

                    DynamicCluster sizeCluster = PanelProxyHelper.GetSizeCluster(sizeToReturn);
                    // The cluster is copied into a native buffer laid out by _sizeTypeDescriptor,
                    // and the buffer's address is returned as a long.
                    return ((IDotNetExecutionSupport)Owner.ExecutableFunction).CopyToNativeBuffer(_sizeTypeDescriptor, sizeCluster).ToInt64();
                });
            }

            set
            {
                // value is the address of a native size cluster. It is unflattened on the calling
                // thread, and its Width and Height fields are read as float.
                ICluster sizeCluster = (ICluster)((IDotNetExecutionSupport)Owner.ExecutableFunction).UnflattenToManagedData(_sizeTypeDescriptor, new IntPtr(value));
                var windowWidth = (float)sizeCluster.GetValueFromName("Width");
                var windowHeight = (float)sizeCluster.GetValueFromName("Height");

                InvokeSetter(
                    () =>
                    {
                        PanelExecutionWindow window = (PanelExecutionWindow)ProxiedObject;
                        // With no proxied window, the set is ignored.
                        if (window == null)
                        {
                            return;
                        }

                        window = GetWindowAndReplaceIfAlreadyClosed();

                        // A loaded window is resized at once, clamped to its min and max.
                        // SizeToContent is switched to Manual first, or WPF would keep fitting the
                        // window to its content.
                        if (window.IsLoaded)
                        {
                            Size newWindowSize = CoerceToAcceptableSize(windowWidth, windowHeight);
                            window.SizeToContent = SizeToContent.Manual;
                            using (window.AllowInteractiveResize())
                            {
                                window.Width = newWindowSize.Width;
                                window.Height = newWindowSize.Height;
                            }
                        }
                        else
                        {
                            // Removing the handler before adding it keeps repeated sets before
                            // loading from stacking handlers. Only the last requested size is
                            // kept.
                            window.SizeChanged -= WindowSizeChanged;
                            window.SizeChanged += WindowSizeChanged;
                            _sizeToSetOnWindowWhenOpened = new Size(windowWidth, windowHeight);
                        }
                    },
                    "Size");
            }
        }

        /// <summary>
        /// Gets or sets the position (in screen coordinates) of the top-left corner of the proxied window.
        /// </summary>
        [CustomDiagramTypeId("GObjectProxy_Position")]
        public long Position
        {
            get
            {
                return InvokeGetter<long>(() =>
                {
                    // Left and Top are read as they are and packed as floats through
                    // PanelProxyHelper.GetPositionCluster.
                    DynamicCluster positionCluster = PanelProxyHelper.GetPositionCluster(new Point(((PanelExecutionWindow)ProxiedObject).Left, ((PanelExecutionWindow)ProxiedObject).Top));
                    return ((IDotNetExecutionSupport)Owner.ExecutableFunction).CopyToNativeBuffer(_positionTypeDescriptor, positionCluster).ToInt64();
                });
            }

            set
            {
                ICluster positionCluster = ((IDotNetExecutionSupport)Owner.ExecutableFunction).UnflattenToManagedData(_positionTypeDescriptor, new IntPtr(value)) as ICluster;
                var windowTop = (float)positionCluster.GetValueFromName("Top");
                var windowLeft = (float)positionCluster.GetValueFromName("Left");

                // The startup location becomes Manual so that WPF keeps Top and Left when the
                // window is later shown.
                InvokeSetter(
                    () =>
                    {
                        ((PanelExecutionWindow)ProxiedObject).WindowStartupLocation = WindowStartupLocation.Manual;

                        ((PanelExecutionWindow)ProxiedObject).Top = windowTop;
                        ((PanelExecutionWindow)ProxiedObject).Left = windowLeft;
                    },
                    "Position");
            }
        }

        /// <summary>
        /// Gets or sets the title of the proxied PanelExecutionWindow.
        /// </summary>
        public string Title
        {
            get { return InvokeGetter(() => ((PanelExecutionWindow)ProxiedObject).Title); }
            set { InvokeSetter(() => ((PanelExecutionWindow)ProxiedObject).Title = value, "Title"); }
        }

        private System.Windows.Size CoerceToAcceptableSize(double width, double height)
        {
            var window = (PanelExecutionWindow)ProxiedObject;
            // Each dimension is clamped between min and max. For example, width 5000 with MinWidth
            // 0 and MaxWidth 800 gives 800, and width 50 with MinWidth 100 gives 100.
            double coercedWidth = Math.Max(window.MinWidth, Math.Min(width, window.MaxWidth));
            double coercedHeight = Math.Max(window.MinHeight, Math.Min(height, window.MaxHeight));

            return new Size(coercedWidth, coercedHeight);
        }

        private System.Windows.Size GetActualSize(PanelExecutionWindow window)
        {
            // Either branch yields the ActualWidth value. An auto Width of NaN compares unequal,
            // so ActualWidth is taken.
            var actualWidth = window.Width != window.ActualWidth ? window.ActualWidth : window.Width;
            var actualHeight = window.Height != window.ActualHeight ? window.ActualHeight : window.Height;

            return new Size(actualWidth, actualHeight);
        }

        private void WindowSizeChanged(object sender, SizeChangedEventArgs e)
        {
            var window = sender as PanelExecutionWindow;
            if (window == null)
            {
                return;
            }

            // These limits are the raw SystemParameters values, with no DPI conversion.
            Double maxWidth = SystemParameters.MaximumWindowTrackWidth;
            Double maxHeight = SystemParameters.MaximumWindowTrackHeight;
            // The change is skipped when PreviousSize is 0x0 and the new size is below the maximum
            // in either dimension. For example, 0x0 to 400x300 is skipped, and the next change,
            // 400x300 to 420x310, applies the stored size and unsubscribes.
            if (!e.PreviousSize.Equals(new Size(0, 0)) || (e.NewSize.Width >= maxWidth && e.NewSize.Height >= maxHeight))
            {
                window.SizeToContent = SizeToContent.Manual;
                using (window.AllowInteractiveResize())
                {
                    window.Width = _sizeToSetOnWindowWhenOpened.Width;
                    window.Height = _sizeToSetOnWindowWhenOpened.Height;
                }

                window.SizeChanged -= WindowSizeChanged;
            }
        }

        private void OnClosing(object sender, CancelEventArgs e)
        {
            var window = (PanelExecutionWindow)sender;
            // Recording the size here lets the Size getter answer while the window is closed or
            // hidden.
            this._sizeToSetOnWindowWhenOpened = GetActualSize(window);

            window.Closing -= OnClosing;
        }
    }
}
