using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
   /// <summary>
   /// Helper methods for the LiteralViewModel.
   /// </summary>
   public static class LiteralViewModelHelpers
   {
      /// <summary>
      /// Determines whether or not the array type bar should be shown.
      /// </summary>
      /// <param name="literalModel">Literal model to determine if the array type bar should be shown.</param>
      /// <returns>Determination of whether the array type bar should be shown.</returns>
      public static bool ShouldShowArrayTypeBar(ILiteralModel literalModel)
      {
         //Only numeric and string types should support array literal layout
         if (!(literalModel.DataType.IsString() || literalModel.DataType.IsNumeric()))
         {
            // Only string and numeric types get the array type bar; every other type returns false
            // here.
            return false;
         }

         //Do not show array type bar for combo boxes and rings,
         //since they have their own visual for showing the type.
         return !(literalModel.LiteralModel.ModelBehavior is IComboBoxBehavior ||
                  literalModel.LiteralModel.ModelBehavior is IRingBehavior ||
                  literalModel.LiteralModel.ModelBehavior is IEnumBehavior);
      }

      /// <summary>
      /// Determines whether or not the array type bar should be shown.
      /// </summary>
      /// <param name="literalViewModel">Literal view model to determine if the array type bar should be shown.</param>
      /// <returns>Determination of whether the array type bar should be shown.</returns>
      public static bool ShouldShowArrayTypeBar(ILiteralViewModel literalViewModel)
      {
         return ShouldShowArrayTypeBar(literalViewModel.Literal);
      }

      /// <summary>
      /// Gets the view model image data representing the foreground mask.
      /// </summary>
      public static NineGridData GetForegroundMaskWithSideColor(this LiteralViewModel viewModel)
      {
         // A null view model returns null instead of throwing, unlike the other helpers here.
         if (viewModel == null)
            return null;

         string imagePath = "Resources/Diagram/Constants/LiteralForegroundMaskWithSideColor";
         SMThickness slicing = LiteralLayoutData.LiteralMaskSlicing;

         // Inside a LiteralParentViewModel (array or cluster) the no-nub image is used, and its
         // slicing must change with it so the nine-grid edges line up.
         if (viewModel.ParentViewModel is LiteralParentViewModel)
         {
            //No nub on the side of literals inside an array/cluster
            imagePath = "Resources/Diagram/Constants/LiteralForegroundMaskWithSideColor_NoNub";
            slicing = LiteralLayoutData.LiteralMaskNoNubSlicing;
         }

         var imageData = new ViewModelImageData(viewModel)
                    {
                       ImageUri = new ResourceUri(typeof(MocCommon.MocCommonResource), imagePath),
                       MaskBrush = viewModel.Host.GetSharedExportedValue<StockDiagramUIResources>().TypeToBrush(viewModel, viewModel.DataType)
                    };
         imageData.HorizontalAlignment = HorizontalAlignment.Stretch;
         imageData.VerticalAlignment = VerticalAlignment.Stretch;
         imageData.Slicing = slicing;
         return imageData;
      }

      /// <summary>
      /// Gets the view model image data representing the foreground mask.
      /// </summary>
      public static NineGridData GetLiteralForegroundMask(this ViewElementViewModel viewModel, ValriTor dataType)
      {
         var imageData  = new ViewModelImageData(viewModel)
            {
               ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Constants/LiteralForegroundMask"),
               MaskBrush = viewModel.Host.GetSharedExportedValue<StockDiagramUIResources>().TypeToBrush(viewModel, dataType)
            };
         // The mask is anchored to the right and not stretched vertically, unlike the other image
         // helpers.
         imageData.HorizontalAlignment = HorizontalAlignment.Right;
         imageData.Slicing = LiteralLayoutData.LiteralMaskSlicing;
         return imageData;
      }

      /// <summary>
      /// Gets a NineGridData object that uses the Literal background.
      /// </summary>
      /// <returns>NineGridData with data initialized.</returns>
      public static NineGridData GetLiteralBackground(this LiteralViewModel viewModel)
      {
         string imagePath = "Resources/Diagram/Constants/LiteralBackground";

         SMThickness slicing = LiteralLayoutData.BackgroundSlicing;
         // The image path and the slicing are swapped together; a path without its matching
         // slicing would stretch the image edges wrongly.
         if (viewModel.ParentViewModel is LiteralParentViewModel)
         {
            //No nub on the side of literals inside an array/cluster
            imagePath = "Resources/Diagram/Constants/LiteralBackground_NoNub";
            slicing = LiteralLayoutData.BackgroundNoNubSlicing;
         }
         return viewModel.GetImageData(imagePath, slicing);
      }
      
      /// <summary>
      /// Gets a NineGridData object that uses the image data at the specific resource path.
      /// </summary>
      /// <param name="viewModel">The view model.</param>
      /// <param name="resourcePath">The path of the resource.</param>
      /// <param name="slicing">The slicing information of the image data.</param>
      /// <returns>NineGridData with data initialized.</returns>
      public static NineGridData GetImageData(this LiteralViewModel viewModel, string resourcePath, SMThickness slicing)
      {
         var imageData = new ViewModelImageData(viewModel)
                            {
                               ImageUri = new ResourceUri(typeof(MocCommon.MocCommonResource), resourcePath)
                            };
         // Images stretch on both axes, and the slicing keeps their edges from being distorted.
         imageData.HorizontalAlignment = HorizontalAlignment.Stretch;
         imageData.VerticalAlignment = VerticalAlignment.Stretch;
         imageData.Slicing = slicing;
         return imageData;
      }
   }
}
