using System.Linq;
using System.Windows;
using System.ComponentModel.Composition;
using System;
using NationalInstruments.Core;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Automation;
using System.Windows.Interop;
using static NationalInstruments.Core.NativeMethods;

#pragma warning disable NationalInstrumentsAnalyzer // Change ".Wait(TimeSpan)" to "await... .ConfigureAwait(false)"
#pragma warning disable NationalInstrumentsAnalyzer // Change ".Wait(TimeSpan)" to "await... .ConfigureAwait(false)"
namespace NationalInstruments.Controls
{
	/// <summary>
	/// Defines visual rendering methods that may be implemented by the platform to render visuals to
	/// larger offscreen targets.
	/// </summary>
	public interface IVisualRenderer
	{
		/// <summary>
		/// Ensures that the specified visual element is part of the visual tree and is hosted within
		/// a large offscreen surface. This surface is sized to be larger than the desktop.
		/// </summary>
		/// <param name="visual">The visual element to host.</param>
		/// <returns>An object that removes the visual from the offscreen surface when disposed.</returns>
		IDisposable EnsureVisual(UIElement visual);

		/// <summary>
		/// Produces a composite image with all of the passed visuals. The visuals are rendered in order with
		/// any overlapping opacities adding together.
		/// </summary>
		/// <param name="visuals">The visuals to be rendered into the image.</param>
		/// <param name="background">An optional background brush to fill the unrendered portion of the image.</param>
		/// <returns>A rendered bitmap composed of all of the visuals in order of their list.</returns>
		BitmapSource RenderVisualsToBitmap(IEnumerable<UIElement> visuals, Brush background);
	}
}
