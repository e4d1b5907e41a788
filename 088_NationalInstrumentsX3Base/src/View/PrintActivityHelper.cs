/*
 * Turns activity pages stored as image files into WPF page visuals for printing and print preview,
 * placing one, two, four or six images on a page in portrait or landscape. Preview either has an
 * ICreatePrintImage context write the images into a new temporary folder through WriteOutImages,
 * or reuses the folder of an image that was already captured. It then builds one page with
 * OnPrint, has the context render that page into a bitmap, and deletes the temporary folder. The
 * shared state is a file enumerator: WriteOutImages leaves it on the first file, and each OnPrint
 * call takes one page's worth of files and leaves it on the next. OnPrint's result says whether
 * files remain, so it can be called again for further pages, and OnEndPrint removes a folder of
 * written images.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace NationalInstruments.X3.Base.View
{
	/// <summary>
	/// Utility functions help with printing and preview printing in X3
	/// </summary>
	public static class PrintActivityHelper
	{
		/// <summary>
		/// A list of the print options sections for activity print preview for students.
		/// </summary>
		public static List<List<PrintOptionDescription>> ActivityPrintOptions
		{
			get 
			{
				// A new outer list is built on each read, with two sections: all pages or current
				// page, and building instructions. A caller that adds or removes sections in its
				// copy does not change what the next caller gets.
				return new List<List<PrintOptionDescription>>()
                {
                    PrintOptions.PrintAllPagesOrCurrentOptions,
                    PrintOptions.PrintBuildingInstructionsOptions
                };
			}
		}

        /// <summary>
        /// A list of the print options sections that will be presented to the user for each category of print preview
        /// for teachers
        /// </summary>
        public static List<List<PrintOptionDescription>> ActivityTeacherPrintOptions
        {
            get
            {
                // Holds the same two sections as the student list plus the student-and-teacher
                // choice as a third, and is also a fresh outer list on every read.
                return new List<List<PrintOptionDescription>>()
                {
                    PrintOptions.PrintAllPagesOrCurrentOptions,
                    PrintOptions.PrintBuildingInstructionsOptions,
                    PrintOptions.PrintStudentAndTeacherOptions
                };
            }
        }
		
		/// <summary>
        /// The transform group for the print preview.
        /// </summary>
        /// <param name="fe">the frameworkelement to gather the info from.</param>
        /// <param name="width">The width to print.</param>
        /// <param name="height">The height to print.</param>
        /// <returns>the transformgroup.</returns>
        public static TransformGroup GetActivityPrintTransform(FrameworkElement fe, double width, double height)
        {
            TransformGroup tg = new TransformGroup();
            double translateY = 0;
            double scaleFactor = 1;
            // The factor fits the element inside width by height, keeps its aspect ratio and is
            // capped at 1, so content only shrinks. Example: an element of 1200 by 900 in a 600 by
            // 600 area gives min(0.5, 0.667) = 0.5, while a 300 by 200 element gives min(2, 3) =
            // 2, capped to 1. A zero ActualWidth or ActualHeight makes that ratio infinite for a
            // positive size, so the other ratio or the cap decides.
            scaleFactor = Math.Min(1, Math.Min(width / fe.ActualWidth, height / fe.ActualHeight));
            // The scale is centred at x 0 by default and y 0 here, so the shrunk content stays
            // anchored at the element's top-left corner.
            tg.Children.Add(
                new ScaleTransform()
                {
                    ScaleX = scaleFactor,
                    ScaleY = scaleFactor,
                    CenterY = translateY
                });
            return tg;
        }

        /// <summary>
        /// calls ICreatePrintImage to know if slides exist in the project. otherwise assume false
        /// </summary>
        /// <param name="studioWindow">ICreatePrintImage</param>
        /// <param name="activityControl">the control that contains the current activity</param>
        /// <returns>true if there are slide, else false</returns>
        public static bool ActivityHasSlides(ICreatePrintImage studioWindow, FrameworkElement activityControl)
        {
            // With no context the answer is false; activityControl is not consulted, so the result
            // comes only from the context.
            return studioWindow != null && studioWindow.ActivityHasSlides();
        }

        /// <summary>
        /// Create the bitmap image for the preview print given the current printing context.
        /// If there is an image to show current slide page, that image will be utilized.
        /// </summary>
        /// <param name="studioWindow">the context for ICreatePrintImage</param>
        /// <param name="printDocument">the current print document which can derive printing options from</param>
        /// <param name="documentName">the name of the document</param>
        /// <param name="printOptions">the preselected options for printing.</param>
        /// <param name="printActivity">do we need to print an activity if slides exist.</param>
        /// <param name="specificPages">if printing specific pages that were already created then we pass in the list of
        /// integers for each specific page to print. </param>
        /// <param name="currentPageImage">the image for the current slide page with build instructions, else null</param>
        /// <param name="printLayout">the layout for the print option</param>
        /// <param name="width">the width for the preview window</param>
        /// <param name="height">the height for the preview window</param>
        /// <param name="currentSlideWithBuildInstructions">is the current slide one that has build instructions.</param>
        /// <returns>the fully generated writeable bitmap.</returns>
        public static WriteableBitmap Preview(ICreatePrintImage studioWindow, PrintDialog printDocument, string documentName,
            PrintOptions printOptions, bool printActivity, List<int> specificPages, PrintLayout printLayout, 
            double width, double height, string currentPageImage, bool currentSlideWithBuildInstructions)
        {
            WriteableBitmap bitmap;
            // The slide position is read before any images are produced so it can be set back
            // after the preview has been rendered.
            SavedSlidePosition currentSlide = null;
            if (studioWindow != null)
            {
                currentSlide = studioWindow.GetCurrentSlideIndex();
            }

            // An existing page image is reused only when one is given and the current slide is not
            // showing build instructions. In every other case images must be generated, and that
            // needs the context.
            bool hasValidCurrentSlideImage = currentPageImage != null && !currentSlideWithBuildInstructions;

            string activityImagesFolder = null;

            if (!hasValidCurrentSlideImage)
            {
                if (studioWindow == null)
                {
                    // Nothing can generate images without a context, so there is no preview.
                    return null;
                }
                // A folder under the temp path named with a new GUID keeps this preview's images
                // apart from other runs, and the whole folder is deleted after rendering.
                activityImagesFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
                if (!Directory.Exists(activityImagesFolder))
                {
                    Directory.CreateDirectory(activityImagesFolder);
                }
            }
            IEnumerator<string> activityImagesEnumerator;
            // Holds the number of images per page for the layout: 1, 2, 4 or 6, shared by each
            // portrait variant and its landscape variant. A layout not listed leaves -1, which is
            // passed to the context unchanged.
            int maxImages = -1;
            switch (printLayout)
            {
                case PrintLayout.SingleLandscape:
                case PrintLayout.Single:
                    maxImages = 1;
                    break;
                case PrintLayout.DoubleLandscape:
                case PrintLayout.Double:
                    maxImages = 2;
                    break;
                case PrintLayout.QuadrupleLandscape:
                case PrintLayout.Quadruple:
                    maxImages = 4;
                    break;
                case PrintLayout.SextupleLandscape:
                case PrintLayout.Sextuple:
                    maxImages = 6;
                    break;
            }

            if (!hasValidCurrentSlideImage)
            {
                // The context writes the page images into the temp folder, and the enumerator
                // comes back already positioned on the first file. No progress callback is passed,
                // and the bool result is not used here.
                WriteOutImages(studioWindow, studioWindow.GetActivityControl(), activityImagesFolder, out activityImagesEnumerator,
                    printOptions, specificPages, maxImages, null,
                    currentSlideWithBuildInstructions, currentSlide);
            }
            else
            {
                // Reuses the files beside the given image. Every file in that folder is enumerated
                // in the order the file system returns them, not necessarily starting with
                // currentPageImage. The enumerator is moved onto the first file so OnPrint finds a
                // Current. This folder is not deleted, because the cleanup below runs only for
                // generated images.
                IEnumerable<string> dirEntries = Directory.EnumerateFiles(Path.GetDirectoryName(currentPageImage));
                activityImagesEnumerator = dirEntries.GetEnumerator();
                activityImagesEnumerator.MoveNext();
            }
            
            Grid pageVisual;

            // Only the first page is built. forPreview true keeps the grid aligned top-left and
            // skips the landscape rotation. At most the layout's number of files is taken, and any
            // further files stay unread.
            OnPrint(activityImagesEnumerator, out pageVisual, new Size(width, height), printLayout, true);
            // The bitmaps were already read fully into memory, so ending the directory enumeration
            // here does not affect the page visual.
            activityImagesEnumerator.Dispose();
            if (studioWindow != null)
            {
                // The context renders the page grid to a bitmap. The slide position read at the
                // start is then set back through the same context.
                bitmap = studioWindow.CreatePrintPreviewImage(pageVisual);
                studioWindow.SetCurrentSlideIndex(currentSlide);

                if (!hasValidCurrentSlideImage)
                {
                    // Files are deleted first because Directory.Delete without recursion fails on
                    // a folder that still has entries. Any failure is swallowed, so the preview
                    // that was already rendered is still returned, and the folder may remain in
                    // the temp path.
                    try
                    {
                        foreach (string image in Directory.EnumerateFiles(activityImagesFolder))
                        {
                            File.Delete(image);
                        }
                        Directory.Delete(activityImagesFolder);
                    }
                    catch 
                    {}
                }
            }
            else
            {
                // Reached only with a reusable current image and no context: the page visual was
                // built, but nothing is available to render it.
                bitmap = null;
            }
            
            return bitmap;
        }

        /// <summary>
        /// Has the ICreatePrintImage context write the activity images into the output folder
        /// and returns an enumerator over the written files.
        /// </summary>
        /// <param name="studioWindow">the ICreatePrintImageContext</param>
        /// <param name="activityControl">the actual activity to capture</param>
        /// <param name="activityImagesFolder">the path to the output folder.</param>
        /// <param name="activityImages">the images as an IEnumerator inside a directory</param>
        /// <param name="printOptions">the print options currently set by teacher, etc</param>
        /// <param name="specificPages">if specific pages are selected then we need to create visuals for those pages to print from.</param>
        /// <param name="maxImages">the maxImages to print.</param>
        /// <param name="updateUIActionValueMax">an action that takes a value and max value setting</param>
        /// <param name="currentSlideWithBuildInstructions">is the current model one where we are showing the build instructions
        /// if not then we need to create a visual of that model for printing.</param>
        /// <param name="currentSlide">the selected model to print out if we are not showing the build instructions.</param>
        /// <returns>true if any images were written.</returns>
        public static bool WriteOutImages(ICreatePrintImage studioWindow, FrameworkElement activityControl,
            string activityImagesFolder, out IEnumerator<string> activityImages, PrintOptions printOptions, 
            List<int> specificPages, int maxImages, Action<int, int> updateUIActionValueMax,
            bool currentSlideWithBuildInstructions, SavedSlidePosition currentSlide)
        {
            // Stays null when there is no context, so such a caller gets false and a null
            // enumerator.
            activityImages = null;
            if (studioWindow != null)
            {
                // The context chooses and captures the pages from the options, the specific page
                // list, maxImages, the build-instruction flag and the slide position, and it
                // receives the value/max callback, which is null when called from Preview.
                studioWindow.PrintActivityImages(activityControl, printOptions, activityImagesFolder, specificPages, maxImages, updateUIActionValueMax,
                    currentSlideWithBuildInstructions, currentSlide);
                // The folder is listed twice: Count walks it once for the result, and
                // GetEnumerator starts a second walk that the caller consumes.
                IEnumerable<string> dirEntries = Directory.EnumerateFiles(activityImagesFolder);
                int entries = dirEntries.Count();
                activityImages = dirEntries.GetEnumerator();
                // Moving onto the first file is needed because OnPrint reads Current straight away
                // and treats null as meaning no images are left.
                activityImages.MoveNext();
                // Returns true when at least one file was written; the enumerator is handed back
                // either way.
                return entries != 0;
            }
            return false;
        }

        /// <summary>
        /// Called on each page.
        /// </summary>
        /// <param name="activityImages">the activity images</param>
        /// <param name="pageVisual">the page visual for output</param>
        /// <param name="printableArea">the printable area of the selected orientation.</param>
        /// <param name="printLayout">the current print layout to help position the children of the grid.</param>
        /// <param name="forPreview">is this for the preview.</param>
        /// <returns>true if there is more data to load, else false</returns>
        public static bool OnPrint(IEnumerator<string> activityImages, out Grid pageVisual, Size printableArea, PrintLayout printLayout, bool forPreview)
        {
            pageVisual = null;
            // An exhausted or empty enumerator produces no page: pageVisual stays null and false
            // is returned, which also ends a loop over pages.
            if (activityImages.Current == null)
            {
                return false;
            }
            // The root is a square whose side is the longer printable side, so it can hold the
            // page in either orientation. For example, 816 by 1056 gives a 1056 by 1056 root.
            double X3EditingCanvasEdge = Math.Max(printableArea.Height, printableArea.Width);

            Grid printRoot = new Grid()
            {
                Width = X3EditingCanvasEdge,
                Height = X3EditingCanvasEdge
            };

            // The flow direction comes from the application resources, so a right-to-left setting
            // mirrors the page in the same way as the app. The unboxing cast throws if that
            // resource is missing.
            printRoot.FlowDirection = (FlowDirection)Application.Current.Resources["ApplicationFlowDirection"];
            // This inner grid holds the images. It starts aligned top-left in the square root,
            // which leaves empty space to the right or below when the page is not square.
            Grid toPrint = new Grid()
            {
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Top
            };

            // Set from the layout below. A layout not listed keeps 0, so no images load, and no
            // case of the later switch touches loadedImages.
            int maxImages = 0;

            if (!forPreview)
            {
                // Only real printing takes its horizontal alignment from the application resource;
                // the preview always stays left aligned.
                toPrint.HorizontalAlignment = (HorizontalAlignment)Application.Current.Resources["ApplicationFlowAlignment"];
            }

            // Portrait layouts use the printable area as it is. Landscape layouts swap width and
            // height so the grid is laid out wide; for example, 816 by 1056 becomes 1056 by 816.
            if (printLayout == PrintLayout.Single || printLayout == PrintLayout.Double || printLayout == PrintLayout.Quadruple ||
                printLayout == PrintLayout.Sextuple)
            {
                toPrint.Width = printableArea.Width;
                toPrint.Height = printableArea.Height;
            }
            else
            {
                toPrint.Width = printableArea.Height;
                toPrint.Height = printableArea.Width;

                // Only real printing turns the wide landscape grid onto the page; the preview
                // shows it unrotated.
                if (!forPreview)
                {
                    TransformGroup rotateRight = new TransformGroup();
                    // A 90 degree turn about the grid centre leaves a box of the swapped size
                    // centred on the same point, so it sticks out by half the size difference on
                    // each axis. Example: a grid of 1056 by 816 turned about (528, 408) covers x
                    // from 120 to 936 and y from -120 to 936.
                    RotateTransform rotateMatrix = new RotateTransform()
                        {
                            Angle = 90,
                            CenterX = toPrint.Width / 2,
                            CenterY = toPrint.Height / 2
                        };

                    TranslateTransform translateMatrix;
                    if (toPrint.HorizontalAlignment == System.Windows.HorizontalAlignment.Left)
                    {
                        // The shift moves the turned box back onto the printable area. With the
                        // numbers above, X = -(528 - 408) = -120 and Y = -(408 - 528) = 120, which
                        // gives x from 0 to 816 and y from 0 to 1056.
                        translateMatrix = new TranslateTransform()
                            {
                                X = -((toPrint.Width / 2) - (toPrint.Height / 2)),
                                Y = -((toPrint.Height / 2) - (toPrint.Width / 2))
                            };
                    }
                    else
                    {
                        // When the grid is not left aligned, the X shift has the same size but the
                        // opposite sign, +120 in the example, and Y is unchanged.
                        translateMatrix = new TranslateTransform()
                        {
                            X = ((toPrint.Width / 2) - (toPrint.Height / 2)),
                            Y = -((toPrint.Height / 2) - (toPrint.Width / 2))
                        };
                    }
                            
                    // Children of a TransformGroup apply in order, so the turn about the centre
                    // comes first and the shift then corrects where it lands; swapping the two
                    // would move the shifted box around the wrong point.
                    rotateRight.Children.Add(rotateMatrix);
                    rotateRight.Children.Add(translateMatrix);
                    toPrint.RenderTransform = rotateRight;
                }
            }

            printRoot.Children.Add(toPrint);
            // Star rows and columns split the grid evenly. Portrait pages stack cells: 2 rows for
            // two images, 2 by 2 for four, and 3 rows by 2 columns for six. Landscape pages spread
            // them wide: 2 columns for two, 2 by 2 for four, and 2 rows by 3 columns for six.
            // Single layouts get no definitions and use the whole grid.
            switch (printLayout)
            {
                case PrintLayout.Single:
                    {
                        maxImages = 1;
                        break;
                    }
                case PrintLayout.Double:
                    {
                        maxImages = 2;
                        toPrint.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) });
                        toPrint.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) });
                        break;
                    }
                case PrintLayout.Quadruple:
                    {
                        maxImages = 4;
                        toPrint.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) });
                        toPrint.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) });
                        toPrint.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
                        toPrint.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
                        break;
                    }
                case PrintLayout.Sextuple:
                    {
                        maxImages = 6;
                        toPrint.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) });
                        toPrint.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) });
                        toPrint.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) });
                        toPrint.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
                        toPrint.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
                        break;
                    }
                case PrintLayout.SingleLandscape:
                    {
                        maxImages = 1;
                        break;
                    }
                case PrintLayout.DoubleLandscape:
                    {
                        maxImages = 2;
                        toPrint.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
                        toPrint.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
                        break;
                    }
                case PrintLayout.QuadrupleLandscape:
                    {
                        maxImages = 4;
                        toPrint.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) });
                        toPrint.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) });
                        toPrint.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
                        toPrint.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
                        break;
                    }
                case PrintLayout.SextupleLandscape:
                    {
                        maxImages = 6;
                        toPrint.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) });
                        toPrint.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) });
                        toPrint.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
                        toPrint.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
                        toPrint.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
                        break;
                    }
            }

            List<Image> loadedImages = new List<Image>();
            // Takes at most maxImages files and stops early when Current turns null, so the last
            // page may hold fewer images than its layout has cells.
            for (int i = 0; activityImages.Current != null && i < maxImages; i++)
            {
                // Each file is read fully into memory before decoding, so the image keeps no
                // handle on the file, and the folder can be deleted later.
                BitmapImage bitmap = BitmapImageFromByteArray(File.ReadAllBytes(activityImages.Current));

				// BeginInvoke only queues this call, so LoadImage runs later on the main window's
				// dispatcher, possibly after this method has returned. The cast requires the main
				// window to implement IHaveImageLoader.
				Application.Current.MainWindow.Dispatcher.BeginInvoke(() =>
				{
					// this is to work around accidental unloaded images when entering fullscreen mode
					// which will keep a reference if its in the cache loader
					((NationalInstruments.X3.PluginInterfaces.IHaveImageLoader)Application.Current.MainWindow)
						.LoadImage(bitmap);
				});
	
                // Uniform stretch keeps the aspect ratio, and setting MaxWidth and MaxHeight to
                // the pixel size stops the image from growing past its native size; a larger cell
                // leaves empty space around it.
                Image currentPageToPrint = new Image()
                {
                    Source = bitmap,
                    Stretch = Stretch.Uniform,
                    MaxWidth = bitmap.PixelWidth,
                    MaxHeight = bitmap.PixelHeight,
                    Margin = new Thickness(1)
                };
                loadedImages.Add(currentPageToPrint);
                // Advancing here leaves the enumerator on the first image of the next page, which
                // both the next OnPrint call and the return value rely on.
                activityImages.MoveNext();
            }

            // Cells are filled in load order. loadedImages[0] always exists, because the early
            // return guarantees a Current and every listed layout loads at least one image. Later
            // slots are filled only when that many images were loaded.
            switch (printLayout)
            {
                case PrintLayout.Single:
                    {
                        // A single image goes in unboxed and fills the whole grid, while the
                        // multi-image layouts wrap each image in a 1-unit black border so the
                        // cells are visibly separate.
                        toPrint.Children.Add(loadedImages[0]);
                        break;
                    }
                case PrintLayout.Double:
                    {
                        Border boxedCurrentPageToPrint = new Border()
                        {
                            BorderBrush = Brushes.Black,
                            Margin = new Thickness(1),
                            BorderThickness = new Thickness(1)
                        };
                        boxedCurrentPageToPrint.Child = loadedImages[0];
                        toPrint.Children.Add(boxedCurrentPageToPrint);

                        if (loadedImages.Count > 1)
                        {
                            Border boxedNextPageToPrint = new Border()
                            {
                                BorderBrush = Brushes.Black,
                                Margin = new Thickness(1),
                                BorderThickness = new Thickness(1)
                            };
                            boxedNextPageToPrint.Child = loadedImages[1];
                            // The second image goes into row 1 of the two stacked rows; the first
                            // stays in row 0 because Grid.Row defaults to 0.
                            Grid.SetRow(boxedNextPageToPrint, 1);
                            toPrint.Children.Add(boxedNextPageToPrint);
                        }
				
                        break;
                    }
                case PrintLayout.Quadruple:
                    {					
                        Border boxedCurrentPageToPrint = new Border()
                        {
                            BorderBrush = Brushes.Black,
                            Margin = new Thickness(1),
                            BorderThickness = new Thickness(1)
                        };
                        // Positions run row by row: image 0 at row 0 column 0, image 1 at column
                        // 1, image 2 at row 1, and image 3 at row 1 column 1.
                        boxedCurrentPageToPrint.Child = loadedImages[0];
                        toPrint.Children.Add(boxedCurrentPageToPrint);

                        if (loadedImages.Count > 1)
                        {
                            Border boxedNextPageToPrint = new Border()
                            {
                                BorderBrush = Brushes.Black,
                                Margin = new Thickness(1),
                                BorderThickness = new Thickness(1)
                            };
                            boxedNextPageToPrint.Child = loadedImages[1];
                            Grid.SetColumn(boxedNextPageToPrint, 1);
                            toPrint.Children.Add(boxedNextPageToPrint);
                        }

                        if (loadedImages.Count > 2)
                        {
                            Border boxedNextPageToPrint = new Border()
                            {
                                BorderBrush = Brushes.Black,
                                Margin = new Thickness(1),
                                BorderThickness = new Thickness(1)
                            };
                            boxedNextPageToPrint.Child = loadedImages[2];
                            Grid.SetRow(boxedNextPageToPrint, 1);
                            toPrint.Children.Add(boxedNextPageToPrint);
                        }

                        if (loadedImages.Count > 3)
                        {
                            Border boxedNextPageToPrint = new Border()
                            {
                                BorderBrush = Brushes.Black,
                                Margin = new Thickness(1),
                                BorderThickness = new Thickness(1)
                            };
                            boxedNextPageToPrint.Child = loadedImages[3];
                            Grid.SetColumn(boxedNextPageToPrint, 1);
                            Grid.SetRow(boxedNextPageToPrint, 1);
                            toPrint.Children.Add(boxedNextPageToPrint);
                        }

                        break;
                    }
                case PrintLayout.Sextuple:
                    {
                        Border boxedCurrentPageToPrint = new Border()
                        {
                            BorderBrush = Brushes.Black,
                            Margin = new Thickness(1),
                            BorderThickness = new Thickness(1)
                        };
                        // Three rows of two cells: images 0 and 1 go in row 0, images 2 and 3 in
                        // row 1, and images 4 and 5 in row 2.
                        boxedCurrentPageToPrint.Child = loadedImages[0];
                        toPrint.Children.Add(boxedCurrentPageToPrint);

                        if (loadedImages.Count > 1)
                        {
                            Border boxedNextPageToPrint = new Border()
                            {
                                BorderBrush = Brushes.Black,
                                Margin = new Thickness(1),
                                BorderThickness = new Thickness(1)
                            };
                            boxedNextPageToPrint.Child = loadedImages[1];
                            Grid.SetColumn(boxedNextPageToPrint, 1);
                            toPrint.Children.Add(boxedNextPageToPrint);
                        }

                        if (loadedImages.Count > 2)
                        {
                            Border boxedNextPageToPrint = new Border()
                            {
                                BorderBrush = Brushes.Black,
                                Margin = new Thickness(1),
                                BorderThickness = new Thickness(1)
                            };
                            boxedNextPageToPrint.Child = loadedImages[2];
                            Grid.SetRow(boxedNextPageToPrint, 1);
                            toPrint.Children.Add(boxedNextPageToPrint);
                        }

                        if (loadedImages.Count > 3)
                        {
                            Border boxedNextPageToPrint = new Border()
                            {
                                BorderBrush = Brushes.Black,
                                Margin = new Thickness(1),
                                BorderThickness = new Thickness(1)
                            };
                            boxedNextPageToPrint.Child = loadedImages[3];
                            Grid.SetColumn(boxedNextPageToPrint, 1);
                            Grid.SetRow(boxedNextPageToPrint, 1);
                            toPrint.Children.Add(boxedNextPageToPrint);
                        }

                        if (loadedImages.Count > 4)
                        {
                            Border boxedNextPageToPrint = new Border()
                            {
                                BorderBrush = Brushes.Black,
                                Margin = new Thickness(1),
                                BorderThickness = new Thickness(1)
                            };
                            boxedNextPageToPrint.Child = loadedImages[4];
                            Grid.SetRow(boxedNextPageToPrint, 2);
                            toPrint.Children.Add(boxedNextPageToPrint);
                        }

                        if (loadedImages.Count > 5)
                        {
                            Border boxedNextPageToPrint = new Border()
                            {
                                BorderBrush = Brushes.Black,
                                Margin = new Thickness(1),
                                BorderThickness = new Thickness(1)
                            };
                            boxedNextPageToPrint.Child = loadedImages[5];
                            Grid.SetColumn(boxedNextPageToPrint, 1);
                            Grid.SetRow(boxedNextPageToPrint, 2);
                            toPrint.Children.Add(boxedNextPageToPrint);
                        }

                        break;
                    }
                case PrintLayout.SingleLandscape:
                    {
                        // Same as Single: the image alone, with no border, across the whole wide
                        // grid.
                        toPrint.Children.Add(loadedImages[0]);
                        break;
                    }
                case PrintLayout.DoubleLandscape:
                    {
                        Border boxedCurrentPageToPrint = new Border()
                        {
                            BorderBrush = Brushes.Black,
                            Margin = new Thickness(1),
                            BorderThickness = new Thickness(1)
                        };
                        // The two images sit side by side in columns 0 and 1, instead of in the
                        // stacked rows used by the portrait Double layout.
                        boxedCurrentPageToPrint.Child = loadedImages[0];
                        toPrint.Children.Add(boxedCurrentPageToPrint);

                        if (loadedImages.Count > 1)
                        {
                            Border boxedNextPageToPrint = new Border()
                            {
                                BorderBrush = Brushes.Black,
                                Margin = new Thickness(1),
                                BorderThickness = new Thickness(1)
                            };
                            boxedNextPageToPrint.Child = loadedImages[1];
                            Grid.SetColumn(boxedNextPageToPrint, 1);
                            toPrint.Children.Add(boxedNextPageToPrint);
                        }
                        break;
                    }
                case PrintLayout.QuadrupleLandscape:
                    {					
                        Border boxedCurrentPageToPrint = new Border()
                        {
                            BorderBrush = Brushes.Black,
                            Margin = new Thickness(1),
                            BorderThickness = new Thickness(1)
                        };
                        // The same 2 by 2 placement as Quadruple; only the grid's swapped width
                        // and height differ.
                        boxedCurrentPageToPrint.Child = loadedImages[0];
                        toPrint.Children.Add(boxedCurrentPageToPrint);

                        if (loadedImages.Count > 1)
                        {
                            Border boxedNextPageToPrint = new Border()
                            {
                                BorderBrush = Brushes.Black,
                                Margin = new Thickness(1),
                                BorderThickness = new Thickness(1)
                            };
                            boxedNextPageToPrint.Child = loadedImages[1];
                            Grid.SetColumn(boxedNextPageToPrint, 1);
                            toPrint.Children.Add(boxedNextPageToPrint);
                        }

                        if (loadedImages.Count > 2)
                        {
                            Border boxedNextPageToPrint = new Border()
                            {
                                BorderBrush = Brushes.Black,
                                Margin = new Thickness(1),
                                BorderThickness = new Thickness(1)
                            };
                            boxedNextPageToPrint.Child = loadedImages[2];
                            Grid.SetRow(boxedNextPageToPrint, 1);
                            toPrint.Children.Add(boxedNextPageToPrint);
                        }

                        if (loadedImages.Count > 3)
                        {
                            Border boxedNextPageToPrint = new Border()
                            {
                                BorderBrush = Brushes.Black,
                                Margin = new Thickness(1),
                                BorderThickness = new Thickness(1)
                            };
                            boxedNextPageToPrint.Child = loadedImages[3];
                            Grid.SetColumn(boxedNextPageToPrint, 1);
                            Grid.SetRow(boxedNextPageToPrint, 1);
                            toPrint.Children.Add(boxedNextPageToPrint);
                        }

                        break;
                    }
                case PrintLayout.SextupleLandscape:
                    {
                        Border boxedCurrentPageToPrint = new Border()
                        {
                            BorderBrush = Brushes.Black,
                            Margin = new Thickness(1),
                            BorderThickness = new Thickness(1)
                        };
                        // Two rows of three cells: images 0 to 2 fill columns 0 to 2 of row 0, and
                        // images 3 to 5 fill row 1.
                        boxedCurrentPageToPrint.Child = loadedImages[0];
                        toPrint.Children.Add(boxedCurrentPageToPrint);

                        if (loadedImages.Count > 1)
                        {
                            Border boxedNextPageToPrint = new Border()
                            {
                                BorderBrush = Brushes.Black,
                                Margin = new Thickness(1),
                                BorderThickness = new Thickness(1)
                            };
                            boxedNextPageToPrint.Child = loadedImages[1];
                            Grid.SetColumn(boxedNextPageToPrint, 1);
                            toPrint.Children.Add(boxedNextPageToPrint);
                        }

                        if (loadedImages.Count > 2)
                        {
                            Border boxedNextPageToPrint = new Border()
                            {
                                BorderBrush = Brushes.Black,
                                Margin = new Thickness(1),
                                BorderThickness = new Thickness(1)
                            };
                            boxedNextPageToPrint.Child = loadedImages[2];
                            Grid.SetColumn(boxedNextPageToPrint, 2);
                            toPrint.Children.Add(boxedNextPageToPrint);
                        }

                        if (loadedImages.Count > 3)
                        {
                            Border boxedNextPageToPrint = new Border()
                            {
                                BorderBrush = Brushes.Black,
                                Margin = new Thickness(1),
                                BorderThickness = new Thickness(1)
                            };
                            boxedNextPageToPrint.Child = loadedImages[3];
                            Grid.SetRow(boxedNextPageToPrint, 1);
                            toPrint.Children.Add(boxedNextPageToPrint);
                        }

                        if (loadedImages.Count > 4)
                        {
                            Border boxedNextPageToPrint = new Border()
                            {
                                BorderBrush = Brushes.Black,
                                Margin = new Thickness(1),
                                BorderThickness = new Thickness(1)
                            };
                            boxedNextPageToPrint.Child = loadedImages[4];
                            Grid.SetColumn(boxedNextPageToPrint, 1);
                            Grid.SetRow(boxedNextPageToPrint, 1);
                            toPrint.Children.Add(boxedNextPageToPrint);
                        }

                        if (loadedImages.Count > 5)
                        {
                            Border boxedNextPageToPrint = new Border()
                            {
                                BorderBrush = Brushes.Black,
                                Margin = new Thickness(1),
                                BorderThickness = new Thickness(1)
                            };
                            boxedNextPageToPrint.Child = loadedImages[5];
                            Grid.SetColumn(boxedNextPageToPrint, 2);
                            Grid.SetRow(boxedNextPageToPrint, 1);
                            toPrint.Children.Add(boxedNextPageToPrint);
                        }

                        break;
                    }
            }
			
            // The square root is returned rather than the inner grid, so the caller gets the
            // images together with the flow direction and any rotation.
            pageVisual = printRoot;
            // True while files remain, which tells the caller that another page can be built from
            // the same enumerator.
            return activityImages.Current != null;
        }

        /// <summary>
        /// Convert a byte array to a bitmap image
        /// </summary>
        /// <param name="data">byte array of the bitmap data</param>
        /// <returns>a bitmap image built off of the data provided</returns>
        static BitmapImage BitmapImageFromByteArray(byte[] data)
        {
            // The stream is disposed once EndInit returns (the bitmap is loaded then), so the data must already be consumed
            // at that point. PixelWidth is read from the result right after.
            BitmapImage bi = new BitmapImage();
            using (MemoryStream m = new MemoryStream(data))
            {
                bi.BeginInit();
                bi.CacheOption = BitmapCacheOption.OnLoad;
                bi.StreamSource = m;
                bi.EndInit();
            }
            return bi;
        }
		
        /// <summary>
        /// Called when printing is done
        /// </summary>
        /// <param name="activityImagesFolder">the root folder, activityimagesfolder </param>
        public static void OnEndPrint(string activityImagesFolder)
        {
            // Remove the folder and files on task completion
            try
            {
                // Files are deleted one by one first because Directory.Delete without recursion
                // refuses a non-empty folder. Any failure, such as a missing folder or a file
                // still in use, is swallowed and leaves the remaining entries in place.
                foreach (string image in Directory.EnumerateFiles(activityImagesFolder))
                {
                    File.Delete(image);
                }
                Directory.Delete(activityImagesFolder);
            }
            catch {}
        }

        /// <summary>
        /// utility function to parse specific pages, helps with finding 1,3-5,6 and other entries
        /// </summary>
        /// <param name="pages">the string to help figure out the specific pages that contain discrete numbers and ranges.</param>
        /// <param name="studioWindow">in ICreatePrintImage.</param>
        /// <returns>a list of page numbers to print.</returns>
        public static List<int> ParseSpecificPages(ICreatePrintImage studioWindow, string pages)
        {
            if (studioWindow != null)
            {
                // Parsing is left to the context, which turns input such as 1,3-5,6 into page
                // numbers. Without a context the result is null rather than an empty list, so
                // callers must check for null.
                return studioWindow.ParseSpecificPages(pages);
            }

            return null;
        }
    }
}
