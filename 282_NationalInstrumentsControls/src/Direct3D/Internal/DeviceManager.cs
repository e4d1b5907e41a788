/*
 * Watches a Direct3D 11 device for removal and raises DeviceFailed once, when the removal is first
 * seen. Callers bracket drawing with BeginDrawCycle, which reports CanRender, and
 * EndDrawCycleAndProcessDeferredEvents, which polls the device through VerifyDevice. After a
 * failure _hasDeviceFailed stays set, so CanRender is false and later checks return false without
 * logging or raising again. RaiseDeviceFailureForTesting sets a scoped flag that forces
 * verification to fail, and the disposable it returns restores the earlier failed state and clears
 * the flag.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using SharpDX;
using SharpDX.Direct3D11;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.Controls.Direct3D.Internal
{
    [SuppressMessage("Microsoft.Design", "CA1063:Provide an overridable implementation of Dispose(bool) or mark the type as sealed. A call to Dispose(false) should only clean up native resources. A call to Dispose(true) should clean up both managed and native resources.", Justification = "This pattern does not make sense here, where we have no native objects but must dispose of the managed SharpDX objects")]
    internal sealed class DeviceManager : IIndicateDisposed, IDisposable
    {
        private const string LogCategoryBase = "D3D Device Manager";

        private readonly string _logCategory;
        private readonly Device _device11;
        private bool _isDisposed;

        private bool _inDrawCycle;
        private bool _hasDeviceFailed;
        private EventHandler _deviceFailedHandler;
        private readonly ScopedFlag _raisingDeviceFailure = new ScopedFlag("raise device failure");

        public DeviceManager(Device device11)
        {
            _device11 = device11;

            _logCategory = Log.GetInstanceLogCategory(this, LogCategoryBase);
        }

        public bool CanRender
        {
            get { return !_hasDeviceFailed; }
        }

        public bool BeginDrawCycle()
        {
            _inDrawCycle = true;
            return CanRender;
        }

        public void EndDrawCycleAndProcessDeferredEvents()
        {
            _inDrawCycle = false;

            VerifyDevice();
        }

        public bool VerifyDevice()
        {
            // While the testing flag is set the result is false and, by short-circuiting, the
            // device is not queried at all.
            var success = !_raisingDeviceFailure.IsSet && VerifyDevice11();
            if (!success && !_hasDeviceFailed)
            {
                Log.Warning(_logCategory, "Device failed, CanRender={0}", CanRender);
                // Set before the event is raised, so a handler that calls VerifyDevice again gets
                // false without re-entering this block.
                _hasDeviceFailed = true;
                OnDeviceFailed();
            }
            return success;
        }

        public event EventHandler DeviceFailed
        {
            add { _deviceFailedHandler += value; }
            remove { _deviceFailedHandler -= value; }
        }

        #region IIndicateDisposed and IDisposable

        bool IIndicateDisposed.IsDisposed { get { return _isDisposed; } }

        /// <summary>
        /// Only drops subscribers so no DeviceFailed handler runs afterwards; the device passed to
        /// the constructor is not disposed here.
        /// </summary>
        void IDisposable.Dispose()
        {
            _isDisposed = true;

            _deviceFailedHandler = null;
        }

        #endregion

        private bool VerifyDevice11()
        {
            // The removed reason is a success code while the device is usable and a failure code
            // once the driver has removed it.
            Result error = _device11.DeviceRemovedReason;
            if (error.Failure)
            {
                Log.Warning(_logCategory, "Direct3D 11 Device failed: {0}", ResultDescriptor.Find(error));
            }
            return error.Success;
        }

        private void OnDeviceFailed()
        {
            // Reads the delegate atomically into a local, so a subscriber removed on another
            // thread cannot null it between the check and the call.
            var handler = Interlocked.CompareExchange(ref _deviceFailedHandler, null, null);
            if (handler != null)
            {
                Log.Info(_logCategory, "DeviceFailed raised");
                handler(this, EventArgs.Empty);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1030:Consider making 'RaiseDeviceFailureForTesting' an event.", Justification = "This method is named to raise an event for testing")]
        internal IDisposable RaiseDeviceFailureForTesting()
        {
            // Built before VerifyDevice so the prior failed state is captured and the forcing flag
            // is already set when the check runs; the event is raised only if no failure was
            // recorded yet.
            var resetDeviceFailedState = new ResetDeviceFailedState(this);
            VerifyDevice();
            return resetDeviceFailedState;
        }

        private sealed class ResetDeviceFailedState : IDisposable
        {
            private readonly DeviceManager _deviceManager;
            private readonly bool _hadDeviceFailed;
            private readonly IDisposable _raisingDeviceFailureFlag;

            public ResetDeviceFailedState(DeviceManager deviceManager)
            {
                _deviceManager = deviceManager;
                _hadDeviceFailed = deviceManager._hasDeviceFailed;
                _raisingDeviceFailureFlag = deviceManager._raisingDeviceFailure.SetFlag();
            }

            public void Dispose()
            {
                // Puts CanRender back to what it was before the simulated failure; when there was
                // no real failure, the shared hardware switch on Direct3DRenderer is turned back
                // on in case handling the event cleared it.
                _deviceManager._hasDeviceFailed = _hadDeviceFailed;
                if (!_hadDeviceFailed)
                {
                    Direct3DRenderer.ReenableHardwareSupportForTesting();
                }
                // Cleared last, after the state is restored, so VerifyDevice queries the device
                // again.
                _raisingDeviceFailureFlag.SafeDispose();
            }
        }
    }
}
