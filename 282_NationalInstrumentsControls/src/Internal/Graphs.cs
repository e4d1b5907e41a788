namespace NationalInstruments.Controls.Internal
{
	#region Namespace Directives

	using System;
	using System.Globalization;
	using System.Windows;
	using System.Windows.Interop;
	using System.Windows.Media.Imaging;
	using System.Windows.Threading;
	using SharpDX.Direct3D;
	using SharpDX.Direct3D10;
	using SharpDX.DXGI;

	using Device = SharpDX.Direct3D10.Device;

	using Int16 = System.Int16;

	#endregion

	/// <summary>
	/// <para>
	/// Class to initialize software scene and renders it to <see cref="WriteableBitmap"/>.
	/// </para>
	/// </summary>
	internal sealed class D3D10SoftwareImageSourceWrapper : D3D10ImageSourceWrapper
	{
		/// <summary>
		/// Texture of back buffer. Used to copy software device contents to WPF bitmap.
		/// </summary>
		Texture2D _backBuffer;

		/// <summary>
		/// Intermediate backbuffer texture. Used when multi-sample antialiasing is set for resolve multi-sampled texture data.
		/// </summary>
		Texture2D _intermediateBackBuffer;

		/// <summary>
		/// Region handed to WritePixels; it always covers the whole back buffer, so it must be
		/// rebuilt whenever the back buffer size changes.
		/// </summary>
		Int32Rect _bitmapRect;
		/// <summary>
		/// Byte count of one full frame at 4 bytes per pixel, recomputed together with the back
		/// buffer.
		/// </summary>
		int _bytesToCopy;

		/// <summary>
		/// Initializes a new instance of the <see cref="D3D10SoftwareImageSourceWrapper"/> class.
		/// </summary>
		public D3D10SoftwareImageSourceWrapper()
			: base(SharpDX.Direct3D10.DriverType.Warp)
		{
		}

		/// <summary>
		/// Base method for render target initialization.
		/// </summary>
		/// <returns>True if was initialized, otherwise false.</returns>
		protected override bool BeginRenderBase()
		{
			// The software path has no shared surface to lock, so a frame can always start.
			return true;
		}

		/// <summary>
		/// Copies the finished frame from the CPU-readable staging texture into the WPF bitmap.
		/// ResolveSubresource must have filled _backBuffer before this runs.
		/// </summary>
		protected override void EndRenderBase()
		{
			// ImageSource is set to a WriteableBitmap in CreateBackBufferCore, so this cast relies
			// on that method having run first.
			var wb = (WriteableBitmap)ImageSource;

			try
			{
				// Get a raw pixel buffer for the back buffer data and map the buffer in memory
				var mappedTexture = _backBuffer.Map(0, MapMode.Read, SharpDX.Direct3D10.MapFlags.None);

				// Copy the Direct3D backbuffer to the managed WPF WriteableBitmap
				wb.WritePixels(_bitmapRect, mappedTexture.DataPointer, Math.Max(_bytesToCopy, mappedTexture.Pitch * _bitmapRect.Height), mappedTexture.Pitch);
			}
			finally
			{
				// Unmap buffer to return control of the resource to the GPU
				_backBuffer.Unmap(0);
			}
		}

		/// <summary>
		/// Creates back buffer and WriteableBitmap specific objects.
		/// <example> Here we create a direct3d texture and a WPF WriteableBitmap that will be updated each frame from the render target.</example>
		/// </summary>
		protected override void CreateBackBufferCore()
		{
			// Staging usage with CPU read is what lets Map read the pixels; such a texture cannot
			// be bound to the pipeline, so it is only ever a copy destination.
			var backBufferTextureDescription = GetBackBufferTextureDescription(ResourceUsage.Staging, CpuAccessFlags.Read);

			_backBuffer = new Texture2D(Device, backBufferTextureDescription);
			_backBuffer.Track(Device, LogCategory, String.Format(CultureInfo.InvariantCulture, LocalizationHelpers.NotLocalized("(D3D 10 software back buffer of {0}x{1})"), backBufferTextureDescription.Width, backBufferTextureDescription.Height));
			// The bitmap has the same pixel size as the texture, so one WritePixels call with
			// _bitmapRect covers the whole frame.
			ImageSource = new WriteableBitmap(BackBufferWidth, BackBufferHeight, FrameworkExtensions.CurrentDpi.X, FrameworkExtensions.CurrentDpi.Y, FrameworkExtensions.DefaultPixelFormat, null);
			_bitmapRect = new Int32Rect(0, 0, BackBufferWidth, BackBufferHeight);
			// B8G8R8A8 is 4 bytes per pixel, so an 800x600 buffer copies 800 * 600 * 4 = 1,920,000
			// bytes.
			_bytesToCopy = BackBufferWidth * BackBufferHeight * 4;
		}

		/// <summary>
		/// Releases back buffer and WriteableBitmap specific objects.
		/// </summary>
		protected override void ReleaseBackBufferCore()
		{
			// The intermediate texture is sized from the current back buffer, so it is dropped
			// here and rebuilt lazily at the new size on the next multi-sampled resolve.
			ReleaseIntermediateBackBuffer();

			D3DObjectTracker.SafeDispose(ref _backBuffer, LogCategory, "D3D 9/10 shared back buffer");
		}

		/// <summary>
		/// Intermediate backbuffer texture. Created when the rendered texture is multi-sampled and used for resolving multi-sampled device contents to texture.
		/// </summary>
		Texture2D IntermediateBackBuffer
		{
			get
			{
				// Created only on the first multi-sampled frame; single-sample rendering never
				// allocates it.
				if (_intermediateBackBuffer == null)
				{
					// Create description based on the texture  description in render target and RenderTargetProperties
					var intermediateBackBufferTextureDescription = GetBackBufferTextureDescription(ResourceUsage.Default, CpuAccessFlags.None);
					_intermediateBackBuffer = new Texture2D(Device, intermediateBackBufferTextureDescription);
					_intermediateBackBuffer.Track(Device, LogCategory, String.Format(CultureInfo.InvariantCulture, LocalizationHelpers.NotLocalized("(D3D 10 software intermediate back buffer of {0}x{1})"), intermediateBackBufferTextureDescription.Width, intermediateBackBufferTextureDescription.Height));
				}

				return _intermediateBackBuffer;
			}
		}

		/// <summary>
		/// Releases <see cref="IntermediateBackBuffer"/> if it was created.
		/// </summary>
		void ReleaseIntermediateBackBuffer()
		{
			D3DObjectTracker.SafeDispose(ref _intermediateBackBuffer, LogCategory, "");
		}

		/// <summary>
		/// Gets <see cref="Texture2DDescription"/> base on <see cref="D3D10ImageSourceWrapper.BackBufferWidth"/>, <see cref="D3D10ImageSourceWrapper.BackBufferHeight"/> and specified <see cref="ResourceUsage"/> and <see cref="CpuAccessFlags"/>.
		/// </summary>
		/// <param name="usage">Type of resource.</param>
		/// <param name="cpuFlags">Sets the type of CPU resource access.</param>
		/// <returns><see cref="Texture2DDescription"/> with values based on <see cref="D3D10ImageSourceWrapper"/> properties and parameters.</returns>
		Texture2DDescription GetBackBufferTextureDescription(ResourceUsage usage, CpuAccessFlags cpuFlags)
		{
			// One mip level, one array slice and a single sample, so the texture can receive a
			// ResolveSubresource result and take part in CopyResource, which needs matching size
			// and format on both sides.
			return new Texture2DDescription
						{
							Width = BackBufferWidth,
							Height = BackBufferHeight,
							MipLevels = 1,
							ArraySize = 1,
							Format = Format.B8G8R8A8_UNorm,
							SampleDescription = new SampleDescription(1, 0),
							BindFlags = BindFlags.None,
							OptionFlags = ResourceOptionFlags.None,
							Usage = usage,
							CpuAccessFlags = cpuFlags
						};
		}

		/// <summary>
		/// Resolves antialiased sample to texture based on current property values.
		/// </summary>
		protected override void ResolveSubresource(Texture2D antiAliasedTexture)
		{
			// A sample count above 1 means the render target is multi-sampled and cannot be copied
			// directly into the single-sample staging texture.
			var antiAliasing = antiAliasedTexture.Description.SampleDescription.Count > 1;

			// Copy the Direct3D render target to a Direct3D back buffer
			if (antiAliasing)
			{
				// Resolve first into a default-usage texture; a staging texture cannot be a
				// resolve destination.
				Device.ResolveSubresource(antiAliasedTexture, 0, IntermediateBackBuffer, 0, Format.B8G8R8A8_UNorm);
				Device.CopyResource(IntermediateBackBuffer, _backBuffer);
			}
			else
			{
				// Antialiasing is off for this frame, so the intermediate texture is freed rather
				// than kept alive.
				ReleaseIntermediateBackBuffer();
				Device.CopyResource(antiAliasedTexture, _backBuffer);
			}
		}

		/// <summary>
		/// Creates specific <see cref="D3DDeviceManager"/> to manage software <see cref="Device1"/> device.
		/// </summary>
		/// <returns><see cref="D3DDeviceManager"/> specific to software device type.</returns>
		protected override D3DDeviceManager CreateDeviceManager()
		{
			// The software manager treats the front buffer as always available and only checks the
			// Direct3D 10 device.
			return D3DDeviceManager.CreateSoftwareInstance(Device);
		}

		/// <summary>
		/// The software device needs no extra setup beyond the base class.
		/// </summary>
		protected override bool InitializeDeviceCore()
		{
			return true;
		}

		protected override void ReleaseDeviceCore()
		{
		}
	}

	/// <summary>
	/// Manage interop between DirectX and WPF
	/// </summary>
	internal abstract class D3DDeviceManager : IIndicateDisposed, IDisposable
	{
		const string LogCategoryBase = "D3D Device Manager";
		protected readonly string LogCategory;

		const long VerifyTicks = 2500000; // 0.25 s in 100ns units
		/// <summary>
		/// Ticks at render priority; the timer is started only by VerifyDevice, so checks begin
		/// after its first call.
		/// </summary>
		readonly DispatcherTimer _verifyDeviceTimer = new DispatcherTimer(DispatcherPriority.Render) { Interval = new TimeSpan(VerifyTicks) };

		/// <summary>
		/// <see cref="IsFrontBufferAvailable"/> is <see langword="true"/> if the device is available.
		/// </summary>
		protected bool IsFrontBufferAvailable;
		protected bool IsPresentOccluded;

		/// <summary>
		/// <see cref="_deviceFailed"/> is <see langword="true"/> if the device has failed.  
		/// This is a static so that the failure isn't tried in a new instance since
		/// the D3D 11.1 Technical Preview is having issues with the software device.
		/// </summary>
		static bool _deviceFailed;
		readonly Device1 _device10;

		Dispatchable.Action _onDeviceFailed;
		bool _isDisposed;
		bool _inDrawCycle;
		bool _deferredCanRenderEnabled;
		bool _deferredDeviceFailed;
		IWeakEventListener<DispatcherTimer> _verifyDeviceTimerTickListener;

		/// <summary>
		/// Subscribes the timer tick through a weak listener; the timer itself is not started here.
		/// </summary>
		protected D3DDeviceManager(Device1 device10)
		{
			_device10 = device10;
			LogCategory = Log.GetInstanceLogCategory(this, LogCategoryBase);
			VerifyDeviceTimerTickListener.Add(_verifyDeviceTimer);
		}

		/// <summary>
		/// Creates the software instance.
		/// </summary>
		/// <param name="device10">The device10 used by the <see cref="D3DImageSourceWrapper"/>.</param>
		/// <returns><see cref="D3DDeviceManager"/></returns>
		public static D3DDeviceManager CreateSoftwareInstance(Device1 device10)
		{
			return new SoftwareImpl(device10);
		}

		/// <summary>
		/// Creates an instance of the hardware device manager.
		/// </summary>
		/// <param name="d3DImage"><see cref="D3DImage"/></param>
		/// <param name="device9Ex"><see cref="SharpDX.Direct3D9.DeviceEx"/> to use as the device.</param>
		/// <param name="device10">The <see cref="Device"/> used by the <see cref="D3DImageSourceWrapper"/>.</param>
		/// <param name="windowHandle">The window handle associated with the D3D scene.</param>
		/// <returns><see cref="D3DDeviceManager"/></returns>
		public static D3DDeviceManager CreateHardwareInstance(D3DImage d3DImage, SharpDX.Direct3D9.DeviceEx device9Ex, Device1 device10, IntPtr windowHandle)
		{
			return new HardwareImpl(d3DImage, device9Ex, device10, windowHandle);
		}

		/// <summary>
		/// <see cref="CanRender"/> is <see langword="true"/> if the device is available to render to.
		/// </summary>
		internal bool CanRender
		{
			get
			{
				// All three must hold: front buffer present, not occluded, and no device failure
				// in this process.
				return (IsFrontBufferAvailable
						&& !IsPresentOccluded
						&& !_deviceFailed);
			}
		}

		internal bool BeginDrawCycle()
		{
			// The flag is set before checking, so a failure or recovery reported during drawing is
			// deferred until EndDrawCycleAndProcessDeferredEvents.
			_inDrawCycle = true;

			return CanRender;
		}

		internal void EndDrawCycleAndProcessDeferredEvents()
		{
			_inDrawCycle = false;

			// A deferred failure wins; any deferred CanRenderEnabled stays pending and is
			// delivered at the end of a later cycle.
			if (_deferredDeviceFailed)
			{
				_deferredDeviceFailed = false;

				OnDeviceFailed();
				return;
			}

			if (_deferredCanRenderEnabled)
			{
				_deferredCanRenderEnabled = false;

				// Passing false makes OnCanRenderEnabled re-check CanRender now, so the event is
				// raised only if rendering is still possible.
				OnCanRenderEnabled(false);
			}
		}

		/// <summary>
		/// <see cref="VerifyDevice"/> is called every timer tick to check if the device is available to render to.
		/// </summary>
		internal bool VerifyDevice()
		{
			// Stopping and restarting the timer gives a full interval after each check, including
			// calls made outside the timer.
			_verifyDeviceTimer.Stop();

			var result = VerifyDevice10()
						&& VerifyDeviceCore();

			if (!result)
			{
				Log.Warning(LogCategory, "Device failed, CanRender={0}", CanRender);

				_deviceFailed = true;

				// Created once, bound to the dispatcher of the thread that first sees a failure.
				if (_onDeviceFailed == null)
				{
					_onDeviceFailed = Dispatchable.CreateAction(Dispatchable.ToDispatchTarget(this, Dispatcher.CurrentDispatcher), OnDeviceFailed, DispatcherPriority.Normal);
				}

				// Queued instead of raised inline because listeners invalidate, which cannot
				// happen while the device is in use.
				_onDeviceFailed.Dispatch();
			}

			_verifyDeviceTimer.Start();

			return result;
		}

		internal event EventHandler CanRenderEnabled;
		internal event EventHandler DeviceFailed;

		protected abstract void DisposeCore();
		protected abstract bool VerifyDeviceCore();

		#region IDisposable Members

		bool IIndicateDisposed.IsDisposed
		{
			get
			{
				return _isDisposed;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		void IDisposable.Dispose()
		{
			// Handlers are cleared first so nothing is raised to listeners during or after
			// teardown.
			_isDisposed = true;
			CanRenderEnabled = null;
			DeviceFailed = null;
			_verifyDeviceTimer.Stop();
			VerifyDeviceTimerTickListener.Remove(_verifyDeviceTimer);

			DisposeCore();
		}

		#endregion

		IWeakEventListener<DispatcherTimer> VerifyDeviceTimerTickListener
		{
			get
			{
				if (_verifyDeviceTimerTickListener == null)
				{
					// A weak listener keeps the timer from holding this manager alive.
					_verifyDeviceTimerTickListener = WeakEvent.CreateDispatcherTimerTickListener(VerifyDevice);
				}

				return _verifyDeviceTimerTickListener;
			}
		}

		bool VerifyDevice10()
		{
			// DeviceRemovedReason reports success while the Direct3D 10 device is still usable.
			SharpDX.Result result = _device10.DeviceRemovedReason;
			if (result.Failure)
			{
				Log.Warning(LogCategory, "D3D 10 Device failed: {0}", SharpDX.ResultDescriptor.Find(result));
			}
			return result.Success;
		}

		void VerifyDevice(object sender, EventArgs e)
		{
			VerifyDevice();
		}

		/// <summary>
		/// Let listeners know the device has failed.
		/// </summary>
		void OnDeviceFailed()
		{
			// Raising now could reach listeners in the middle of a draw cycle, so the event is
			// held until the cycle ends.
			if (_inDrawCycle)
			{
				_deferredDeviceFailed = true;
				return;
			}

			EventHandler handler = DeviceFailed;

			// Note: the listeners need to invalidate and we can't do that
			// while we're operating on the device in the rendering thread.
			if (!ReferenceEquals(handler, null))
			{
				Log.Info(LogCategory, "DeviceFailed raised");
				handler(this, EventArgs.Empty);
			}
		}

		protected void OnCanRenderEnabled(bool oldCanRender)
		{
			// Raised only on a change from not renderable to renderable, never when CanRender was
			// already true.
			if (oldCanRender == false && CanRender)
			{
				if (_inDrawCycle)
				{
					_deferredCanRenderEnabled = true;
					return;
				}

				EventHandler handler = CanRenderEnabled;
				if (!ReferenceEquals(handler, null))
				{
					Log.Info(LogCategory, "CanRenderEnabled raised");
					handler(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Not requiring any D9Ex... used by the 10.1 Software reference driver and the WARP adapter.
		/// </summary>
		sealed class SoftwareImpl : D3DDeviceManager
		{
			internal SoftwareImpl(Device1 device10)
				: base(device10)
			{
				// Software rendering has no D3DImage front buffer that can be lost.
				IsFrontBufferAvailable = true;
			}

			protected override void DisposeCore()
			{
				// Nothing to do in software scenario.
			}

			protected override bool VerifyDeviceCore()
			{
				return true;
			}
		}

		sealed class HardwareImpl : D3DDeviceManager
		{
			private readonly D3DImage _d3DImage;
			private readonly SharpDX.Direct3D9.DeviceEx _device9Ex;
			private readonly IntPtr _windowHandle;

			internal HardwareImpl(D3DImage d3DImage, SharpDX.Direct3D9.DeviceEx device9Ex, Device1 device10, IntPtr windowHandle)
				: base(device10)
			{
				_d3DImage = d3DImage;
				_device9Ex = device9Ex;
				_windowHandle = windowHandle;

				// Starts from the current D3DImage state; later changes arrive through the event
				// below.
				IsFrontBufferAvailable = _d3DImage.IsFrontBufferAvailable;
				Log.Info(LogCategory, "D3DImage.IsFrontBufferAvailable={0}, CanRender={1}", IsFrontBufferAvailable, CanRender);

				_d3DImage.IsFrontBufferAvailableChanged += OnD3DImageIsFrontBufferAvailableChanged;
			}

			protected override void DisposeCore()
			{
				// Unsubscribes so the D3DImage no longer references this manager.
				_d3DImage.IsFrontBufferAvailableChanged -= OnD3DImageIsFrontBufferAvailableChanged;
			}

			protected override bool VerifyDeviceCore()
			{
				var state = _device9Ex.CheckDeviceState(_windowHandle);
				switch (state)
				{
					// Keep these in sync!
					case SharpDX.Direct3D9.DeviceState.Ok:
					case SharpDX.Direct3D9.DeviceState.PresentOccluded:
						// Captured before IsPresentOccluded changes, so OnCanRenderEnabled can see
						// the change from occluded to visible.
						bool oldCanRender = CanRender;

						// Keep presentation time low while occluded.
						IsPresentOccluded = (state == SharpDX.Direct3D9.DeviceState.PresentOccluded);

						Log.Verbose(LogCategory, "DeviceState={0}, CanRender={1}", state, CanRender);
						OnCanRenderEnabled(oldCanRender);
						return true;

					// Any other device state counts as a failure and sets the process-wide failure
					// flag in VerifyDevice.
					default:
						Log.Warning(LogCategory, "D3D 9Ex Device failed: {0}", state);
						return false;
				}
			}

			void OnD3DImageIsFrontBufferAvailableChanged(object sender, DependencyPropertyChangedEventArgs e)
			{
				// Captured before the update so a change to renderable is detected below.
				bool oldCanRender = CanRender;

				IsFrontBufferAvailable = (bool)e.NewValue;
				Log.Info(LogCategory, "D3DImage.IsFrontBufferAvailable={0}, CanRender={1}", IsFrontBufferAvailable, CanRender);

				// Runs the full check at once instead of waiting for the next tick.
				VerifyDevice();

				OnCanRenderEnabled(oldCanRender);
			}
		}
	}
}
