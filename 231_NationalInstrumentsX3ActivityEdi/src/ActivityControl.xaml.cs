/*
 * Hosts a guided-help activity in a WPF control and does four jobs: it swaps an editor or viewer
 * child to match edit mode, builds missing slide thumbnails in the background, parses page lists,
 * and renders slides to numbered JPG files for printing. Thumbnail work is gated by the `_loaded`
 * and `_dataContextLoaded` flags and the bound `EditMode` and `Minimized` values. It runs as a
 * dispatcher timer that renders one thumbnail per tick, and each restart first tears down the
 * previous timer. `ConfigTokens` is filled only by the import step in the first `Loaded` handler,
 * and the print paths read it. Printing runs either directly on the UI thread or from a worker
 * thread that hands each navigate, render and cleanup step to the dispatcher, waiting on one
 * shared `AutoResetEvent`.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using NationalInstruments.Core;
using NationalInstruments.GuidedHelpFramework.Interfaces;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.GuidedHelpFramework.Model.SimpleData;
using NationalInstruments.GuidedHelpFramework.ViewModel;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.Base.View;
using static NationalInstruments.X3.Shared.X3Log;

using System.IO;
using System.Threading;
using System.Windows.Threading;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
	/// <summary>
	/// Holds references to the editors and viewers for the activity
	/// </summary>
	public partial class ActivityControl : UserControl
	{
		/// <summary>
		/// True only while `DataContext` is a `GuidedHelpViewModel`. It is one of the gates checked
		/// by `SetupThumbnails`.
		/// </summary>
		private bool _dataContextLoaded;
		/// <summary>
		/// Set once the first `Loaded` handler has satisfied imports. Until then `SetupThumbnails`
		/// never starts a timer.
		/// </summary>
		private bool _loaded;

		/// <summary>
		/// Non-null only while thumbnail generation is running. `StopAnyOldThumbnailCreation` uses
		/// it as the "running" flag.
		/// </summary>
		private DispatcherTimer _thumbnailTimer;
		/// <summary>
		/// Lazy walk over parent and child thumbnails, advanced across timer ticks so the position
		/// is kept between them.
		/// </summary>
		private IEnumerator<SlideThumbnailData> _thumbnailEnumerator;
		/// <summary>
		/// The view model whose `Loading` flag was raised, kept so it is cleared on that same
		/// object even if `DataContext` changes meanwhile.
		/// </summary>
		private GuidedHelpViewModel _loadingViewModel;

		#region Properties

		/// <summary>
		/// Exposes the named element that mouse clicks send focus to when focus lies outside this
		/// control.
		/// </summary>
		public Button MagicFocusButton
		{
			get { return _magicFocusButton; }
		}

		public GridStretchUniform InternalGrid
		{
			get { return _gridStrechUniform; }
		}

		/// <summary>
		/// Filled by `SatisfyImportsOnce` in `ActivityControl_FirstLoaded` and stays null before
		/// that. Printing reads `TeacherVersion` and `PrintSlideTimeMS` from it.
		/// </summary>
		[Import]
		public ConfigTokens ConfigTokens { get; set; }

		#endregion

		public ActivityControl()
		{
			InitializeComponent();
			// WPF sets no property of the control's own class on its markup's root: bound here.
			SetBinding(EditModeProperty, new System.Windows.Data.Binding("EditMode"));
			SetBinding(MinimizedProperty, new System.Windows.Data.Binding("Minimized"));

			// The drop-shadow clip depends on `ActualWidth`, so it is rebuilt after every layout
			// pass.
			LayoutUpdated += ActivityControl_LayoutUpdated;

			// Two `Loaded` handlers: the first detaches itself and runs once, the second runs on
			// every load, including after the control is reattached to the tree.
			Loaded += ActivityControl_FirstLoaded;
			Loaded += ActivityControl_AnyLoaded;

			DataContextChanged += ActivityControl_DataContextChanged;

			GotFocus += ActivityControl_GotFocus;
			LostFocus += ActivityControl_LostFocus;
			MouseLeftButtonDown += ActivityControl_MouseLeftButtonDown;
		}

		/// <summary>
		/// Each load restarts thumbnail generation, which resumes by skipping thumbnails already
		/// made.
		/// </summary>
		private void ActivityControl_AnyLoaded(object sender, RoutedEventArgs e)
		{
			SetupThumbnails();
		}

		private void ActivityControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			object focusedElement = Keyboard.FocusedElement;
			// Focus counts as gone when nothing focusable is a `FrameworkElement` or the focused
			// element has no visual ancestor equal to this control. Moving focus to the hidden
			// button then pulls keyboard focus inside, which raises `GotFocus` and shows the
			// undo/redo buttons.
			bool focusIsGone = !(focusedElement is FrameworkElement) || !((FrameworkElement)focusedElement).GetVisualAncestors().Where(a => a == this).Any();
			if (focusIsGone)
			{
				_magicFocusButton.Focus();
			}
		}

		private void ActivityControl_GotFocus(object sender, RoutedEventArgs e)
		{
			_undoRedoButtonsCanvas.Visibility = Visibility.Visible;
		}

		private void ActivityControl_LostFocus(object sender, RoutedEventArgs e)
		{
			// Same test as the mouse handler: the buttons hide only when focus has actually left
			// the control, not when it moves between its own children.
			object focusedElement = Keyboard.FocusedElement;
			bool focusIsGone = !(focusedElement is FrameworkElement) || !((FrameworkElement)focusedElement).GetVisualAncestors().Where(a => a == this).Any();
			if (focusIsGone)
			{
				_undoRedoButtonsCanvas.Visibility = Visibility.Collapsed;
			}
		}

		private void ActivityControl_LayoutUpdated(object sender, EventArgs e)
		{
			// The clip is the union of everything below y=50 and a 30-pixel strip at the right of
			// the top band, so the shadow is hidden along the top except at the right edge. For
			// example, with `ActualWidth` 400 the strip starts at x=370; 6000 just reaches past
			// any real size.
			var g = new GeometryGroup();
			g.Children.Add(new RectangleGeometry { Rect = new Rect(0, 50, 6000, 6000) });
			g.Children.Add(new RectangleGeometry { Rect = new Rect(ActualWidth - 30, 0, 6000, 50) });
			_dropShadow.Clip = g;
		}

		#region Edit Mode related stuff

		public static readonly DependencyProperty EditModeProperty = DependencyProperty.Register(
			"EditMode",
			typeof(bool?),
			typeof(ActivityControl),
			new PropertyMetadata(null, UpdateActivityMode));

		public bool? EditMode
		{
			get { return (bool?)GetValue(EditModeProperty); }
			set { SetValue(EditModeProperty, value); }
		}

		public static void UpdateActivityMode(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
		{
			var ctl = (ActivityControl)dependencyObject;

			// A null value (unset or unbound) fails the `is bool` test and is ignored, so no
			// container is created until a real value arrives.
			if (!(e.NewValue is bool))
			{
				return;
			}
			bool editMode = (bool)e.NewValue;
			// `SetupThumbnails` restarts, or stops, generation because edit mode is one of its
			// gates.
			ctl.SetupThumbnails();

			ctl.UpdateVisual(editMode);
		}

        public static readonly DependencyProperty MinimizedProperty = DependencyProperty.Register(
            "Minimized",
            typeof(bool?),
            typeof(ActivityControl),
            new PropertyMetadata(null, UpdateMinimized));

        public bool? Minimized
        {
            get { return (bool?)GetValue(MinimizedProperty); }
            set { SetValue(MinimizedProperty, value); }
        }

        public static void UpdateMinimized(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var ctl = (ActivityControl)dependencyObject;

            // Null is ignored as with `EditMode`. Any real change re-evaluates the thumbnail
            // gates, stopping generation when minimized.
            if (!(e.NewValue is bool))
            {
                return;
            }

            ctl.SetupThumbnails();
        }

		private void UpdateVisual(bool editMode)
		{
			// Child 0 is kept as the fixed part of the grid. Child 1, the current editor or viewer
			// container, is replaced. `CreatePrintImage` relies on the viewer sitting at index 1.
			if (_gridStrechUniform.Children.Count == 2)
			{
				_gridStrechUniform.Children.RemoveAt(1);
			}

			if (editMode)
			{
				_gridStrechUniform.Children.Add(new ActivityEditorContainer());
			}
			else
			{
				_gridStrechUniform.Children.Add(new ActivityViewerContainer());
			}
		}

		#endregion // Edit Mode related stuff

		#region activity setup

		public void ActivityControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// Any other data context, including null, turns the flag off and `SetupThumbnails`
			// then stops generation.
			_dataContextLoaded = DataContext is GuidedHelpViewModel;
			SetupThumbnails();
		}

		private void ActivityControl_FirstLoaded(object sender, RoutedEventArgs e)
		{
			// Detaching here makes the import and minimize steps run only on the first load.
			Loaded -= ActivityControl_FirstLoaded;
			if (DocumentEditSite.DoNotUseMe(this))
			{
				return;
			}
			var editSite = DocumentEditSite.GetEditSite(this);
			// MEF fills the `[Import]` properties, notably `ConfigTokens`, from the host's
			// container.
			AttributedModelServices.SatisfyImportsOnce(editSite.Host.CompositionContainer, this);

			// An activity judged empty by `ActivityHasContent` starts minimized.
			if (ViewModel != null && !ActivityHasContent())
			{
				ViewModel.Minimized = true;
			}

            // `_loaded` is set after the imports so the `SetupThumbnails` call below can pass its
            // gates.
            _loaded = true;

			SetupThumbnails();
		}

		private void SetupThumbnails()
		{
			// Every call first tears down any running generation, so repeated triggers never leave
			// two timers running. A restart walks from the first thumbnail again, and slides that
			// already have one are skipped in the tick.
			StopAnyOldThumbnailCreation();

			// Generation runs only when `EditMode` is true, `Minimized` is false, the data context
			// is a view model and the first load has finished. Null for either bound value counts
			// as "don't run".
			if (EditMode == null || !(bool)EditMode || Minimized == null || (bool)Minimized || !_dataContextLoaded || !_loaded)
			{
				return;
			}

		    _loadingViewModel = ViewModel;
		    _loadingViewModel.Loading = true;
			_thumbnailTimer = new DispatcherTimer();
			// One thumbnail per 50 ms tick keeps the UI thread free between renders.
			_thumbnailTimer.Interval = TimeSpan.FromMilliseconds(50);
			_thumbnailEnumerator = GetSlideThumbnailData();
			_thumbnailTimer.Tick += _thumbnailTimer_Tick;
			_thumbnailTimer.Start();
		}

		private void _thumbnailTimer_Tick(object sender, EventArgs e)
		{
			SlideThumbnailData thumbToProcess = null;
			// The tick re-checks state on the view model itself, plus `InOpenFile`. If any of it
			// fails, or the control is not under an `IPage`, `thumbToProcess` stays null and
			// generation stops.
			if (ViewModel != null && !ViewModel.Minimized && ViewModel.EditMode && ViewModel.Model.InOpenFile && _thumbnailEnumerator != null)
			{
				//All this so we can find the visual tree
				//Have to find if we are in the visual tree right now
				bool inVisualTree = VisualTreeWalker.FindAncestorOfType<IPage>(this) != null;
				if (inVisualTree)
				{
					// Advances past entries that already have a thumbnail and stops at the first
					// one without. When the enumerator runs out, generation ends and `Loading` is
					// cleared.
					while (_thumbnailEnumerator.MoveNext())
					{
						if (_thumbnailEnumerator.Current.Thumbnail == null)
						{
							thumbToProcess = _thumbnailEnumerator.Current;
							break;
						}
					}
				}
			}

			if (thumbToProcess != null)
			{
				CreateThumbnail(thumbToProcess);
			}
			else
			{
				StopAnyOldThumbnailCreation();
			}
		}

		private void StopAnyOldThumbnailCreation()
		{
			if (_thumbnailTimer != null)
			{
				_thumbnailTimer.Stop();
				_thumbnailTimer = null;
				_thumbnailEnumerator = null;
                // ViewModel.Loading is cleared only here, and only when a timer was running, so
                // the flag pairs with the set in SetupThumbnails. It is cleared on the view model
                // it was set on.
                _loadingViewModel.Loading = false;
                _loadingViewModel = null;
			}
		}

		private IEnumerator<SlideThumbnailData> GetSlideThumbnailData()
		{
			// Depth-first order: each parent thumbnail is followed by its children before the next
			// parent. Nothing is read until the timer calls `MoveNext`.
			foreach (var slideThumbnail in ViewModel.SlideThumbnailData)
			{
				yield return slideThumbnail;

				foreach (var teacherSlideThumbnail in slideThumbnail.ChildrenThumbnails)
				{
					yield return teacherSlideThumbnail;
				}
			}
		}

		private void CreateThumbnail(SlideThumbnailData slideThumbnail)
		{
			// The slide is rendered off-screen in a white border sized to the slide's
			// `GuidedHelpSize`. Both small sizes get their own dimensions and any other size uses
			// the large one.
			Border preThumbnailDisplay = new Border();
			preThumbnailDisplay.Background = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
			preThumbnailDisplay.DataContext = new FakeViewModelForThumbnail() { EditMode = true };
			var tc = new TemplateControl();
			tc.DataContext = slideThumbnail.Slide;
			tc.TemplateUniqueID = slideThumbnail.Slide.TemplateData.UniqueID;
			
			if (slideThumbnail.Slide.SlideProperties.GuidedHelpSize == GuidedHelpSize.SmallHorizontal)
			{
				preThumbnailDisplay.Width = ActivitySizingHelper.SmallHorizontalWidth;
				preThumbnailDisplay.Height = ActivitySizingHelper.SmallHorizontalHeight;
			}
			else if (slideThumbnail.Slide.SlideProperties.GuidedHelpSize == GuidedHelpSize.SmallVertical)
			{
				preThumbnailDisplay.Width = ActivitySizingHelper.SmallVerticalWidth;
				preThumbnailDisplay.Height = ActivitySizingHelper.SmallVerticalHeight;
			}
			else
			{
				preThumbnailDisplay.Width = ActivitySizingHelper.LargeWidth;
				preThumbnailDisplay.Height = ActivitySizingHelper.LargeHeight;
			}
			preThumbnailDisplay.Child = tc;
			// The border must be in the tree and laid out before rendering, so it is added to
			// `TrashGrid` and measured and arranged at once by `UpdateLayout`.
			TrashGrid.Children.Add(preThumbnailDisplay);
			TrashGrid.UpdateLayout();
			try
			{
				
				//Slow operation
				var wb = ThumbnailHelper.CreateThumbnail(preThumbnailDisplay, 80, 47);
				if (wb != null)
				{
					slideThumbnail.Thumbnail = new WriteableBitmap(wb);
				}

				// A blank 80×47 bitmap stands in when rendering yields nothing, so the slide has a
				// non-null thumbnail and the tick's null check does not pick it again.
				if (slideThumbnail.Thumbnail == null)
				{
					var bmp = new WriteableBitmap(80, 47, 96, 96, PixelFormats.Pbgra32, null);
					slideThumbnail.Thumbnail = bmp;
				}
			}
			finally
			{
				// The temporary border is removed even when rendering throws, so `TrashGrid` does
				// not collect leftovers.
				TrashGrid.Children.Remove(preThumbnailDisplay);
			}

		}
		#endregion //activity setup

		#region helpers

      public List<int> ParseSpecificPages(string pages)
		{
			// Input containing anything but digits, commas and hyphens, spaces included, is
			// rejected with null. That makes the later `Replace` remove nothing, and an empty
			// string gives an empty list.
			var rx = new Regex("[^0-9,-]");

			if (rx.IsMatch(pages))
			{
				return null;
			}

			var studentIndices = new List<int>();
			if (!string.IsNullOrWhiteSpace(pages))
			{
				pages = rx.Replace(pages, (a) => string.Empty);

				// Entries are 1-based page numbers or inclusive ranges and are converted to
				// 0-based slide indices. For example, with 5 slides "1,3-4" gives [0,2,3].
				var pages42 = pages.Split(new[] { ',' });

				foreach (var s in pages42)
				{
					if (s.Contains('-'))
					{
						var range = s.Split(new[] { '-' });
						// A range is kept only when both ends parse and lie within the slides.
						// With 5 slides, "2-7" adds nothing because 7 is out of range. "5-3" also
						// adds nothing because the loop never runs, and "-3" fails to parse its
						// empty left side.
						if (range.Length == 2)
						{
							int lo;
							int hi;
							if (int.TryParse(range[0], out lo) && int.TryParse(range[1], out hi))
							{
								lo--;
								hi--;
								if (lo >= 0 && lo < ViewModel.Model.Slides.Count && hi >= 0 && hi < ViewModel.Model.Slides.Count)
								{
									for (int i = lo; i <= hi; i++)
									{
										studentIndices.Add(i);
									}
								}
							}
						}
					}
					else
					{
						int i;
						if (int.TryParse(s, out i))
						{
							i--;
							// Out-of-range single pages are dropped silently. Duplicates are kept
							// here and removed later by `Distinct` in `PrintActivityImages`.
							if (i >= 0 && i < ViewModel.Model.Slides.Count)
							{
								studentIndices.Add(i);
							}
						}
					}
				}
			}
			return studentIndices;
		}

		#endregion //helpers

		#region Printing

		public void GoToSlideForPrinting(int slideIndex, int? teacherSlideIndex, bool forPreview, int? buildInstructionIndex)
		{
			// `PrintMode` is raised before the index checks, so an early return leaves it set.
			// Every caller clears it in a `finally`.
			ViewModel.PrintMode = true;

			var slide = ViewModel.Model.Slides[slideIndex];

			if (teacherSlideIndex != null && (teacherSlideIndex.Value < 0 || teacherSlideIndex.Value >= slide.ChildrenSlides.Count))
			{
				return;
			}

			if (slideIndex < 0 || slideIndex >= ViewModel.Model.Slides.Count)
			{
				return;
			}

			ViewModel.Minimized = false;
			// With `EditMode` false the view model is in viewer mode, which `CreatePrintImage`
			// needs for its viewer container.
			ViewModel.EditMode = false;

			// When the target top-level slide is already current, it is cleared first so the
			// `GoToSlide` below is a real navigation rather than a move to the slide already
			// shown.
			if (ViewModel.CurrentParentStudentSlide == null && ViewModel.Model.Slides[ViewModel.CurrentSlideIndex] == slide)
			{
				ViewModel.ClearCurrentSlide();
			}

			if (teacherSlideIndex == null)
			{
				ViewModel.GoToSlide(null, slide);
			}
			else
			{
				var studentSlide = slide.ChildrenSlides[teacherSlideIndex.Value];
				ViewModel.GoToSlide(slide, studentSlide);
			}

			//setup the build instructions if applicable
			if (buildInstructionIndex != null)
			{
				var curslide = ViewModel.CurrentSlide;
				// Requires the slide reached to have a "BuildInstructions" part; `First` throws
				// otherwise. The index picks which build image the printed page shows.
				var build = (BuildInstructionsSimpleData)curslide.TemplateData.TemplateParts.Where(a => a.UniqueID == "BuildInstructions").First();
				build.CurrentImageIndex = buildInstructionIndex.Value;
			}

			// Forces layout now so the next render captures the slide just navigated to.
			UpdateLayout();
		}

		public WriteableBitmap CreatePrintImage()
		{
			//render the current slide
			try
			{
				// Expects child 1 to be the viewer container and renders its slide content grid at
				// its current size. Any failure, such as a wrong container type or a zero size,
				// yields a 1×1 blank image instead.
				var parent = (ActivityViewerContainer)InternalGrid.Children[1];
				var preThumbnailDisplay = parent.ActivityViewerSlideView.SlideContentGrid;
				return new WriteableBitmap(ThumbnailHelper.CreateThumbnail(preThumbnailDisplay, (int)preThumbnailDisplay.ActualWidth, (int)preThumbnailDisplay.ActualHeight));
			}
			catch
			{
				//fail gracefully
				return new WriteableBitmap(1, 1, 96, 96, PixelFormats.Pbgra32, null);
			}
			finally
			{
				ViewModel.PrintMode = false;
			}
		}

        /// <summary>
        /// Prints the current slide and returns the filename of the printed image
        /// </summary>
        public string PrintCurrentPage(PrintOptions options, string currentPageTempFolder)
        {
            // A `maxImages` of 0 with `earlyCurrentPagePrint` set writes one image of the view as
            // shown, ignoring build instructions, as "000000.jpg".
            InternalPrintCurrentPage(options, currentPageTempFolder, 0, true);
            try
            {
                // Returns whichever file the folder lists first. An empty or missing folder makes
                // the call throw, which is turned into null.
                return Directory.EnumerateFiles(currentPageTempFolder).First();
            }
            catch
            {
                return null;
            }
        }

        private void InternalPrintCurrentPage(PrintOptions options, string activityImagesFolder, int maxImages, bool earlyCurrentPagePrint)
        {
            var pageCounter = 0;

            // With no parent set, `CurrentSlideIndex` indexes the top-level slides. Otherwise it
            // indexes the children of `CurrentParentStudentSlide`.
            var slideIndex = ViewModel.CurrentSlideIndex;

            if (ViewModel.CurrentParentStudentSlide == null)
            {
                var slide = ViewModel.Model.Slides[slideIndex];
                // No event is passed and `maxImages` is 0, so `CreateSlideImage` takes its direct
                // branch, which leaves edit mode without navigating; the progress callback does
                // nothing.
                CreateSlideImage(options, activityImagesFolder, pageCounter, slideIndex, null, slide, true, maxImages, (a, b) => { }, 0, null, earlyCurrentPagePrint);
                return;
            }
            
            var parentSlideIndex = ViewModel.Model.Slides.IndexOf(ViewModel.CurrentParentStudentSlide);
            var parentSlide = ViewModel.Model.Slides[parentSlideIndex];
            var studentSlide = parentSlide.ChildrenSlides[slideIndex];
            CreateSlideImage(options, activityImagesFolder, pageCounter, parentSlideIndex, slideIndex, studentSlide, true, maxImages, (a, b) => { }, 0, null, earlyCurrentPagePrint);
        }
		
        public void PrintActivityImages(PrintOptions options, string activityImagesFolder, List<int> specificPages, int maxImages, Action<int, int> updateUIActionValueMax, bool currentSlideWithBuildInstructions, SavedSlidePosition currentSlide)
		{
			//create the images for each printable slide in GH.
			var async = maxImages > 0;
			AutoResetEvent are = null;
			GuidedHelpModel model = null;
			if (!async)
			{
				are = new AutoResetEvent(false);
				this.Dispatcher.BeginInvoke(new Action(() =>
				{
					model = ViewModel.Model;
					are.Set();
				}));
				are.WaitOne();
			}
			else
			{
				model = ViewModel.Model;
			}

			var indexList = new List<int>();
			var pageCounter = 0;

			if (!currentSlideWithBuildInstructions)
			{
				if (options[PrintOption.AllPages])
				{
					//just count the entire activity
					for (int i = 0; i < model.Slides.Count; i++)
					{
						indexList.Add(i);
					}
				}
				else if (options[PrintOption.SpecificPages])
				{
					indexList.AddRange(specificPages);
				}

				// The list is cut to `maxImages` before duplicates are removed, so duplicates can
				// shrink it further. For example, [0,0,2] with `maxImages` 2 becomes [0,0] and
				// then [0]. With neither page option set the list stays empty.
				if (maxImages > 0 && maxImages < indexList.Count)
				{
					indexList = indexList.GetRange(0, maxImages).ToList();
				}

				indexList = indexList.Distinct().ToList();
			}

			int slideCountTotal = 0;
			// A total is computed and reported only on the worker path. It is sent as progress (1,
			// total) before any image is written.
			if (!async)
			{
				if (currentSlideWithBuildInstructions)
				{
			        // A `SavedSlidePosition` with a null `ParentIndex` names a top-level slide by
			        // `Index`. Otherwise `Index` is a child index under `ParentIndex`.
			        var parentIndex = currentSlide.ParentIndex != null ? currentSlide.ParentIndex.Value : currentSlide.Index;
					var studentIndex = currentSlide.ParentIndex != null ? (int?)currentSlide.Index : null;
					var studentSlide = studentIndex == null ? model.Slides[parentIndex] : model.Slides[parentIndex].ChildrenSlides[studentIndex.Value];
					slideCountTotal += FindSlideCount(options, pageCounter, parentIndex, studentIndex, studentSlide);
				}
				else
				{
					slideCountTotal = CountPrintTotal(model, options, activityImagesFolder, indexList, slideCountTotal);
				}

                Dispatcher.BeginInvoke(() => updateUIActionValueMax(1, slideCountTotal));
			}

			if (currentSlideWithBuildInstructions)
			{
				var parentIndex = currentSlide.ParentIndex != null ? currentSlide.ParentIndex.Value : currentSlide.Index;
				var studentIndex = currentSlide.ParentIndex != null ? (int?)currentSlide.Index : null;
                var studentSlide = studentIndex == null ? model.Slides[parentIndex] : model.Slides[parentIndex].ChildrenSlides[studentIndex.Value];
                // In this mode only the saved slide is printed, with all of its build images when
                // that option is on.
                pageCounter = CreateSlideImage(options, activityImagesFolder, pageCounter, parentIndex, studentIndex, studentSlide, true, maxImages, updateUIActionValueMax, slideCountTotal, are, false);
                return;
			}

			foreach (int index in indexList)
			{
				var slide = model.Slides[index];
				pageCounter = CreateSlideImage(options, activityImagesFolder, pageCounter, index, null, slide, false, maxImages, updateUIActionValueMax, slideCountTotal, are, false);

				// Each parent's children are printed right after it, only when the configuration
				// is the teacher version and student-and-teacher printing is chosen. Images are
				// numbered continuously through `pageCounter`.
				if (ConfigTokens.TeacherVersion && options[PrintOption.StudentAndTeacher])
				{
					for (int j = 0; j < slide.ChildrenSlides.Count; j++)
					{
						var tslide = slide.ChildrenSlides[j];
						pageCounter = CreateSlideImage(options, activityImagesFolder, pageCounter, index, j, tslide, false, maxImages, updateUIActionValueMax, slideCountTotal, are, false);
					}
				}
			}
		}

		private int CountPrintTotal(GuidedHelpModel model, PrintOptions options, string activityImagesFolder, List<int> indexList,
			int slideCountTotal)
		{
			// Repeats the walk of `PrintActivityImages` with the same rules, so the total matches
			// the number of images the worker path writes.
			foreach (int index in indexList)
			{
				var slide = model.Slides[index];
				slideCountTotal = FindSlideCount(options, slideCountTotal, index, null, slide);

				if (ConfigTokens.TeacherVersion && options[PrintOption.StudentAndTeacher])
				{
					for (int j = 0; j < slide.ChildrenSlides.Count; j++)
					{
						var tslide = slide.ChildrenSlides[j];
						slideCountTotal = FindSlideCount(options, slideCountTotal, index, j, tslide);
					}
				}
			}
			return slideCountTotal;
		}

		private int FindSlideCount(PrintOptions options, int pageCounter, int studentIndex, int? teacherIndex, Slide slide)
		{
			var parts = slide.TemplateData.TemplateParts;
			var c3 = parts.Where(a => a.UniqueID == "BuildInstructions").Count();

			// A slide counts as one page per build image when build printing is on and it has
			// exactly one "BuildInstructions" part; four image file names add 4 and none adds 0.
			// Any other slide counts as 1.
			if (options[PrintOption.BuildingInstructionsOn] && c3 == 1)
			{
				var build = (BuildInstructionsSimpleData)slide.TemplateData.TemplateParts.Where(a => a.UniqueID == "BuildInstructions").First();
				for (int i = 0; i < build.ImageFileNames.Count; i++)
				{
					pageCounter += 1;
				}
			}
			else
			{
				pageCounter += 1;
			}
			return pageCounter;
		}

        private int CreateSlideImage(PrintOptions options, string tempFolderPath, int pageCounter, int studentIndex, int? teacherIndex, Slide slide, bool currentSlide, int maxImages, Action<int, int> updateUIActionValue, int slideCount, AutoResetEvent are, bool earlyCurrentPagePrint)
		{
			var async = maxImages > 0;
			// On the UI-thread path nothing is written once `maxImages` pages exist. The returned
			// counter is both the running page count and the next six-digit file name.
			if (async && pageCounter >= maxImages)  return pageCounter;

			var parts = slide.TemplateData.TemplateParts;
			var ct = parts.Where(a => a.UniqueID == "BuildInstructions").Count();

			// Uses the same condition as `FindSlideCount`, except that early current-page printing
			// always writes a single image. For example, with `maxImages` 3, `pageCounter` 2 and
			// four build images, only "000002.jpg" is written and 3 is returned.
			if (!earlyCurrentPagePrint && options[PrintOption.BuildingInstructionsOn] && ct == 1)
			{
				var build = (BuildInstructionsSimpleData)slide.TemplateData.TemplateParts.Where(a => a.UniqueID == "BuildInstructions").First();
				for (int i = 0; i < build.ImageFileNames.Count && (maxImages <= 0 || pageCounter < maxImages); i++, pageCounter++)
				{
					// A null `are` means the UI thread runs this directly. The UI-thread path
					// navigates to each build image, while the `maxImages`-zero path from
					// `InternalPrintCurrentPage` only leaves edit mode and renders what is shown.
					if (are == null)
					{
						try
						{
							if (async)
							{
								GoToSlideForPrinting(studentIndex, teacherIndex, false, i);
							}
							else
							{
								ViewModel.Minimized = false;
								ViewModel.EditMode = false;
							}
							var wb = CreatePrintImage();
							WriteJpg(tempFolderPath, pageCounter.ToString("000000"), wb);
						}
						finally
						{
							ViewModel.PrintMode = false;
						}
					}
					else
					{
						AsyncCreateAndWriteImage(tempFolderPath, pageCounter, studentIndex, teacherIndex, updateUIActionValue, slideCount, are, i);
					}
				}
			}
			else
			{
				if (are == null)
				{
					try
					{
						if (async)
						{
							GoToSlideForPrinting(studentIndex, teacherIndex, false, null);
							
						}
						else
						{
							ViewModel.Minimized = false;
							ViewModel.EditMode = false;
						}
						var wb = CreatePrintImage();
						WriteJpg(tempFolderPath, pageCounter.ToString("000000"), wb);
					}
					finally
					{
						ViewModel.PrintMode = false;
					}
				}
				else
				{
					AsyncCreateAndWriteImage(tempFolderPath, pageCounter, studentIndex, teacherIndex, updateUIActionValue, slideCount, are, null);
				}

				pageCounter += 1;
			}

			return pageCounter;
		}

        private void AsyncCreateAndWriteImage(string tempFolderPath, int pageCounter, int studentIndex, int? teacherIndex, Action<int, int> updateUIActionValue, int slideCount, AutoResetEvent are, int? i)
        {
            try
            {
                // Written by the first dispatcher action and read only after `WaitOne` returns, so
                // the worker sees the values that action assigned.
                bool longWait = false;
                int printSlideTimeMS = 0;
                // Three dispatcher round trips share one event: navigate, wait on this thread
                // while the slide inflates, then render, write and report. A final round trip
                // clears `PrintMode`. Each action signals `are` and the worker blocks until then.
                this.Dispatcher.BeginInvoke(new Action(() =>
                                                           {
                                                               //this delay gives the activity plenty of time to inflate
                                                               //so we can print it
                                                               printSlideTimeMS = ConfigTokens.PrintSlideTimeMS;
                                                               longWait = ShouldWaitLonger(studentIndex, teacherIndex);
                                                               GoToSlideForPrinting(studentIndex, teacherIndex, false, i);
                                                               are.Set();
                                                           }));
                are.WaitOne();

                if (printSlideTimeMS > 0)
                {
                    // A configured delay is clamped to 2000–20000 ms, so 500 becomes 2000 and
                    // 30000 becomes 20000. Without one, slides holding more complex parts get 2000
                    // ms and the rest 300 ms.
                    printSlideTimeMS = Math.Max(printSlideTimeMS, 2000);
                    printSlideTimeMS = Math.Min(printSlideTimeMS, 20000);
                    Thread.Sleep(printSlideTimeMS);
                }
                else
                {
                    Thread.Sleep(longWait ? 2000 : 300);
                }

                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        var wb2 = CreatePrintImage();
                        WriteJpg(tempFolderPath, pageCounter.ToString("000000"), wb2);
                        // Progress is reported 1-based, so page counter 0 reports 1 of
                        // `slideCount`.
                        updateUIActionValue(pageCounter + 1, slideCount);
                    }
                    finally
                    {
                        // Signalling in `finally` keeps the worker from blocking forever when
                        // rendering or writing throws.
                        are.Set();
                    }
                }));
                are.WaitOne();
            }
            finally
            {
                // `PrintMode` is cleared on the UI thread whether or not the steps above
                // completed.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    ViewModel.PrintMode = false;
                    are.Set();
                }));
                are.WaitOne();
            }
        }

		private bool ShouldWaitLonger(int slideIndex, int? teacherSlideIndex)
		{
			var slide = ViewModel.Model.Slides[slideIndex];

			// An out-of-range child index returns false, which gives the short 300 ms wait.
			if (teacherSlideIndex != null && (teacherSlideIndex.Value < 0 || teacherSlideIndex.Value >= slide.ChildrenSlides.Count))
			{
				return false;
			}

			var slideToCheck = (teacherSlideIndex == null) ? slide : slide.ChildrenSlides[teacherSlideIndex.Value];

			// True when any template part's `UniqueID` lies outside the fixed list in
			// `HasShortUniqueID`.
			bool aaaaMoreThanMoots = slideToCheck.TemplateData.TemplateParts.Where(a => !HasShortUniqueID(a.UniqueID)).Any();

			return aaaaMoreThanMoots;
		}

		private bool HasShortUniqueID(string uniqueID)
		{
			return uniqueID == "BuildInstructions" ||
				uniqueID == "Empty" ||
				uniqueID == "Image" ||
				uniqueID == "Media" ||
				uniqueID == "RichText" ||
				uniqueID == "RichTextTitle";
		}

		private static void WriteJpg(string tempFolderPath, string fileName, WriteableBitmap wb)
		{
			var path = System.IO.Path.Combine(tempFolderPath, fileName + @".jpg");
			// `FileMode.Create` overwrites any earlier file with the same page number. The file
			// exists even if encoding then fails and is only asserted.
			using (FileStream stream = new FileStream(path, FileMode.Create))
			{
				var encoder = new JpegBitmapEncoder();
				try
				{
					// Images larger than 1920×1080 are scaled down to fit before JPEG encoding.
					encoder.Frames.Add(BitmapFrame.Create(Resize(wb, 1920, 1080)));
					encoder.Save(stream);
				}
				catch
				{
					DebugLog.Assert(false, "print activity jpg encoder failing");
				}
			}
		}

		public static BitmapSource Resize(BitmapSource image, int maxWidth, int maxHeight)
		{
			if (image.PixelWidth <= maxWidth && image.PixelHeight <= maxHeight)
			{
				return image;
			}

			// One factor keeps the aspect ratio and only shrinks. For example, 3840×1080 gives
			// min(0.5, 1) = 0.5, which is 1920×540.
			double scale = Math.Min((double)maxWidth / image.PixelWidth, (double)maxHeight / image.PixelHeight);
			return new TransformedBitmap(image, new ScaleTransform(scale, scale));
		}

		#endregion // Printing	
	
		#region Undo/Redo Buttons

		private void UndoButton_Click(object sender, RoutedEventArgs e)
		{
			// Runs the shell's document undo with no parameter and no target.
			DocumentCommands.Undo.Execute(null, null);
		}

		private void RedoButton_Click(object sender, RoutedEventArgs e)
		{
			DocumentCommands.Redo.Execute(null, null);
		}

		#endregion

		public GuidedHelpViewModel ViewModel
		{
            // A plain cast: null when there is no data context, and an `InvalidCastException` for
            // any other type.
            get { return (GuidedHelpViewModel)DataContext; }
		}

		public bool ActivityHasSlides()
		{
			if (ViewModel == null)
			{
				return false;
			}

			return ViewModel.Model.Slides.Count > 0;
		}

		public bool HasBuildingInstructionSlides()
		{
			if (ViewModel == null)
			{
				return false;
			}

			if (ViewModel.CurrentSlide != null)
			{
				return ViewModel.CurrentSlide.TemplateData.TemplateParts.Where(a => a.UniqueID == "BuildInstructions").Any();
			}
			return false;
		}

		private bool ActivityHasContent()
		{
			// Requires a non-null view model. An activity counts as empty only when it has one
			// slide, that slide has no name and the current slide has no build instructions.
			if (ViewModel.Model.Slides.Count == 1 && 
				string.IsNullOrEmpty(ViewModel.CurrentSlide.SlideProperties.SlideName) &&
				!HasBuildingInstructionSlides())
			{
				//There is only one student slide
				//It doesn't have a name
				//It doesn't have any building instructions
				//therefore it must be empty
				return false;
			}

			return true;
		}

		public SavedSlidePosition GetCurrentSlideIndex()
		{
			if (ViewModel.CurrentSlide == null)
			{
				return null;
			}
			// `buildIndex` stays null when there is no "BuildInstructions" part, or the part is
			// not `BuildInstructionsSimpleData`.
			var build = ViewModel.CurrentSlide.TemplateData.TemplateParts.Where(a => a.UniqueID == "BuildInstructions").FirstOrDefault()
					as BuildInstructionsSimpleData;
			int? buildIndex = null;
			if (build != null)
			{
				buildIndex = build.CurrentImageIndex;
			}
			if (ViewModel.CurrentParentStudentSlide == null)
			{
				return new SavedSlidePosition(null, ViewModel.CurrentSlideIndex, buildIndex);
			}
			else
			{
				int parentSlideIndex = ListHelper.FindIndex(ViewModel.Model.Slides, a => a == ViewModel.CurrentParentStudentSlide);
				// For a child slide, the parent's top-level index is saved with the child index.
				// For example, child 1 of slide 2 saves (2, 1, build). `SetCurrentSlideIndex`
				// reads back the same layout.
				return new SavedSlidePosition(parentSlideIndex, ViewModel.CurrentSlideIndex, buildIndex);
			}
		}

		public void SetCurrentSlideIndex(SavedSlidePosition savedSlidePosition)
		{
			if (savedSlidePosition == null)
			{
				return;
			}

			// Clearing first makes `GoToSlide` navigate even when the saved slide is already
			// current.
			ViewModel.ClearCurrentSlide();
			if (savedSlidePosition.ParentIndex == null)
			{
				ViewModel.GoToSlide(null, ViewModel.Model.Slides[savedSlidePosition.Index]);
			}
			else
			{
				var parentSlide = ViewModel.Model.Slides[savedSlidePosition.ParentIndex.Value];
				ViewModel.GoToSlide(parentSlide, parentSlide.ChildrenSlides[savedSlidePosition.Index]);
			}

			if (ViewModel.CurrentSlide != null)
			{
				var build = ViewModel.CurrentSlide.TemplateData.TemplateParts.Where(a => a.UniqueID == "BuildInstructions").FirstOrDefault()
					as BuildInstructionsSimpleData;

				// The build image is restored only when the slide has such a part and an index was
				// saved.
				if (build != null && savedSlidePosition.BuildingInstructionIndex != null)
				{
					build.CurrentImageIndex = savedSlidePosition.BuildingInstructionIndex.Value;
				}
			}
		}

		
	}
}
