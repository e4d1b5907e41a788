/*
 * Displays an image on a running front panel by proxying a WPF Image. Initialize fixes the
 * resizing mode from the image's Stretch setting. SetImage validates the path on the calling
 * thread, then loads the file and assigns Source inside InvokeMethod. Validation failures and load
 * failures are both reported as NIErrorException codes.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;
using NationalInstruments.Composition;
using Image = System.Windows.Controls.Image;
using Size = System.Windows.Size;

namespace NationalInstruments.Controls.Runtime
{
	/// <summary>
	/// Displays image on front panel runtime.
	/// </summary>
	[HasLocalizableResources(nameof(ImageProxy))]
	public class ImageProxy : DecorationProxy
	{
		/// <summary>
		/// Set once in Initialize and returned unchanged by ResizingMode after that.
		/// </summary>
		private ResizingMode _resizingMode;
		/// <summary>
		/// Sentinel path text; it is compared case-insensitively, so "&lt;not a path&gt;" is
		/// rejected with 1430 as well.
		/// </summary>
		private const string NotAPathValue = "<Not A Path>";

		/// <summary>
		/// Initializes the control proxy.
		/// </summary>
		/// <param name="host">The composition host.</param>
		/// <param name="control">Control to proxy.</param>
		/// <param name="owner">Owner of this proxy.</param>
		protected override void Initialize(ICompositionHost host, DependencyObject control, FrontPanelRuntimeOwner owner)
		{
			base.Initialize(host, control, owner);
			// Only Stretch.Fill maps to ResizingMode.Stretch; for example, Stretch.Uniform or
			// Stretch.None gives AspectRatio.
			_resizingMode = ((Image)ProxiedObject).Stretch != Stretch.Fill ? ResizingMode.AspectRatio : ResizingMode.Stretch;
		}

		/// <inheritdoc/>
		protected override ResizingMode ResizingMode => _resizingMode;

		/// <summary>
		/// Sets the image.
		/// </summary>
		public void SetImage(string imagePath)
		{
			// A bad path therefore throws before any work reaches the Image control.
			ValidateImagePath(imagePath);
			InvokeMethod(() =>
			{
				try
				{
					// Source is assigned only after the image is created, so a failed load leaves
					// the previous image displayed.
					ImageSource imageSource = (ImageSource)(SMEmbeddedImageSourceFactory.CreateFromFilePath(imagePath).CreateImage());
					((Image)ProxiedObject).Source = imageSource;
				}
				catch (Exception ex) when (ExceptionHelper.IsStorageException(ex.InnerException))
				{
					// A missing file or directory maps to error 7, and any other storage failure
					// maps to 6.
					if (ex.InnerException is FileNotFoundException || ex.InnerException is DirectoryNotFoundException)
					{
						throw new NIErrorException(7, ex);
					}

					throw new NIErrorException(6, ex);
				}
				catch (Exception ex) when (ex is OutOfMemoryException || ex.InnerException is OutOfMemoryException)
				{
					// Out-of-memory maps to 61, whether it is thrown directly or wrapped; any
					// other exception is not caught here.
					throw new NIErrorException(61, ex);
				}
			});
		}

		/// <summary>
		/// Validates the image path.
		/// </summary>
		/// <param name="imagePath">Image path to validate.</param>
		private static void ValidateImagePath(string imagePath)
		{
			// The checks run in a fixed order: the sentinel (1430), then invalid characters (1),
			// then empty or relative paths (1430), then the extension (6).
			if (imagePath.Equals(NotAPathValue, StringComparison.OrdinalIgnoreCase))
			{
				throw new NIErrorException(1430);
			}

			// The ?. operator means a path with no file-name part skips the second test.
			if (imagePath.IndexOfAny(LongPath.GetInvalidPathChars()) > -1
				|| LongPath.GetFileName(imagePath)?.IndexOfAny(LongPath.GetInvalidFileNameChars()) > -1)
			{
				throw new NIErrorException(1);
			}

			// For example, "images\a.png" is not rooted and fails here with 1430.
			if (string.IsNullOrWhiteSpace(imagePath) || !LongPath.IsPathRooted(imagePath))
			{
				throw new NIErrorException(1430);
			}

			// Uppercasing lets ".png" and ".Png" match; the match is exact, so ".gif" fails with
			// 6.
			string fileExtension = LongPath.GetExtension(imagePath).ToUpperInvariant();
			if (!Array.Exists(
				new[] {
						".BMP",
						".JPEG",
						".JPG",
						".PNG",
						".SVG" },
				(supportedExtension) => { return supportedExtension == fileExtension; }))
			{
				throw new NIErrorException(6);
			}
		}
	}
}
