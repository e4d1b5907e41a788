/*
 * Gives a running program a handle on a front panel's execution window: it can open and close the
 * window, read its native handle, and get or set its title, position and size. Size and position
 * travel as pointers to native buffers that are converted to and from clusters using type
 * descriptor strings. Initialize reads those descriptors from the front panel canvas, so it must
 * run before the Size or Position properties are used. A size set before the window is loaded is
 * kept in _sizeToSetOnWindowWhenOpened and applied by WindowSizeChanged once the window lays out.
 * OnClosing stores the last size, so Size can still be read while the window is hidden.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Interop;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Core;
using NationalInstruments.DataValues;
using NationalInstruments.DataTypes;

namespace NationalInstruments.PanelRuntime
{
    [HasLocalizableResources("PanelExecutionWindowProxy")]
    public class PanelExecutionWindowProxy : ControlReferenceProxy
    {
        /// <summary>
        /// Type descriptor strings for the size and position clusters, read once from the front
        /// panel canvas in Initialize.
        /// </summary>
        private string _sizeTypeDescriptor;
        private string _positionTypeDescriptor;
        /// <summary>
        /// A size that is pending or remembered for the window; Size.Empty means none has been set
        /// or recorded yet, which makes the Size getter throw while the window is hidden.
        /// </summary>
        private Size _sizeToSetOnWindowWhenOpened;

        protected internal override void Initialize(Composition.ICompositionHost host, DependencyObject control, FrontPanelRuntimeOwner owner)
        {
            base.Initialize(host, control, owner);

            var frontPanelCanvas = owner.FindFrontPanelCanvas();

            this._sizeTypeDescriptor = PanelRuntimeAttachedProperties.GetSizeProxyTypeDescriptor(frontPanelCanvas);
            this._positionTypeDescriptor = PanelRuntimeAttachedProperties.GetPositionProxyTypeDescriptor(frontPanelCanvas);

            // Starts with no pending size, so the Size getter fails on a hidden window until a
            // size is set or the window has been closed once.
            this._sizeToSetOnWindowWhenOpened = System.Windows.Size.Empty;
        }

        public void Open(bool isModal)
        {
            this.InvokeMethod(
                () =>
                {
                    this.OpenCore(isModal);
                });
        }

        /// <summary>
        /// IsOpen is checked on the current proxied window, so opening an already open window does
        /// nothing.
        /// </summary>
        private void OpenCore(bool isModal)
        {
            var window = (PanelExecutionWindow)this.ProxiedObject;
            if (!window.IsOpen)
            {
                // A window that was closed before is swapped for a fresh clone here, and the
                // following steps act on that clone.
                window = this.GetWindowAndReplaceIfAlreadyClosed();

                UpdateWindowConfigurationBehavior(
                    window,
                    behavior =>
                    {
                        behavior.RunInWindow = true;
                    });

                // The handler unhooks itself in OnClosing and is hooked again here on every open,
                // so it never piles up across reopenings.
                window.Closing += this.OnClosing;

                if (isModal)
                {
                    window.ShowModal(null, null, null, this.Host);
                }
                else
                {
                    window.ShowModeless(null, null, null, this.Host);
                }
            }
        }

        public void Close()
        {
            this.InvokeMethod(this.CloseCore);
        }

        /// <summary>
        /// Unlike OpenCore, this does not check whether the window is open and does not replace a
        /// closed window.
        /// </summary>
        private void CloseCore()
        {
            var window = (PanelExecutionWindow)this.ProxiedObject;

            // The window is marked as closed by code before RunInWindow is cleared and the close
            // is requested.
            PanelExecutionWindow.SetWasClosedProgrammaticallyProperty(window, true);

            UpdateWindowConfigurationBehavior(
                window,
                behavior =>
                {
                    behavior.RunInWindow = false;
                });

            window.CloseWhenPossible();
        }

        /// <summary>
        /// Finds the behavior through the window's panel and its front panel canvas, and silently
        /// skips the update if the panel, the canvas or the behavior is missing.
        /// </summary>
        private static void UpdateWindowConfigurationBehavior(PanelExecutionWindow window, Action<WindowConfigurationBehavior> behaviorUpdate)
        {
            var frontPanelCanvas =
                ((FrontPanelRuntimeOwner)WindowConfigurationBehavior.GetWindowPanel(window))?.FindFrontPanelCanvas();

            var behavior = frontPanelCanvas != null
                ? WindowConfigurationBehavior.GetBehavior(frontPanelCanvas)
                : null;

            if (behavior != null)
            {
                behaviorUpdate(behavior);
            }
        }

        public UInt64 GetHandle()
        {
            return this.InvokeMethod(
                () =>
                {
                    return this.GetHandleCore();
                });
        }

        private ulong GetHandleCore()
        {
            var windowInteropHelper = new WindowInteropHelper(this.GetWindowAndReplaceIfAlreadyClosed());
            // EnsureHandle creates the native window handle if it does not exist yet, without
            // showing the window, so a handle can be returned even before Open.
            var windowHandle = windowInteropHelper.EnsureHandle();

            return (ulong)windowHandle.ToInt64();
        }

        /// <summary>
        /// When the current window reports WasClosed, a clone becomes the new ProxiedObject and
        /// inherits the old window's panel reference, so later calls work on the clone and not on
        /// the closed window.
        /// </summary>
        private PanelExecutionWindow GetWindowAndReplaceIfAlreadyClosed()
        {
            var window = (PanelExecutionWindow)this.ProxiedObject;
            if (window.WasClosed)
            {
                this.ProxiedObject = PanelExecutionWindow.CloneWindow(window);

                var reference = WindowConfigurationBehavior.GetWindowPanel(window);
                if (reference != null)
                {
                    WindowConfigurationBehavior.SetWindowPanel((PanelExecutionWindow)this.ProxiedObject, reference);
                }

                window = (PanelExecutionWindow)this.ProxiedObject;
            }

            return window;
        }

        [CustomDiagramTypeId("GObjectProxy_Size")]
        public Int64 Size
        {
            get
            {
                return InvokeGetter(
                    () =>
                    {
                        Size actualSize = new Size(0, 0);
                        // A hidden window reports the stored size and not its own, because a
                        // window that has not been shown yet or has closed has no layout size to
                        // report.
                        if (!((PanelExecutionWindow)ProxiedObject).IsVisible)
                        {
                            // Throws the shown error code when nothing has been set or recorded
                            // yet, for example on a never-opened window whose size was never set.
                            if (this._sizeToSetOnWindowWhenOpened.IsEmpty)
                            {
                                //The size of the panel window is not defined
                                throw new NIErrorException(363550);
                            }

                            actualSize = this._sizeToSetOnWindowWhenOpened;
                        }
                        else
                        {
                            actualSize = this.GetActualSize((PanelExecutionWindow)ProxiedObject);
                        }

                        var size = PanelProxyHelper.GetSizeCluster(actualSize);

                        // The cluster is copied into a native buffer laid out by the size
                        // descriptor, and the buffer's address is returned as the Int64 value.
                        return ((IDotNetExecutionSupport)Owner.ExecutableFunction)
                            .CopyToNativeBuffer(this._sizeTypeDescriptor, size).ToInt64();
                    });
            }

            set
            {
                // The incoming Int64 is the address of a native size cluster; Width and Height are
                // read out as floats before any work on the window is queued.
                var bounds = (ICluster)((IDotNetExecutionSupport)Owner.ExecutableFunction)
                    .UnflattenToManagedData(
                                _sizeTypeDescriptor,
                                new IntPtr(value)
                            );

                var width = (float)bounds.GetValueFromName(PanelProxyHelper.WidthPropertyName);
                var height = (float)bounds.GetValueFromName(PanelProxyHelper.HeightPropertyName);

                InvokeSetter(
                    () =>
                    {
                        var window = (PanelExecutionWindow)ProxiedObject;
                        if (window == null)
                        {
                            return;
                        }

                        window = this.GetWindowAndReplaceIfAlreadyClosed();

                        // A loaded window is resized at once; otherwise the size is kept and
                        // applied after the first layout.
                        if (window.IsLoaded)
                        {
                            var coercedSize = this.CoerceToAcceptableSize(width, height);
                            // SizeToContent is set to Manual before Width and Height are assigned,
                            // so content sizing does not decide the window's dimensions.
                            window.SizeToContent = SizeToContent.Manual;

                            using (window.AllowInteractiveResize())
                            {
                                window.Width = coercedSize.Width;
                                window.Height = coercedSize.Height;
                            }
                        }
                        else
                        {
                            // Removing the handler before adding it keeps exactly one
                            // subscription, however many times Size is set before the window
                            // loads.
                            window.SizeChanged -= this.WindowSizeChanged;
                            window.SizeChanged += this.WindowSizeChanged;
                            this._sizeToSetOnWindowWhenOpened = new Size(width, height);
                        }
                    },
                    "Size");
            }
        }

        [CustomDiagramTypeId("GObjectProxy_Position")]
        public Int64 Position
        {
            get
            {
                return InvokeGetter(
                    () =>
                    {
                        var position = PanelProxyHelper.GetPositionCluster(new Point(((Window)ProxiedObject).Left, ((Window)ProxiedObject).Top));

                        return ((IDotNetExecutionSupport)Owner
                            .ExecutableFunction)
                            .CopyToNativeBuffer(this._positionTypeDescriptor, position).ToInt64();
                    });
            }

            set
            {
                var position = ((IDotNetExecutionSupport)Owner.ExecutableFunction)
                    .UnflattenToManagedData(
                                _positionTypeDescriptor,
                                new IntPtr(value)
                            ) as ICluster;

                var top = (float)position.GetValueFromName(PanelProxyHelper.TopPropertyName);
                var left = (float)position.GetValueFromName(PanelProxyHelper.LeftPropertyName);

                // WindowStartupLocation is set to Manual first, because with any other startup
                // location WPF places the window itself when it is shown and ignores Top and Left.
                this.InvokeSetter(
                    () =>
                    {
                        ((Window)this.ProxiedObject).WindowStartupLocation = WindowStartupLocation.Manual;
                        ((Window)this.ProxiedObject).Top = top;
                        ((Window)this.ProxiedObject).Left = left;
                    },
                    "Position");
            }
        }

        public string Title
        {
            get
            {
                return this.InvokeGetter(
                    () =>
                    {
                        return ((Window)this.ProxiedObject).Title;
                    });
            }

            set
            {
                this.InvokeSetter(
                    () =>
                    {
                        ((Window)this.ProxiedObject).Title = value;
                    },
                    "Title");
            }
        }

        private Size CoerceToAcceptableSize(double width, double height)
        {
            var window = (PanelExecutionWindow)this.ProxiedObject;

            // Clamps each dimension between the window's minimum and maximum; for example, with
            // MinWidth 200 and MaxWidth 1000, a width of 1500 becomes 1000 and a width of 50
            // becomes 200.
            var actualWidth = Math.Max(window.MinWidth, Math.Min(width, window.MaxWidth));
            var actualHeight = Math.Max(window.MinHeight, Math.Min(height, window.MaxHeight));

            return new Size(actualWidth, actualHeight);
        }

        private Size GetActualSize(PanelExecutionWindow window)
        {
            // Prefers the rendered ActualWidth whenever it differs from Width; for example, an
            // auto-sized Width of NaN never equals anything, so an ActualWidth of 640 is returned.
            var width = (window.Width != window.ActualWidth) ? window.ActualWidth : window.Width;
            var height = (window.Height != window.ActualHeight) ? window.ActualHeight : window.Height;

            return new Size(width, height);
        }

        private void WindowSizeChanged(object sender, SizeChangedEventArgs e)
        {
            var window = sender as PanelExecutionWindow;
            if (window == null)
            {
                return;
            }

            var maxWindowTrackWidth = System.Windows.SystemParameters.MaximumWindowTrackWidth;
            var maxWindowTrackHeight = System.Windows.SystemParameters.MaximumWindowTrackHeight;

            // The stored size is applied unless this is the first layout from 0x0 to a size below
            // the maximum track size; for example, a change from 0x0 to 800x600 with a 2000x1500
            // limit is skipped, and the next change from 800x600 applies it.
            if (!e.PreviousSize.Equals(new Size(0, 0)) || (e.NewSize.Width >= maxWindowTrackWidth && e.NewSize.Height >= maxWindowTrackHeight))
            {
                window.SizeToContent = SizeToContent.Manual;

                using (window.AllowInteractiveResize())
                {
                    window.Width = this._sizeToSetOnWindowWhenOpened.Width;
                    window.Height = this._sizeToSetOnWindowWhenOpened.Height;
                }

                // The handler runs only until it has applied the pending size once, and then
                // unhooks itself.
                window.SizeChanged -= this.WindowSizeChanged;
            }
        }

        private void OnClosing(object sender, CancelEventArgs e)
        {
            var window = (PanelExecutionWindow)sender;
            // Remembering the size at closing lets the Size getter answer while the window is
            // hidden, and a clone opened later can be resized to match.
            this._sizeToSetOnWindowWhenOpened = this.GetActualSize(window);
            window.Closing -= this.OnClosing;
        }
    }
}
