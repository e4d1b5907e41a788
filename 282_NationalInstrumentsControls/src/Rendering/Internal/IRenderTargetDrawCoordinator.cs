using System;
using System.Linq;
using System.Windows;

using NationalInstruments.Controls.Direct3D.Internal;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Rendering.Internal
{
	/// <summary>
	/// An interface that defines the contract for coordinating D3D for displaying a render target.
	/// </summary>
	internal interface IRenderTargetDrawCoordinator : IDisposable
	{
		/// <summary>
		/// Gets the screen real estate for this render target.
		/// </summary>
		Int32Size Screen { get; }

		/// <summary>
		/// Called when the image has been copied into a WriteableBitmap.
		/// </summary>
		event EventHandler RenderDisplayed;

		/// <summary>
		/// Called to set the render target screen size.
		/// </summary>
		/// <param name="screen">The screen size in dips.</param>
		void SetSize(Size screen);

		/// <summary>
		/// Begins the process of retrieving render infos.
		/// </summary>
		/// <param name="isAntiAliased">A boolean indicating if anti-aliasing should be enabled.</param>
		/// <returns>Whether the retrieval was successful or not.</returns>
		bool BeginGetRenderInfos(bool isAntiAliased);

		/// <summary>
		/// Ends the process of retrieving render infos.
		/// </summary>
		/// <remarks>
		/// Upon completion, any data that were saved by BeginGetRenderInfos will be cleared.
		/// </remarks>
		/// <param name="phosphorUpdate">The phosphor to apply for this rendering pass.</param>
		/// <param name="canceled">A boolean indicating whether the operation was canceled by the caller.</param>
		/// <param name="useAsync">A boolean indicating whether to hint that Async is preferred internally.</param>
		/// <param name="processAll">A boolean indicating whether Async operations should complete immediately.</param>
		/// <param name="antiAliasingVertexCountExceeded">A boolean indicating whether the operation causd too many vertices in anti-aliaing mode.</param>
		void EndGetRenderInfos(PhosphorUpdate phosphorUpdate, bool canceled, bool useAsync, bool processAll,
			out bool antiAliasingVertexCountExceeded);

		/// <summary>
		/// Gets the next RenderInfo.
		/// </summary>
		/// <remarks>
		/// If we are in hardware mode, this is the method plot calls to cause the GPU to draw.
		/// </remarks>
		/// <returns>
		/// A PlotRenderInfo. RenderTarget implementations should take everything from
		/// this RenderInfo and do whatever it takes to get the render to occur. In case the
		/// underlying GPU needs the instructions recorded, this must be done inside of
		/// this method.
		/// </returns>
		PlotRenderInfo GetNextRenderInfo();

		/// <summary>	Renders a time based phosphor frame. </summary>
		/// <param name="phosphorUpdate">	The phosphor update type.</param>
		void RenderTimeBasedPhosphorFrame(PhosphorUpdate phosphorUpdate);

		/// <summary>
		/// Used by the RenderTarget to provide us an array to write color data into. The array
		/// will be sized to be at least Screen.Width * Screen.Height. The caller is expected to
		/// return it filled, and then the coordinator will perform the copy.
		/// </summary>
		/// <param name="hitTestBuffer">
		/// The buffer provided by the RenderTarget. This is also the buffer that we
		/// will read HitTest color data from.
		/// </param>
		/// <returns>	A ScreenAndBackingSize containing size information about the given array. </returns>
		ScreenAndBackingSize ReadPixelValues(ResizableArray<int> hitTestBuffer);
	}
}
