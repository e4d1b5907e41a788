using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Primitives.Tables.Internal;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted;

using LocalizationHelpers = NationalInstruments.Controls.Internal.LocalizationHelpers;
namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides copy helping methods used to copy visualizations'
    /// content into <see cref="T:System.Windows.Media.Imaging.BitmapSource" /> or
    /// file.
    /// </summary>
    public static class ExportVisualToImageHelpers
    {
        /// <summary>
        /// Captures are rendered at twice the visual's own DPI scale, so a 1.5 scale screen yields
        /// a 3.0 scale image that stays sharp when pasted or zoomed.
        /// </summary>
        private const double CaptureImageDpiScaleFactor = 2;

        /// <summary>
        /// Gets the dpi scale of the specified visual element.
        /// </summary>
        /// <param name="visual">The visual element.</param>
        public static Vector GetDpiScale(Visual visual) => DPI.FromVisual(visual).Scale;

        /// <summary>
        /// Captures an image of the specified visuals and exports the result
        /// to the specified destination, using the DPI-scaling of the specified visuals.
        /// </summary>
        /// <param name="visuals">
        /// A list of Visuals to be captured.
        /// </param>
        /// <param name="option">
        /// A value indicating where to export the visual's content.
        /// </param>
        [CLSCompliant(false)]
        public static void CaptureVisualsWithCurrentDpi(IEnumerable<UIElement> visuals, ExportVisualToImageOption option)
        {
            try
            {
                // Only the first visual sets the DPI, so an empty sequence throws
                // InvalidOperationException here, which the handler below turns into a
                // user-visible error.
                DPI dpi = DPI.FromVisual(visuals.First() as Visual);
                var scale = dpi.Scale * CaptureImageDpiScaleFactor;

                // Option values other than Clipboard and Disk fall through and do nothing.
                switch (option)
                {
                    case ExportVisualToImageOption.Clipboard:
                        // Set the final, clipped visual as clipboard content:
                        PlatformClipboard.SetImage(CaptureVisuals(visuals, scale, Brushes.White));
                        break;
                    case ExportVisualToImageOption.Disk:
                        // Display a Save-As dialog and obtain the location to export to:
                        var window = VisualTreeWalker.FindSelfOrAncestorOfType<Window>((PlatformVisual)(visuals.First() as DependencyObject));

                        var dialog = new Microsoft.Win32.SaveFileDialog
                        {
                            Filter =
                            StringUtilities.MakeFileNameFilter(
                            LabVIEW.Resources.LocalizedStrings.CaptureImage_BitmapFilesName,
                            new[] { LocalizationHelpers.NotLocalized(".bmp") }) + "|" +
                            StringUtilities.MakeFileNameFilter(
                            LabVIEW.Resources.LocalizedStrings.CaptureImage_PngFilesName,
                            new[] { LocalizationHelpers.NotLocalized(".png") }) + "|" +
                            StringUtilities.MakeFileNameFilter(
                            LabVIEW.Resources.LocalizedStrings.CaptureImage_GifFilesName,
                            new[] { LocalizationHelpers.NotLocalized(".gif") }) + "|" +
                            StringUtilities.MakeFileNameFilter(
                            LabVIEW.Resources.LocalizedStrings.CaptureImage_JpegFilesName,
                            new[]
                            {
                                LocalizationHelpers.NotLocalized(".jpg"),
                                LocalizationHelpers.NotLocalized(".jpeg"),
                                LocalizationHelpers.NotLocalized(".jpe"),
                                LocalizationHelpers.NotLocalized(".jfif")
                            }),
                            CheckPathExists = true
                        };

                        if (dialog.ShowDialog(window) ?? false)
                        {
                            // Create an encoder to export to the specified location, using the given filter index:
                            var image = CaptureVisuals(visuals, scale, Brushes.White);

                            BitmapEncoder encoder;
                            // FilterIndex is one-based and follows the order of the Filter string
                            // built above: BMP, PNG, GIF, then JPEG. Reordering or adding filters
                            // means updating these cases to match.
                            switch (dialog.FilterIndex)
                            {
                                case 1:
                                    encoder = new BmpBitmapEncoder();
                                    break;
                                case 2:
                                    encoder = new PngBitmapEncoder();
                                    break;
                                case 3:
                                    encoder = new GifBitmapEncoder();
                                    break;
                                case 4:
                                    encoder = new JpegBitmapEncoder();
                                    break;
                                default:
                                    // The ArgumentOutOfRangeException is an ArgumentException, so
                                    // the catch below reports it as a not-supported error.
                                    throw new ArgumentOutOfRangeException(LocalizationHelpers.NotLocalized("FilterIndex"));
                            }
                            // CaptureVisuals returns null when none of the visuals is visible, and
                            // the frame is created from that result as is.
                            encoder.Frames.Add(BitmapFrame.Create(image));
                            // The target is created or truncated only after encoding has been set
                            // up, so a capture failure leaves an existing file untouched.
                            using (var stream = LongPathFile.Create(dialog.FileName))
                                encoder.Save(stream);
                        }
                        break;
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                // Every failure is rethrown as a UserVisibleException with a localized message,
                // and the original exception is kept as the inner exception.
                throw new UserVisibleException(LabVIEW.Resources.LocalizedStrings.CaptureImage_NotSupportedErrorMessage, ex);
            }
            catch (ArgumentException ex)
            {
                throw new UserVisibleException(LabVIEW.Resources.LocalizedStrings.CaptureImage_NotSupportedErrorMessage, ex);
            }
            catch (System.IO.IOException ex)
            {
                throw new UserVisibleException(LabVIEW.Resources.LocalizedStrings.CaptureImage_IOErrorMessage, ex);
            }
            catch (NotSupportedException ex)
            {
                throw new UserVisibleException(LabVIEW.Resources.LocalizedStrings.CaptureImage_NotSupportedErrorMessage, ex);
            }
            catch (InvalidOperationException ex)
            {
                throw new UserVisibleException(LabVIEW.Resources.LocalizedStrings.CaptureImage_InvalidOperationErrorMessage, ex);
            }
        }

        /// <summary>
        /// Gets a bitmap representation of multiple <see cref="T:System.Windows.UIElement" />s including their background.
        /// </summary>
        /// <param name="visuals">The <see cref="T:System.Collections.Generic.IEnumerable`1" /> of <see cref="T:System.Windows.UIElement" />s.</param>
        /// <param name="dpiScale">The DPI scale of the element.</param>
        /// <param name="background">The background <see cref="T:System.Windows.Media.Brush" /> of the resulting image.</param>
        /// <returns>A bitmap representation of multiple visual elements including their background.</returns>
        [CLSCompliant(false)]
        public static BitmapSource CaptureVisuals(IEnumerable<UIElement> visuals, Vector dpiScale, Brush background)
        {
            // Null entries are dropped first, so the visibility check and the bounds below only
            // see real elements.
            var visualList = visuals.WhereNotNull().ToList();
            var commonAncestor =
                VisualTreeWalker.GetCommonVisualAncestor(
                    visualList.Select(PlatformVisual.CastToVisual)
                              .Where(visual => visual != PlatformVisual.NullVisual))
                          .AsFrameworkElement;

            // Visuals in separate trees have no shared ancestor to measure positions against, so
            // the capture cannot go on.
            if (commonAncestor == null)
            {
                throw new ArgumentException(LocalizationHelpers.NotLocalized("The specified visual objects do not have a common ancestor"));
            }

            // When nothing is visible, null is returned before the scale factor is touched, so
            // nothing needs restoring.
            if (visualList.All(v => v.Visibility != Visibility.Visible))
            {
                return null;
            }

            var scaleFactor = VirtualizedGrid.GetScaleFactor(commonAncestor);
            var commonAncestorScaleFactorHasBeenAppliedTemporarily = false;
            try
            {
                // VirtualizedGrid should support proper zooming of its visuals.
                // But it doesn't support it since there are too many zoom hacks.
                // This way we need to workaround this limitation.
                // Calling DrawingContext.PushTransform and DrawingContext.PushClip
                // produces undesirable exceptions and doesn't simply fix the problem.
                if (!MathUtility.IsExactly(scaleFactor, dpiScale.X))
                {
                    // SetCurrentValue changes the effective value without replacing a binding or a
                    // local value, so the finally block can put the original scale back.
                    commonAncestor.SetCurrentValue(VirtualizedGrid.ScaleFactorProperty, dpiScale.X);
                    commonAncestorScaleFactorHasBeenAppliedTemporarily = true;
                }

                #region Find position and bounds of each visual element in the finite precision double

                // Bounds are taken in the common ancestor's coordinates and include descendants
                // that draw outside the element's layout box.
                var original =
                    visualList.Where(v => v.Visibility == Visibility.Visible)
                              .ToDictionary(visual => visual, visual => visual.TransformToAncestor(commonAncestor).TransformBounds(VisualTreeHelper.GetDescendantBounds(visual)));
                // Min throws if the set is empty, but the visibility check above guarantees at
                // least one entry.
                double minLeft = original.Values.Min(rect => rect.Left),
                       minTop = original.Values.Min(rect => rect.Top);
                // Everything is shifted so the top-left visual starts at 0,0. For example, rects
                // at (40,30) and (100,80) move to (0,0) and (60,50).
                var rectangles = original.ToDictionary(pair => pair.Key,
                                                       pair => Rect.Offset(pair.Value, new Vector(-minLeft, -minTop)));

                var unionBounds = Rect.Empty;
                // Rect is a struct and unionBounds is a captured local, so Union grows the
                // variable itself.
                rectangles.Values.ForEach(rect => unionBounds.Union(rect));
                #endregion

                #region Build a DrawingVisual, containing all visual elements of interest
                var finalVisual = new DrawingVisual();
                using (var dc = finalVisual.RenderOpen())
                {
                    // The background is drawn first so that transparent areas and gaps between
                    // visuals get a solid fill.
                    dc.DrawRectangle(background, null, unionBounds);
                    foreach (var pair in rectangles)
                    {
                        var brush = new VisualBrush(pair.Key);
                        dc.DrawRectangle(brush, null, pair.Value);
                    }
                }
                var dpi = DPI.FromVisual(commonAncestor);
                // Pixel size is the layout size times the ancestor's DPI scale. For example, a
                // 200x100 union at scale 2 gives 400x200.
                unionBounds.Width *= dpi.Scale.X;
                unionBounds.Height *= dpi.Scale.Y;
                return SharedRenderTargetBitmapManager.GetBitmapSource(finalVisual, unionBounds, dpi);
                #endregion
            }
            finally
            {
                // Only a value this method changed is restored, so a matching scale is never
                // rewritten.
                if (commonAncestorScaleFactorHasBeenAppliedTemporarily)
                {
                    commonAncestor.SetCurrentValue(VirtualizedGrid.ScaleFactorProperty, scaleFactor);
                }
            }
        }
    }
}
