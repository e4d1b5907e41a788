/*
 * A Direct3D 11 renderer that copies each finished frame into a caller's pixel array and reports
 * changes in hardware availability. For each pass, BeginDrawCalls creates an event query,
 * OnFlushed polls it for a bounded number of spins until the GPU signals, and the query is then
 * released. OnEndRenderCore copies the mapped frame data out. The static part combines three
 * Direct3DRenderer flags into IsHardwareAvailable and raises IsHardwareAvailableChanged only when
 * that combined value differs from the last value it remembered.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using NationalInstruments.Controls.Rendering.Internal;
using SharpDX.Direct3D11;
using Buffer = SharpDX.Direct3D11.Buffer;

namespace NationalInstruments.Controls.Direct3D.Internal
{
    internal sealed class RawPixelDirect3DRenderer : Direct3D11Renderer
    {
        /// <summary>
        /// The flag selects the driver type: software rendering or hardware.
        /// </summary>
        public RawPixelDirect3DRenderer(bool useSoftwareRendering) : base(RenderTargetConfiguration.GetDriverType(useSoftwareRendering))
        {            
        }
     
        public override void BeginDrawCalls()
        {
            // Any previous query is released first, so at most one query exists per instance.
            ReleaseQuery();
            _query = new Query(Device, new QueryDescription{Type = QueryType.Event});
            SharpDXObjectTracker.Track(_query, Device, LogCategory, "Query");
        }

        protected override void OnFlushed()
        {
            var spin = new SpinWait();
            // Waits at most MaxSpinIterations spins, so rendering continues even if the GPU has
            // not signalled. GetData returns 0 while the event is pending, and any nonzero result
            // ends the wait.
            for (int iter = 0; iter < MaxSpinIterations; iter++)
            {
                int data = DeviceContext.GetData<int>(_query);
                var isError = data < 0;
                if (data != 0 || isError)
                    break;
                spin.SpinOnce();
            }
            // Released even after a timeout; the next BeginDrawCalls creates a new query.
            ReleaseQuery();
        }

        protected override void OnEndRenderCore(SharpDX.DataBox data, SizedPixelArray outputPixels)
        {
            // Copies exactly Pixels.Length 32-bit values starting at the mapped pointer.
            System.Runtime.InteropServices.Marshal.Copy(data.DataPointer, outputPixels.Pixels, 0, outputPixels.Pixels.Length);
        }

        protected override void ReleaseDeviceCore()
        {
            // Drops the query along with the device.
            ReleaseQuery();
        }

        /// <summary>
        /// Returns whether hardware rendering is usable after considering the state of
        /// <see cref="Direct3DRenderer.IsHardwareEnabled"/>, <see cref="Direct3DRenderer.IsHardwareSupported"/>,
        /// and <see cref="Direct3DRenderer.IsGraphicsHardwareAccelerationPreferenceEnabled"/>.
        /// </summary>
        public static bool IsHardwareAvailable => _isHardwareAvailableTestingOverride ?? (Direct3DRenderer.IsHardwareEnabled && Direct3DRenderer.IsHardwareSupported
                                                                                                       && Direct3DRenderer.IsGraphicsHardwareAccelerationPreferenceEnabled);
        /// <summary>
        /// Raised whenever <see cref="IsHardwareAvailable"/> changes.  Clients should refresh their rendering state
        /// upon receiving this event.
        /// </summary>
        public static event EventHandler IsHardwareAvailableChanged
        {
            add
            {
                lock (_isHardwareAvailableChangedEventLock)
                {
                    if (_isHardwareAvailableChanged == null)
                    {
                        // The first subscriber records the current availability, giving the first
                        // change notification a value to compare against.
                        _wasHardwareAvailable = IsHardwareAvailable;
                    }
                    _isHardwareAvailableChanged += value;
                }
            }
            remove
            {
                lock (_isHardwareAvailableChangedEventLock)
                {
                    _isHardwareAvailableChanged -= value;
                }
            }
        }

        private static void OnIsHardwareAvailableChanged(object sender, EventArgs e)
        {
            var isHardwareAvailable = IsHardwareAvailable;
            // Handlers run only when the combined value actually differs from the remembered one.
            if (_wasHardwareAvailable != isHardwareAvailable)
            {
                EventHandler handlers;
                lock (_isHardwareAvailableChangedEventLock)
                {
                    // Handlers are copied under the lock and invoked outside it.
                    handlers = _isHardwareAvailableChanged;
                }

                // The new value is stored before handlers run, so a handler that reads
                // IsHardwareAvailable sees the same value.
                _wasHardwareAvailable = isHardwareAvailable;
                handlers?.Invoke(null, EventArgs.Empty);
            }
        }

        protected override void OnIsHardwareAvailableChanged()
        {
            // Routes the instance notification into the static check shared by all renderers.
            OnIsHardwareAvailableChanged(null, null);
        }

        [SuppressMessage("Microsoft.Design", "CA1030:Consider making 'RaiseIsHardwareAvailableChangedForTesting' an event.", Justification = "This is an appropriately-named non-public method used only for testing")]
        internal static void RaiseIsHardwareAvailableChangedForTesting()
        {
            // Flips the override so availability differs from the remembered value, raises the
            // event, then removes the override.
            _isHardwareAvailableTestingOverride = !IsHardwareAvailable;
            OnIsHardwareAvailableChanged(null, null);
            _isHardwareAvailableTestingOverride = null;
        }

        /// <summary>
        /// Upper bound on the polling loop in OnFlushed.
        /// </summary>
        private const int MaxSpinIterations = 100;

        private static readonly object _isHardwareAvailableChangedEventLock = new object();
        private static EventHandler _isHardwareAvailableChanged;
        private static bool _wasHardwareAvailable;
        /// <summary>
        /// When set, this replaces the computed availability.
        /// </summary>
        private static bool? _isHardwareAvailableTestingOverride;

        private void ReleaseQuery()
        {
            SharpDXObjectTracker.SafeDispose(ref _query, LogCategory, "Query");
        }

        private SharpDX.Direct3D11.Query _query;
    }
}
