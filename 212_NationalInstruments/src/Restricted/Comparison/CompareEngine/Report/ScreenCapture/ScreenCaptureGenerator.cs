using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.CompareEngine.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System.IO;
using NationalInstruments.Core.IO;
using SystemParameters = System.Windows.SystemParameters;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Report.ScreenCapture
{
    /// <summary>
    /// Creates the screen captures for compare editors.
    /// </summary>
    public class ScreenCaptureGenerator
    {
        #region Fields

        /// <summary>
        /// Milliseconds to yield after each image or tile when interaction is not blocked.
        /// </summary>
        public static readonly int DelayAfterScreenCapture = 1;

        /// <summary>
        /// Gets the screen capture tasks.
        /// </summary>
        public IReadOnlyCollection<ScreenCaptureTask> ScreenCaptureTasks { get; }

        private CompareDocument _compareDocument;
        /// <summary>
        /// Keyed by editor name. Item1 is the source side's path and Item2 the target side's.
        /// </summary>
        private IDictionary<string, Tuple<string, string>> _editorAndScreenCapturePaths;

        /// <summary>
        /// Gets a value indicating whether to block interaction.
        /// </summary>
        public bool BlockInteraction { get; }

        #endregion Fields

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ScreenCaptureGenerator"/> class.
        /// </summary>
        /// <param name="compareDocument">The compare document to screen capture.</param>
        /// <param name="editorScreenCapturePaths"> Dictionary of editor screen capture paths based on editor type.</param>
        /// <param name="screenCapturePaths"> Dictionary to get screencapture paths based on view model type.</param>
        /// <param name="blockInteraction">the flag that block GUI thread for screen capture</param>
        public ScreenCaptureGenerator(CompareDocument compareDocument, IDictionary<string, Tuple<string, string>> editorScreenCapturePaths,
            IDictionary<ViewModelBase, Tuple<string, string>> screenCapturePaths, bool blockInteraction)
        {
            // Capture tasks are built once here from the overview compare result. Each sub-editor
            // later takes only the tasks whose RootElement matches its own.
            ScreenCaptureTasks = ScreenCaptureTaskFactory.CreateScreenCaptureTasks(compareDocument.OverviewCompareResult, screenCapturePaths);
            _compareDocument = compareDocument;
            _editorAndScreenCapturePaths = editorScreenCapturePaths;
            BlockInteraction = blockInteraction;
        }

        #endregion Constructors and Destructors

        #region Helper Method

        /// <summary>
        /// Generates the output screen captures.
        /// </summary>
        public async Task GenerateAsync()
        {
            // Without an edit site there is no editor to switch to, so nothing is captured.
            DocumentEditSite editSite = _compareDocument.EditSite;
            if (editSite == null)
            {
                return;
            }

            IScheduledActivityManager scheduledActivityManager = editSite.Host.GetSharedExportedValue<IScheduledActivityManager>();
            foreach (IDocumentEditControlInfo info in _compareDocument.EditorInfos)
            {
                // Editors are handled one at a time: switch, wait until ready, then capture both
                // sides.
                editSite.SwitchToEditor(info);

                // GTask: 53024 : [ReportTooling] Report to Screenshots / source code links are empty.
                // Refresh the UI layout in order to get correct screen capture areaRoot bounds.
                var compareEditor = await scheduledActivityManager.RunBackgroundActivityAsync("wait for compare document", WaitForCompareDocumentToBeReadyAsync);
                if (compareEditor == null)
                {
                    return;
                }

                // The indexer throws KeyNotFoundException if the editor name has no entry in the
                // paths dictionary.
                var subEditorsPath = _editorAndScreenCapturePaths[compareEditor.EditorInfo.Name];
                var sourceTask = CaptureSubEditorAsync(compareEditor.SourceEditor, _compareDocument.Definition.SourceFullContentInformation, subEditorsPath.Item1);
                var targetTask = CaptureSubEditorAsync(compareEditor.TargetEditor, _compareDocument.Definition.TargetFullContentInformation, subEditorsPath.Item2);
                // Source and target captures run together, and both must finish before the loop
                // switches to the next editor.
                await Task.WhenAll(sourceTask, targetTask);
            }
        }

        private async Task<CompareDocumentEditControl> WaitForCompareDocumentToBeReadyAsync(System.Threading.CancellationToken token)
        {
            // Polls after each Task.Yield until the last active editor is initialized. When the
            // report should show decorators, they must be initialized too.
            while (!token.IsCancellationRequested)
            {
                var compareContol = (CompareDocumentEditControl)_compareDocument.LastActiveEditor;
                if (compareContol?.IsInitializedAndReadyToUse == true)
                {
                    if (!_compareDocument.SourceFile.ReportGenerationShouldShowDecorators ||
                        compareContol.AreDecoratorsInitialized)
                    {
                        return compareContol;
                    }
                }

                await Task.Yield();
            }

            // Returns null only when cancellation is requested before the editor is ready.
            return null;
        }

        private async Task CaptureSubEditorAsync(DocumentEditControl subEditor, IDefinitionContentInformation definitionInfo, string path)
        {
            try
            {
                // The started event is always paired with the completed event in finally, even
                // when no generator is found or a capture throws.
                CompareEngineEventSource.Log.ReportCaptureSubEditorStarted(subEditor, path);

                IEditorScreenCaptureGenerator generator = EditorScreenCaptureGeneratorUtility
                    .GetBestEditorScreenCaptureGenerator(subEditor, subEditor.Document.Host);

                // A missing generator is logged and skips this side only. The other side and later
                // editors still run.
                if (generator == null)
                {
                    Log.ReportErrorInternal(3217605316, string.Format("could not find screen capture generator for subEditor: {0}",
                        subEditor));

                    return;
                }

                // The overview image is written first, then the per-element captures for tasks
                // rooted at this editor's root element.
                await generator.GenerateOverviewScreenCaptureAsync(subEditor, this, path);

                Element rootElement = subEditor.EditorInfo.RootElement;
                ScreenCaptureExecutor executor = generator.CreateScreenCaptureExecutor(rootElement, definitionInfo, this);

                var screenCaptureTasks = ScreenCaptureTasks.Where(t => t.RootElement == rootElement);
                await executor.ExecuteAllScreenCaptureTasksAsync(screenCaptureTasks, subEditor);
            }
            finally
            {
                CompareEngineEventSource.Log.ReportCaptureSubEditorCompleted(subEditor, path);
            }
        }

        /// <summary>
        /// Screen captures a single element
        /// </summary>
        /// <param name="elementVisual">visual element to take screen capture of</param>
        /// <param name="screenCapturePath">the path of the screenCapture</param>
        public Task GenerateScreenCaptureForSingleElementAsync(FrameworkElement elementVisual, string screenCapturePath)
        {
            // Captures the element's full rendered size at scale 1.
            return GenerateScreenCaptureForSingleElementAsync(elementVisual, screenCapturePath, 1);
        }

        /// <summary>
        /// Screen captures a single element
        /// </summary>
        /// <param name="elementVisual">visual element to take screen capture of</param>
        /// <param name="screenCapturePath">the path of the screenCapture</param>
        /// <param name="scale">The screen capture image scale</param>
        public Task GenerateScreenCaptureForSingleElementAsync(FrameworkElement elementVisual, string screenCapturePath, double scale)
        {
            // The rect starts at the element's own origin, so the capture covers its whole
            // ActualWidth by ActualHeight.
            Rect rect = new Rect(0, 0, elementVisual.ActualWidth, elementVisual.ActualHeight);
            return GenerateScreenCaptureForCertainAreaOfEditorCoreAsync(elementVisual, rect, screenCapturePath, scale);
        }

        /// <summary>
        /// Generate a small screen capture on a certain area of an editor
        /// </summary>
        /// <param name="areaRoot">The visual which includes the needed area</param>
        /// <param name="rect">The rect being captured</param>
        /// <param name="screenCapturePath">The full path of the file where the screen capture will be stored</param>
        /// <param name="rootRect">ScreenCapture is not allowed to less tha rootVisual.
        /// </param>
        public Task GenerateScreenCaptureForCertainAreaOfEditorAsync(PlatformVisual areaRoot, SMRect rect, string screenCapturePath, SMRect rootRect)
        {
            // Get the rect to capture
            rect = ScreenCaptureUtilities.GetScreenCaptureRect(rect, rootRect);

            return GenerateScreenCaptureForCertainAreaOfEditorCoreAsync(areaRoot, rect, screenCapturePath);
        }

        /// <summary>
        /// Generate a small screen capture on a certain area of an editor
        /// Used to generate screen capture 
        /// </summary>
        ///  <param name="areaRoot">The visual which includes the needed area</param>
        ///  <param name="rect">The bounds of the area to capture</param>
        ///  <param name="path">The full path of the file where the screen capture will be stored</param>
        public Task GenerateScreenCaptureForCertainAreaOfEditorCoreAsync(PlatformVisual areaRoot, SMRect rect, string path)
        {
            return GenerateScreenCaptureForCertainAreaOfEditorCoreAsync(areaRoot, rect, path, 1);
        }

        /// <summary>
        /// Generate a small screen capture on a certain area of an editor
        /// Used to generate screen capture 
        /// </summary>
        /// <param name="areaRoot">The visual which includes the needed area</param>
        /// <param name="rect">The bounds of the area to capture</param>
        /// <param name="path">The full path of the file where the screen capture will be stored</param>
        /// <param name="scale">The screen capture image scale</param>
        public async Task GenerateScreenCaptureForCertainAreaOfEditorCoreAsync(PlatformVisual areaRoot, SMRect rect, string path, double scale)
        {
            // The area root is made visible before the size check, so even a skipped capture
            // leaves it visible.
            areaRoot.Visibility = PlatformVisibility.Visible;

            // Empty or negative-size rects return without writing a file.
            if (rect == SMRect.EmptySMRect || rect.Width < 0 || rect.Height < 0)
            {
                return;
            }

            await ScreenCaptureUtilities.WaitForViewHierarchyReadyAsync(areaRoot);

            // Clamps the origin to 0 and the size to at least 1. For example, (-5, 10, 0, 20)
            // becomes (0, 10, 1, 20). Shifting the origin does not shrink the width.
            rect.X = Math.Max(0, rect.X);
            rect.Y = Math.Max(0, rect.Y);
            rect.Width = Math.Max(rect.Width, 1);
            rect.Height = Math.Max(rect.Height, 1);

            // Rects at least as wide or tall as the primary screen, compared before scaling, are
            // tiled. Smaller ones render in one pass.
            if (rect.Width >= SystemParameters.PrimaryScreenWidth || rect.Height >= SystemParameters.PrimaryScreenHeight)
            {
                await GenerateLargeImageAsync(areaRoot, rect, path, scale);
            }
            else
            {
                DrawingVisual drawingVisual =
                    UIHelpers.CreateDrawingVisual(areaRoot, rect, new ScaleTransform(scale, scale));

                await GenerateImageAsync(rect, path, drawingVisual, scale);
            }
        }

        private async Task GenerateImageAsync(Rect rect, string path, DrawingVisual drawingVisual, double scale)
        {
            // Bitmap size is the scaled rect truncated to whole pixels. For example, 100.7 by 50
            // at scale 2 gives 201 by 100.
            Rect resetRect = new Rect(new Point(rect.X * scale, rect.Y * scale), new Size(rect.Width * scale, rect.Height * scale));
            RenderTargetBitmap image = new RenderTargetBitmap((int)resetRect.Width,
                (int)resetRect.Height, 96d, 96d, PixelFormats.Pbgra32);

            // Draw white background for transparent things like view models with transparent background
            DrawWhiteBackground(image);

            // Content is rendered over the white fill. Reversing the order would cover the capture
            // with the background.
            image.Render(drawingVisual);

            // FileMode.Create replaces any existing file at the path.
            using (Stream outputStream = LongPathFile.Open(path, FileMode.Create))
            {
                PngBitmapEncoder encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(image));
                encoder.Save(outputStream);
            }

            if (!BlockInteraction)
            {
                // GTask 76234:[ReportTooling] Error report generation failing. Try detecting error in the underlying infrastructure.
                // We need to let WPF breath after creating screen capture in case too much memory is occupied.
                await Task.Delay(DelayAfterScreenCapture);
            }
        }

        private async Task GenerateLargeImageAsync(FrameworkElement frameworkElement, Rect rect, string path, double scale)
        {
            // Counts are the whole number of screens plus one. Width 4000 on a 1920-wide screen
            // gives 3 columns of 1920, 1920 and 160; width 3840 also gives 3, the last of width 0.
            int columnCounts = (int)(rect.Width / SystemParameters.PrimaryScreenWidth) + 1;
            int rowCounts = (int)(rect.Height / SystemParameters.PrimaryScreenHeight) + 1;

            DrawingVisual visual = new DrawingVisual();
            using (DrawingContext drawingContext = visual.RenderOpen())
            {
                double y = 0;
                for (int row = 1; row <= rowCounts; row++)
                {
                    double x = 0;
                    // Every row but the last is one screen tall, and the last row takes the
                    // remainder, which may be 0.
                    double rectHeight = row == rowCounts
                        ? rect.Height - y
                        : SystemParameters.PrimaryScreenHeight;
                    for (int column = 1; column <= columnCounts; column++)
                    {
                        double rectWidth = column == columnCounts
                            ? rect.Width - x
                            : SystemParameters.PrimaryScreenWidth;
                        // Tiles are cut in the element's coordinates, offset from the rect's
                        // top-left corner.
                        Rect rect1 = new Rect(new Point(rect.Left + x, rect.Top + y), new Size(rectWidth, rectHeight));
                        DrawingVisual drawingVisual =
                            UIHelpers.CreateDrawingVisual(frameworkElement, rect1, new ScaleTransform(scale, scale));

                        Rect resetRect = new Rect(new Point(rect1.X * scale, rect1.Y * scale), new Size(rect1.Width * scale, rect1.Height * scale));
                        // A zero-size last tile, from a size that is an exact multiple of the
                        // screen, still gets a 1 by 1 bitmap rather than a zero-size one.
                        double width = Math.Max(resetRect.Width, 1d);
                        double height = Math.Max(resetRect.Height, 1d);
                        RenderTargetBitmap renderTargetBitmap = new RenderTargetBitmap((int)width, (int)height, 96d, 96d, PixelFormats.Pbgra32);
                        renderTargetBitmap.Render(drawingVisual);
                        BitmapFrame bitmapFrame = BitmapFrame.Create(renderTargetBitmap);
                        // Each tile is placed at its scaled offset from the rect's corner, so the
                        // composed drawing starts at 0,0 of the final image.
                        drawingContext.DrawImage(bitmapFrame, new Rect(new Point(x * scale, y * scale), new Size(resetRect.Width, resetRect.Height)));

                        x += rectWidth;
                        if (!BlockInteraction)
                        {
                            // GTask 76234:[ReportTooling] Error report generation failing. Try detecting error in the underlying infrastructure.
                            // We need to let WPF breath after creating screen capture in case too much memory is occupied.
                            await Task.Delay(DelayAfterScreenCapture);
                        }
                    }

                    y += rectHeight;
                }
            }

            // The final bitmap covers the whole scaled rect, at least 1 pixel in each direction.
            double imageWidth = Math.Max(rect.Width * scale, 1d);
            double imageHeight = Math.Max(rect.Height * scale, 1d);
            RenderTargetBitmap image = new RenderTargetBitmap((int)imageWidth, (int)imageHeight, 96d, 96d, System.Windows.Media.PixelFormats.Pbgra32);

            // Draw white background for transparent things like view models with transparent background
            DrawWhiteBackground(image);

            // Tiles are rendered after the white fill so they lie on top of it.
            image.Render(visual);

            using (Stream outputStream = LongPathFile.Create(path))
            {
                PngBitmapEncoder encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(image));
                encoder.Save(outputStream);
            }

            if (!BlockInteraction)
            {
                // GTask 76234:[ReportTooling] Error report generation failing. Try detecting error in the underlying infrastructure.
                // We need to let WPF breath after creating screen capture in case too much memory is occupied.
                await Task.Delay(DelayAfterScreenCapture);
            }
        }

        private void DrawWhiteBackground(RenderTargetBitmap bitmap)
        {
            DrawingVisual backgroundVisual = new DrawingVisual();
            using (DrawingContext backgroundContext = backgroundVisual.RenderOpen())
            {
                // The fill covers the bitmap's full pixel size, so transparent parts of the
                // rendered content come out white in the PNG.
                backgroundContext.DrawRectangle(new SolidColorBrush(Colors.White), null,
                        new Rect(0, 0, bitmap.PixelWidth, bitmap.PixelHeight));
            }

            bitmap.Render(backgroundVisual);
        }
        #endregion Helper Method
    }
}
