using System;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// <see cref="BatchRule"/> to handle the Image's "Maintain Aspect Ratio" option.
    /// </summary>
    public class ImageModelBatchRule : BatchRule
    {
        /// <summary>
        /// Changes of one unit or less are ignored, so rounding from Math.Ceiling does not cause
        /// repeated resizes.
        /// </summary>
        private const float SizeChangeTolerance = 1f;

        /// <inheritdoc />
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            // Only handle transactions where no root element is set or the root element is a panel
            if (RootEditElementTagHelpers.IsRootElementUnsetOrMatches<IRootPanel>(context))
            {
                // Runs only for panel-rooted or unrooted transactions.
                return ModelBatchRuleExecuteLevels.Model;
            }
            return ModelBatchRuleExecuteLevels.None; 
        }

        /// <inheritdoc/>
        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            // Images owned by a panel control are left out; size comes first, then minimum size.
            if (item.TargetElement is ImageModel imageModel && !(imageModel.Owner is PanelControlModel))
            {
                UpdateSizeWhenMaintainAspectRatio(item);
                UpdateMinSizeWhenMaintainAspectRatio(item);
            }
        }

        /// <summary>
        /// When the Maintain Aspect Ratio option is selected for the Image model's Stretch property, update the Image's 
        /// size to ensure that it preserves the image's original aspect ratio 
        /// </summary>
        /// <param name="item">The transaction item</param>
        private static void UpdateSizeWhenMaintainAspectRatio(TransactionItem item)
        {
            if (IsMaintainAspectRatioTransaction(item))
            {
                var imageModel = (ImageModel)item.TargetElement;
                
                float originalAspectRatio = GetImageOriginalAspectRatio(imageModel);
                // Aspect ratio is width over height: width 200 with ratio 2 gives height 100;
                // width 201 with ratio 2 gives ceiling(100.5) = 101.
                float heightUsingWidthAndAspectRatio = (float)Math.Ceiling(imageModel.Width / originalAspectRatio);
                float widthUsingHeightAndAspectRatio = (float)Math.Ceiling(imageModel.Height * originalAspectRatio);
                
                // The geometry snaps while resizing. This updates the image's "orphan" dimension so that mouse dragging results in an image
                // that that preserves the image's original aspect ratio.
                if (heightUsingWidthAndAspectRatio > imageModel.Height + SizeChangeTolerance)
                {
                    imageModel.Height = heightUsingWidthAndAspectRatio;
                }
                else if (widthUsingHeightAndAspectRatio > imageModel.Width + SizeChangeTolerance)
                {
                    imageModel.Width = widthUsingHeightAndAspectRatio;
                }
            }
        }

        /// <summary>
        /// When the Source or Maintain Aspect Ratio option is selected for the Image model's Stretch property, update the Image's 
        /// min size to ensure that it preserves the image's original aspect ratio. This prevents resizes that have flawed snap points
        /// from deforming the Image while resizing with the mouse.
        /// </summary>
        /// <param name="item">The transaction item.</param>
        private void UpdateMinSizeWhenMaintainAspectRatio(TransactionItem item)
        {
            var model = (ImageModel)item.TargetElement;
            var isSourceChange = item.PropertyName == nameof(ImageModel.Source) && model.Stretch != SMStretch.Fill;

            // The defaults, not the current minimums, are the base, so repeated changes do not
            // compound.
            var oldDefaultWidth = (float)model.DefaultValue(VisualModel.MinWidthSymbol);
            var oldDefaultHeight = (float)model.DefaultValue(VisualModel.MinHeightSymbol);
            // A source change also recomputes minimums unless the stretch is Fill.
            if (IsMaintainAspectRatioTransaction(item) || isSourceChange)
            {
                float originalAspectRatio = GetImageOriginalAspectRatio(model);
                float minHeightUsingWidthAndAspectRatio = (float)Math.Ceiling(oldDefaultWidth / originalAspectRatio);
                float minWidthUsingHeightAndAspectRatio = (float)Math.Ceiling(oldDefaultHeight * originalAspectRatio);
                
                // The geometry snaps while resizing. This updates the image's "orphan" dimension so that mouse dragging results in an image
                // that that preserves the image's original aspect ratio.
                if (minHeightUsingWidthAndAspectRatio > oldDefaultHeight + SizeChangeTolerance)
                {
                    // The other minimum is reset to its default so an earlier adjustment does not
                    // linger.
                    model.MinHeight = minHeightUsingWidthAndAspectRatio;
                    model.MinWidth = oldDefaultWidth;
                }
                else if (minWidthUsingHeightAndAspectRatio > oldDefaultWidth + SizeChangeTolerance)
                {
                    model.MinWidth = minWidthUsingHeightAndAspectRatio;
                    model.MinHeight = oldDefaultHeight;
                }
            }
            else if (item.PropertyName == nameof(ImageModel.Stretch))
            {
                // Switching the stretch to Fill restores both default minimums.
                model.MinWidth = oldDefaultWidth;
                model.MinHeight = oldDefaultHeight;
            }
        }

        /// <summary>
        /// Calculates the image's original aspect ratio
        /// </summary>
        /// <param name="imageModel">The image model.</param>
        /// <returns>The image's original aspect ratio.</returns>
        private static float GetImageOriginalAspectRatio(ImageModel imageModel)
        {
            // With no image source the broken-image placeholder is measured, so a ratio is always
            // produced.
            PlatformImage originalImage = imageModel.ImageSource?.CreateImage() ?? BrokenImage.Instance;
            // Float division: a 0-height image gives infinity or NaN.
            return originalImage.Width / originalImage.Height;
        }

        /// <summary>
        /// Determines if the thransaction item is from the user selecting the Maintain Aspect Ratio option.
        /// </summary>
        /// <param name="item">The transaction item</param>
        /// <returns>True if the transaction item is from the selection of the Maintain Aspect Ratio option, false otherwise.</returns>
        private static bool IsMaintainAspectRatioTransaction(TransactionItem item)
        {
            var proxyPropertyChangeTracker = item as PropertyExpressionTransactionItem;
            // Only property-expression items carry NewValue; other Stretch changes are not
            // counted.
            return (item.PropertyName == nameof(ImageModel.Stretch) && proxyPropertyChangeTracker != null && 
                   (SMStretch)proxyPropertyChangeTracker.NewValue != SMStretch.Fill);
        }
    }
}
