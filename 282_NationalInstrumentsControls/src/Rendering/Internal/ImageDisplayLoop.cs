/*
 * Shows frames rendered elsewhere in a WPF Image: a render-priority DispatcherTimer, at most 60
 * ticks per second, asks the coordinator for the latest pixels, writes them into a WriteableBitmap
 * that is reallocated only when the backing size changes, and raises Rendered. Between frames a
 * MatrixTransform stretches the last image to the current screen size and shifts it by the pan
 * accumulated from the ancestor LayeredGraph. The graph is looked up once the image becomes
 * visible.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using NationalInstruments.Controls.Direct3D.Internal;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Rendering.Internal
{
	/// <summary>
	/// An image being periodically updated from another thread, for a UIElement that receives hit testing.
	/// </summary>
	internal sealed class ImageDisplayLoop : IDisposable
	{
		private EventHandler _rendered;
		private const int MaximumFramesPerSecond = 60;
		private readonly IImageDisplayLoopCoordinator _source;
		private readonly MatrixTransform _transform;
		private readonly Image _image;
		private readonly DPI _dpi;

		private IWeakEventListener<DispatcherTimer> _tickListener;
		private DispatcherTimer _timer;
		private WriteableBitmap _target;
		private Int32Size _imageScreen;
		private Int32Size _screen;
		private Vector _cumulativeRelativePan;
		private LayeredGraph _graph;

		/// <summary>
		/// Polar graphs scale from the top centre. When the image is not yet visible, the ancestor
		/// lookup waits for the first visibility change.
		/// </summary>
		public ImageDisplayLoop(IImageDisplayLoopCoordinator source, Image image, RenderTargetConfiguration configuration)
		{
			_source = source;
			_image = image;
			_dpi = configuration.DPI;
			_image.RenderTransform = _transform = new MatrixTransform();  // This transform will be changed when the graph zooms or pans.
			if (configuration.IsPolar)
			{
				image.RenderTransformOrigin = new Point(0.5, 0);
			}

			if (_image.IsVisible)
			{
				FindGraph();
			}
			else
			{
				_image.IsVisibleChanged += OnImageIsVisibleChanged;
			}
		}

		/// <summary>
		/// The timer is created on the first call only and runs until Dispose, with ticks routed
		/// through a weak event listener.
		/// </summary>
		public void StartOnce()
		{
			if (_timer == null)
			{
				_timer = new DispatcherTimer(DispatcherPriority.Render)
				{
					Interval = TimeSpan.FromSeconds(1.0 / MaximumFramesPerSecond)
				};
				_tickListener = WeakEvent.CreateDispatcherTimerTickListener((_, __) => DisplayImage());
				_tickListener.Add(_timer);
				_timer.Start();
			}
		}

		/// <summary>
		/// Before the first frame the image screen is empty, and dividing by its zero width and
		/// height would give infinite scales.
		/// </summary>
		public void UpdateScreenSize(Int32Size screen)
		{
			_screen = screen;
			// Don't update the matrix until a valid image is rendered.
			if (!_imageScreen.IsEmpty)
			{
				UpdateTransform();
			}
		}

		public void Dispose()
		{
			_timer?.Stop();
			_tickListener?.Remove(_timer);
			_image.IsVisibleChanged -= OnImageIsVisibleChanged;
			if (_graph != null)
			{
				_graph.Panned -= OnGraphPanned;
			}
		}

		/// <inheritdoc/>
		public event EventHandler Rendered
		{
			add { _rendered += value; }
			remove { _rendered -= value; }
		}

		/// <summary>
		/// Does nothing when no new frame is ready. A shown frame resets the pan accumulated
		/// against the previous frame and rebuilds the transform from the frame's own screen size.
		/// </summary>
		internal void DisplayImage()
		{
			using (ScopedAccess<SizedPixelArray> scope = _source.TryGetPixels())
			{
				if (scope?.Value != null)
				{
					SizedPixelArray pixels = scope.Value;
					UpdateImageSource(pixels.Sizes.Backing);
					_target.WritePixels(pixels.BackingRect, pixels.Pixels, pixels.StrideByteCount, 0);
					_cumulativeRelativePan = new Vector();
					_imageScreen = pixels.Sizes.Screen;
					UpdateTransform();
					_rendered?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		private void UpdateImageSource(Int32Size backing)
		{
			if (_target?.PixelWidth != backing.Width || _target?.PixelHeight != backing.Height)
			{
				_target = _dpi.CreateWriteableBitmapForPixelSize(backing);
				_image.Source = _target;
			}
		}

		private void UpdateTransform()
		{
			_transform.Matrix = GetTransformMatrix(_imageScreen, _screen, _cumulativeRelativePan);
		}

		/// <summary>
		/// Pan is a fraction of the image size, negated on X only. Example: image 400×300, screen
		/// 800×300 and pan (0.1, 0) give scales 2 and 1 with OffsetX -40 and OffsetY 0.
		/// </summary>
		internal static Matrix GetTransformMatrix(Int32Size imageScreen, Int32Size screen, Vector cumulativeRelativePan)
		{
			// These must use the imageScreen as the denominator because the current transform is on an outdated frame.
			// The next frame won't be available for processing until this one has been rendered.
			double scaleX = (double) screen.Width / imageScreen.Width;
			double scaleY = (double) screen.Height / imageScreen.Height;
			double x = -cumulativeRelativePan.X * imageScreen.Width;
			double y = cumulativeRelativePan.Y * imageScreen.Height;
			return new Matrix { M11 = scaleX, M22 = scaleY, OffsetX = x, OffsetY = y };
		}

		private void OnImageIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs args)
		{
			// The handler removes itself so the graph lookup runs only once.
			_image.IsVisibleChanged -= OnImageIsVisibleChanged;
			FindGraph();
		}

		private void FindGraph()
		{
			_graph = _image.GetAncestorInclusive<LayeredGraph>();
			if (_graph != null)
			{
				_graph.Panned += OnGraphPanned;
			}
		}

		// Only called when just panning.
		private void OnGraphPanned(object sender, ValueChangedEventArgs<Vector> valueChangedEventArgs)
		{
			// Pans add up until the next displayed frame resets them to zero.
			_cumulativeRelativePan += valueChangedEventArgs.NewValue;
			UpdateTransform();
		}
	}
}
