using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Resources;
using System.Globalization;


namespace NationalInstruments.Design
{
  /// <summary>
  /// Utility methods for PaletteItemImage.
  /// </summary>
  internal static class PaletteItemImageExtensions
  {
    #region Methods

    /// <summary>
    /// Renders the palette item overlay.
    /// </summary>
    /// <param name="paletteItem">The palette item.</param>
    /// <param name="drawingContext">The drawing context.</param>
    /// <param name="viewModel">The view model.</param>
    internal static void RenderPaletteItemOverlay(this PaletteItemImage paletteItem,
      DrawingContext drawingContext,
      IPaletteItemViewModel viewModel)
    {
      // The overlay is drawn only when requested and the count is positive; a zero count draws
      // nothing.
      if (viewModel != null && viewModel.ShowOverlay && viewModel.NumberOfItemsToDisplay > 0)
      {
        if (_imageData == null)
        {
          // Loaded once and shared by every palette item image through this static field.
          _imageData = new NineGridData()
          {
            VectorSource = NineGridParsing.LoadVectorImage(typeof(PaletteItemButton), "Resources/PaletteButtonOverlayImage_40x40.xml"),
            HorizontalAlignment = HorizontalAlignment.Stretch,
            VerticalAlignment = VerticalAlignment.Stretch,
            Stretch = Stretch.Uniform
          };
        }

        RenderData.Render(paletteItem, drawingContext, _imageData, paletteItem.RenderSize);
    
        // Height and width go into crossed variables, but the check below needs both to be at
        // least 40, so the swap has no effect.
        var width  = (int)Math.Round(paletteItem.ActualHeight);
        var height = (int)Math.Round(paletteItem.ActualWidth);

        // Current drawing text labels wont repaint if the size of the root VC is too small. Wait until its big enough.
        if (width >= 40 && height >= 40)
        {
          var numberOfItems = GetNumberOfItems(viewModel);
          var typeFace = new Typeface(new FontFamily(LocalizedResources.DiagramFontFamily), FontStyles.Normal, FontWeights.Bold, FontStretches.Normal);          
          var formattedText = new FormattedText(
            numberOfItems,
            CultureInfo.CurrentUICulture,
            FlowDirection.LeftToRight,
            typeFace,
            10,
            PlatformBrushes.NITrueWhiteBrush,
            null,
            TextOptions.GetTextFormattingMode(paletteItem))
          {
            TextAlignment = TextAlignment.Right
          };

          // Counts of one or two digits sit 2 pixels lower; the longer ellipsis text sits at the
          // top.
          var yOffsetAdjustment = numberOfItems.Length > 2 ? 0 : 2;
          // Centres the text on a point 9 pixels in from the right edge, e.g. 12 pixels wide text
          // lands at RenderSize.Width - 3.
          var xOffsetAdjustment = 9 - (formattedText.Width / 2); // This matches the overlay image used.
          var textLocation = new Point(paletteItem.RenderSize.Width - xOffsetAdjustment, yOffsetAdjustment);

          drawingContext.DrawText(formattedText, textLocation);
        }
      }
    }

    private static string GetNumberOfItems(IPaletteItemViewModel viewModel)
    {
      var numberOfItems = viewModel.NumberOfItemsToDisplay;
      // From 100 up, three digits do not fit the badge, so an ellipsis replaces the number.
      if (numberOfItems >= 100)
      {
        // Images use a fixed image size that can only fit approximately 2.5 ems for the numbers.
        // Replace any local counts with I18N friendly ellipsis.
        return LocalizationHelpers.NotLocalized("...");
      }
  
      // Formatted with CurrentCulture while the text is shaped with CurrentUICulture.
      return numberOfItems.ToString(CultureInfo.CurrentCulture);         
    }

    #endregion

    #region Data

    private static NineGridData _imageData;

    #endregion
  }
}
