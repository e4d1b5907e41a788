namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.View
{
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media;
	using NationalInstruments.Comparison.Shell;
	using NationalInstruments.Core;

	/// <summary>
	/// The adorned element modifier class that sets element's background and border color to true white.
	/// </summary>
	public class BorderToWhiteModifier : IAdornedElementModifier
	{
		/// <summary>
		/// The originals are captured only once. Repeated modify calls therefore never
		/// overwrite them with the white brush that was already applied.
		/// </summary>
		private Brush _borderOriginalBackground;
		private Brush _borderOriginalColor;
		private bool _originalsCaptured;

		/// <inheritdoc />
		public void ModifyAdornedElement(UIElement adornedElement)
		{
			if (adornedElement is Border border)
			{
				if (!_originalsCaptured)
				{
					_borderOriginalBackground = border.Background?.Clone();
				}

				border.Background = PlatformBrushes.NITrueWhiteBrush;

				if (!_originalsCaptured)
				{
					_borderOriginalColor = border.BorderBrush?.Clone();
					_originalsCaptured = true;
				}

				border.BorderBrush = PlatformBrushes.NITrueWhiteBrush;
			}
		}

		/// <inheritdoc />
		public void RestoreAdornedElement(UIElement adornedElement)
		{
			if (adornedElement is Border border)
			{
				if (_originalsCaptured)
				{
					// A clone is assigned so the stored original stays untouched and can be
					// restored again after later modifications. A brush that was null originally
					// is restored as null.
					border.Background = _borderOriginalBackground?.Clone();
					border.BorderBrush = _borderOriginalColor?.Clone();
				}
			}
		}
	}
}
