/*
 * Turns an embedded nine-grid resource into a square ImageSource. A resource URI is built from the
 * given type and path, and the image is loaded into NineGridData. It is then rendered at a square
 * size whose side is the larger of the loaded image's width and height. Null is returned when no
 * URI is produced or when loading or rendering throws an exception that ExceptionHelper allows to
 * be caught.
 */
using System;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Helps IO Name resource refreshing
    /// </summary>
    public static class IONameResourceHelper
    {
        /// <summary>
        /// Gets the iconImage
        /// </summary>
        /// <param name="assembly">assembly</param>
        /// <param name="xmlPath">xmlPath</param>
        public static ImageSource GetIconImage(Type assembly, string xmlPath)
        {
            var ninegrid = new NineGridData();
            var imageSize = new Size(8, 8);
            Uri iconUri = ResourceHelpers.MakeResourceUri(assembly, xmlPath);
            if (iconUri != null)
            {
                try
                {
                    ninegrid.LoadImage(iconUri);
                    // Takes the larger dimension so the result is square; for example, a 16 by 12
                    // source renders at 16 by 16.
                    Single imageWidthHeight = Math.Max(ninegrid.ImageSize.Width, ninegrid.ImageSize.Height);
                    imageSize = new Size(imageWidthHeight, imageWidthHeight);
                    return RenderData.NineGridToImage(ninegrid, imageSize);
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                { // Return no image if the icon can't be loaded.
                }
            }
            // Reached when the URI is null or a caught exception occurred. Exceptions rejected by
            // ShouldExceptionBeCaught propagate to the caller instead.
            return null;
        }
    }
}
