using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Extensions for LiteralViewModel to support FramedLiteralControl and FixedStringLiteralViewModel
    /// (FixedBufferedStringLiteralViewModel shares these imagery extensions through FixedStringLiteralViewModel)
    /// </summary>
    public static class FixedLiteralViewModelImageExtensions
    {
        /// <summary>
        /// Gets the render data for a FixedStringConstantViewModel
        /// (FixedBufferedStringConstantViewModel shares these render data through FixedStringConstantViewModel)
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="contentResourcePath">The resource path string for the middle or content portion of the string constant</param>
        /// <returns>The NineGridData for a string constant</returns>
        public static IEnumerable<NineGridData> GetFixedLiteralRenderData(this LiteralViewModel viewModel, string contentResourcePath)
        {
            // The order of the yields is the draw order: background, then foreground mask, then
            // the centered content image, with any type definition marker last and on top.
            yield return GetFixedLiteralBackgroundImageData(viewModel);
            yield return GetFixedLiteralForegroundImageData(viewModel);
            yield return GetContentImageData(viewModel, contentResourcePath);
            // The type definition marker is added only when the element is connected to one, so
            // the sequence has three or four items.
            if (TypeDefinitionHelpers.IsConnectedToTypeDefinition(viewModel.Element))
            {
                yield return viewModel.TypeDefinitionImageData;
            }
        }

        /// <summary>
        /// Gets the background nine grid image for a FixedStringLiteralViewModel/ FixedBufferedStringLiteralViewModel
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <returns>The NineGridRenderData for the FixedStringLiteralViewModel/ FixedBufferedStringLiteralViewModel</returns>
        public static NineGridData GetFixedLiteralBackgroundImageData(this LiteralViewModel viewModel)
        {
            // The background uses the no-border variant because the foreground layer supplies the
            // frame.
            return viewModel.GetLiteralBackgroundWithoutBorder(viewModel.DataType);
        }
         
        /// <summary>
        /// Gets the Foreground nine grid image for a FixedStringLiteralViewModel / FixedBufferedStringLiteralViewModel
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <returns>The NineGridRenderData for a Forground image for FixedString(Buffered)LiteralViewModel</returns>
        public static NineGridData GetFixedLiteralForegroundImageData(this LiteralViewModel viewModel)
        {
            // Uses the slicing without a nub, which matches a literal that is placed by its owning
            // node.
            return LiteralViewModelHelpers.GetImageData(viewModel, 
                                                        viewModel.ForegroundResourcePath,
                                                        LiteralLayoutData.LiteralMaskNoNubSlicing);
        }

        /// <summary>
        /// Gets the content portion image data of a fixed literal
        /// </summary>
        /// <param name="viewModel">The viewModel</param>
        /// <param name="contentResourcePath">The resource path string for the middle or content portion of the string constant</param>
        /// <returns>The VM Image data for the contents of a fixed literal</returns>
        public static NineGridData GetContentImageData(this LiteralViewModel viewModel, string contentResourcePath)
        {
            // contentResourcePath is relative to Resources/Diagram/Constants/; with a value of
            // x.png the URI points to Resources/Diagram/Constants/x.png.
            var path = "Resources/Diagram/Constants/" + contentResourcePath;
            // Centered and not sliced, so the content image keeps its size while the frame
            // stretches around it.
            return new ViewModelImageData(viewModel)
            {
                ImageUri = new ResourceUri(typeof(MocCommonResource), path),
                HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                VerticalAlignment = System.Windows.VerticalAlignment.Center
            };
        }
    }
}
