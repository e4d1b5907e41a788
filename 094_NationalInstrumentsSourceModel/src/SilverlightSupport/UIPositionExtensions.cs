using System.Windows;
using System.Windows.Input;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.SilverlightSupport
{
	/// <summary>
	/// Provides extension methods for UIPosition.
	/// </summary>
	public static class UIPositionExtensions
	{
		/// <summary>
		/// Gets the current position using <see cref="UIHelpers.RootVisual"/> as the reference.
		/// </summary>
		/// <returns>A new <see cref="UIPosition"/> object.</returns>
		public static UIPosition CurrentPosition()
		{
			// The position is taken relative to the application's root visual, so it is in
			// whole-window coordinates.
			var reference = NationalInstruments.Core.UIHelpers.RootVisual;
			return new UIPosition(reference, Mouse.GetPosition(reference));
		}

		/// <summary>
		/// Gets the current position using <paramref name="reference"/> as the reference frame.
		/// </summary>
		/// <param name="reference">The reference element.</param>
		/// <returns>A new <see cref="UIPosition"/> object.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "TODO")]
		public static UIPosition CurrentPosition(FrameworkElement reference)
		{
			// Mouse.GetPosition returns coordinates in the frame of reference, so the result moves
			// when that element is transformed.
			return new UIPosition(reference, Mouse.GetPosition(reference));
		}
	}
}
