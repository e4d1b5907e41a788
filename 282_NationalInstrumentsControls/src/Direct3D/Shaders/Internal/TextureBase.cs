/*
 * Creates a Direct3D 2D texture with one mip level and one array slice, using the requested size,
 * sample count, usage and bind flags. It is optionally filled from a data stream and is registered
 * with the object tracker under a description that includes its size. Subclasses add views and
 * release them in DisposeCore. Dispose calls DisposeCore before it releases the texture and then
 * the kept data stream.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using SharpDX.Direct3D11;
using NationalInstruments.Controls.Direct3D.Internal;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;
using SharpDX.DXGI;
using Device = SharpDX.Direct3D11.Device;

namespace NationalInstruments.Controls.Direct3D.Shaders.Internal
{
	[SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "Using stricter pattern for internal types.")]
	internal abstract class TextureBase : IDisposable
	{
		protected readonly string LogCategory;

		internal readonly int TextureWidth;
		internal readonly int TextureHeight;
		protected string Description { get; }

		private SharpDX.DataStream _dataStream;
		private Texture2D _texture;

		internal Texture2D Texture => _texture;

		protected TextureBase(string description, Device device, int width, int height, int sampleCount, ResourceUsage usage, BindFlags bindFlags, CpuAccessFlags cpuAccessFlags, SharpDX.DataStream dataStream = null, Format format = Format.B8G8R8A8_UNorm)
		{
			LogCategory = Log.GetInstanceLogCategory(this);

			TextureWidth = width;
			TextureHeight = height;
			var texture2DDescription = new Texture2DDescription
			{
				Width = width,
				Height = height,
				MipLevels = 1,
				ArraySize = 1,
				Format = format,
				SampleDescription = new SharpDX.DXGI.SampleDescription(sampleCount, 0),
				Usage = usage,
				BindFlags = bindFlags,
				CpuAccessFlags = cpuAccessFlags
			};
			_dataStream = dataStream;
			// The initial data assumes four bytes per pixel whatever format is passed, so a width
			// of 100 gives a row pitch of 400 bytes.
			var dataRectangles = dataStream == null
				? null
				: new[]
				{
					new SharpDX.DataRectangle(dataStream.DataPointer, width * 4),
				};
			// For example, "grid" at 64 by 32 becomes "(grid at 64×32)", and ToString strips the
			// parentheses.
			Description = string.Format(
				CultureInfo.InvariantCulture,
				"({0} at {1}×{2})".NotLocalized(),
				description,
				width,
				height);
			_texture = new Texture2D(device, texture2DDescription, dataRectangles);
			_texture.Track(device, LogCategory, Description);
		}

		public override string ToString()
		{
			return GetType().GetDisplayName() + " " + Description.TrimStart('(').TrimEnd(')');
		}

		protected abstract void DisposeCore();

		#region static methods
		/// <summary>
		/// Wraps the pixel array in a stream for the constructor's dataStream argument. The stream
		/// is flagged as neither readable nor writable.
		/// </summary>
		public static SharpDX.DataStream GetDataStream(int[] texturePixels)
		{
			return SharpDX.DataStream.Create(texturePixels, canRead: false, canWrite: false);
		}
		#endregion

		#region IDisposable Members

		/// <summary>
		/// This is an explicit implementation, so it runs only through an IDisposable reference.
		/// The views are released first because they reference the texture.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", Justification = "Disposed by SafeDispose")]
		void IDisposable.Dispose()
		{
			DisposeCore();
			SharpDXObjectTracker.SafeDispose(ref _texture, LogCategory, Description);
			_dataStream.SafeDispose();
		}
		#endregion
	}
}
