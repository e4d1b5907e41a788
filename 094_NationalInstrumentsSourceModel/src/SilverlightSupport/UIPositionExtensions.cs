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
	
		/// <summary>
		/// Gets the position moved by <paramref name="offset"/> in the coordinates of its own reference.
		/// </summary>
		public static UIPosition AddOffset(this UIPosition position, Point offset)
		{
			return AddOffset(position, position.Reference, offset);
		}

		/// <summary>
		/// Gets the position, taken relative to <paramref name="reference"/>, moved by <paramref name="offset"/> in
		/// the coordinates of that reference.
		/// </summary>
		public static UIPosition AddOffset(this UIPosition position, PlatformVisual reference, Point offset)
		{
			Point point = position.GetPosition(reference);
			return new UIPosition(reference, new Point(point.X + offset.X, point.Y + offset.Y));
		}

		/// <summary>
		/// Gets the mouse position of the event relative to an element; false (and the origin) when it can't be had.
		/// </summary>
		public static bool TryGetPosition(this MouseEventArgs e, IInputElement relativeTo, out Point position)
		{
			try
			{
				position = e.GetPosition(relativeTo);
				return true;
			}
			catch (System.InvalidOperationException)
			{
				position = new Point();
				return false;
			}
		}
	}
}
