/*
 * Drives the guided help view model the way the activity editor does, with EditorApi standing in
 * for the exported API. xUnit builds a new instance for each test. The constructor registers the
 * API, loads four student slides (Intro with two teacher slides, Build with its next button off,
 * Test with one teacher slide, End) and opens the view model through Open. Tests then navigate,
 * switch teacher and edit modes and edit, insert, move or delete slides. They check the model, the
 * shown copies, the recorded thumbnail requests and API calls, and the undo through the file's
 * TransactionManager. Dispose disposes the host.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using NationalInstruments.GuidedHelpFramework.Interfaces;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.GuidedHelpFramework.Model.SimpleData;
using NationalInstruments.GuidedHelpFramework.Model.Tests;
using NationalInstruments.X3.Localization;
using Xunit;
using static NationalInstruments.GuidedHelpFramework.Model.Tests.GuidedHelpHost;

namespace NationalInstruments.GuidedHelpFramework.ViewModel.Tests
{
    // What the activity editor exports as the guided help's API (231's ActivityAPI): here it records the slides'
    // commands and the states asked of the host, and raises the navigation a slide's javascript asks for.
    public sealed class EditorApi : InternalGuidedHelpAPI
    {
        /// <summary>
        /// Every state change is recorded in order, so tests can read the first or the last one
        /// asked for.
        /// </summary>
        public EditorApi()
        {
            GuidedHelpStateChanged += (sender, e) => States.Add(e);
        }

        public List<string> Commands { get; } = new List<string>();

        public List<GuidedHelpStateChangedEventArgs> States { get; } = new List<GuidedHelpStateChangedEventArgs>();

        public override IMediaDictionary MediaDictionary
        {
            get { return null; }
        }

        public override void JavascriptFunction(string p)
        {
            Commands.Add(p);
        }

        /// <summary>
        /// Raises the same event that Open subscribes the view model to, as a slide's script would.
        /// </summary>
        public void Navigate(NavigateGuidedHelpActions action, params string[] args)
        {
            OnNavigateGuidedHelp(new NavigateGuidedHelpEventArgs { Action = action, Args = args.ToList() });
        }
    }

    // The guided help's view model as the activity editor drives it: a guided help read through 061's model, shown slide
    // by slide as copies, its teacher slides beside their student slides, edits on the shown copy written back with undo.
    public sealed class GuidedHelpViewModelTests : IDisposable
    {
        /// <summary>
        /// Holds the composition host and the file whose TransactionManager gives undo and redo.
        /// </summary>
        private readonly GuidedHelpHost _host = new GuidedHelpHost();
        private readonly EditorApi _api = new EditorApi();
        /// <summary>
        /// Every thumbnail request the view model raises, in order; tests clear it before the step
        /// they check.
        /// </summary>
        private readonly List<UpdateThumbnailRequestEventArgs> _thumbnailRequests = new List<UpdateThumbnailRequestEventArgs>();
        private readonly GuidedHelpModel _model;
        /// <summary>
        /// Opened on the shown model; its CurrentSlide is a copy, not a slide of _model.
        /// </summary>
        private readonly GuidedHelpViewModel _viewModel;

        public GuidedHelpViewModelTests()
        {
            // Registered before the view model is created from the same container, so the view
            // model's commands and state changes reach this instance.
            _host.Host.CompositionContainer.ComposeExportedValue<InternalGuidedHelpAPI>(_api);
            // Build's NextButtonEnabled of False splits navigation into two segments, Intro–Build
            // and Test–End.
            _model = _host.LoadActivity(
                Slide("Intro", "HalfColumns", Title("Welcome") + Empty + Empty, "ActivitySize=\"Small\" OnSlideChanged=\"GoToProgram:Intro\"",
                    Slide("Intro notes", "Full", Title("For the teacher") + Empty) + Slide("Intro answers", "Full", Title("Answers") + Text("Wheels turn"))) +
                Slide("Build", "Full", Title("Build the robot") + Empty, "NextButtonEnabled=\"False\"") +
                Slide("Test", "Full", Title("Test it") + Empty, children: Slide("Test notes", "Full", Title("Notes") + Empty)) +
                Slide("End", "Full", Title("Done") + Empty));
            _viewModel = Open(_model);
        }

        public void Dispose()
        {
            _host.Dispose();
        }

        /// <summary>
        /// A plain rich text part is made from the title markup by renaming its element.
        /// </summary>
        private static string Text(string text)
        {
            return Title(text).Replace("RichTextTitle", "RichText");
        }

        private static string Name(Slide slide)
        {
            return slide.SlideProperties.SlideName;
        }

        // The editor creates the view model through its composition host and calls Initialize(model), which listens
        // through WPF's weak event managers; Mono's throw NotImplementedException, so the same events are subscribed
        // directly here, in Initialize's order.
        private GuidedHelpViewModel Open(GuidedHelpModel model)
        {
            var viewModel = _host.Host.CreateInstance<GuidedHelpViewModel>();
            viewModel.Model = model;
            model.PropertyChanged += (sender, e) => viewModel.ReceiveWeakEvent(typeof(PropertyChangedEventManager), sender, e);
            _api.NavigateGuidedHelp += (sender, e) => viewModel.ReceiveWeakEvent(typeof(NavigateGuidedHelpEventManager), sender, e);
            NotifyCollectionChangedEventHandler collectionChanged = (sender, e) => viewModel.ReceiveWeakEvent(typeof(CollectionChangedEventManager), sender, e);
            model.Slides.CollectionChanged += collectionChanged;
            foreach (Slide slide in model.Slides)
            {
                // Only the teacher lists of slides present now are subscribed; a student slide
                // added later is not.
                slide.ChildrenSlides.CollectionChanged += collectionChanged;
            }
            model.SlideModelChanged += (sender, e) => viewModel.ReceiveWeakEvent(typeof(SlideModelChangedEventManager), sender, e);
            viewModel.EditMode = true;
            // Raised after every handler above is attached, so the view model handles the loaded
            // slides through them.
            model.RaisePropertyChanged(GuidedHelpModel.SlidesPropertyName);
            // The handler is non-public and bound by name, so renaming it makes CreateDelegate
            // throw when a test starts.
            viewModel.PropertyChanged += (PropertyChangedEventHandler)Delegate.CreateDelegate(typeof(PropertyChangedEventHandler), viewModel, "GuidedHelpViewModel_PropertyChanged");
            viewModel.UpdateThumbnailRequest += (sender, e) => _thumbnailRequests.Add(e);
            // Showing the first slide sends Intro's OnSlideChanged command and the one state the
            // first test expects.
            viewModel.GoToSlideAbsolute(0);
            return viewModel;
        }

        [Fact]
        public void TheEditorOpensAGuidedHelpOnItsFirstSlideAndStepsThroughIt()
        {
            Assert.Equal("Intro", Name(_viewModel.CurrentSlide));
            // The shown slide is a copy of the model's first slide, not the model object.
            Assert.NotSame(_model.Slides[0], _viewModel.CurrentSlide);
            Assert.Equal(new[] { "GoToProgram:Intro" }, _api.Commands);
            // Single asserts that opening asked for exactly one state.
            GuidedHelpStateChangedEventArgs state = _api.States.Single();
            Assert.Equal(GuidedHelpStateMode.SlideEditMode, state.Mode);
            Assert.Equal(GuidedHelpSize.SmallHorizontal, state.Size);
            Assert.Equal(GuidedHelpSlideSection.None, state.Section);
            // Thumbnail numbers start at 1, and each student slide's teacher thumbnails are
            // numbered from 1 on their own.
            Assert.Equal(new[] { "1", "2", "3", "4" }, _viewModel.SlideThumbnailData.Select(thumbnail => thumbnail.SlideNumber));
            Assert.Equal(new[] { true, false, false, false }, _viewModel.SlideThumbnailData.Select(thumbnail => thumbnail.Hilighted));
            Assert.Equal(new[] { "1", "2" }, _viewModel.SlideThumbnailData[0].ChildrenThumbnails.Select(thumbnail => thumbnail.SlideNumber));
            // One line per entry, size, layout, then each template part's kind, each followed by a
            // newline.
            Assert.Equal("SmallHorizontal\nHalfColumns\nRichTextTitle\nEmpty\nEmpty\n", _viewModel.SlideThumbnailData[0].SlideDescription);

            // Leaving a slide renders its thumbnail at once, the shown one after a delay; a failed render fills only an
            // empty thumbnail.
            _thumbnailRequests.Clear();
            _viewModel.GoToNextSlide();
            Assert.Equal("Build", Name(_viewModel.CurrentSlide));
            // The slide left gets the immediate request and the slide shown the delayed one.
            Assert.Equal(new[] { 0, 1 }, _thumbnailRequests.Select(request => request.Index));
            Assert.Equal(new[] { false, true }, _thumbnailRequests.Select(request => request.Delay));
            // Build sets no ActivitySize, and the state then reports Large.
            Assert.Equal(GuidedHelpSize.Large, _api.States.Last().Size);
            var rendered = new WriteableBitmap(1, 1, 96, 96, PixelFormats.Pbgra32, null);
            _thumbnailRequests[1].UpdateThumbnailCallback(rendered, false, -1, 1);
            // A second render that reports failure, with no bitmap, leaves the filled thumbnail as
            // it was.
            _thumbnailRequests[1].UpdateThumbnailCallback(null, true, -1, 1);
            Assert.Same(rendered, _viewModel.SlideThumbnailData[1].Thumbnail);
            // A render flagged as failed still fills thumbnail 0, which was empty until now.
            _thumbnailRequests[0].UpdateThumbnailCallback(rendered, true, -1, 0);
            Assert.Same(rendered, _viewModel.SlideThumbnailData[0].Thumbnail);

            // A slide's javascript navigates through the API.
            _api.Navigate(NavigateGuidedHelpActions.GoToNamedSlide, "Test");
            Assert.Equal(2, _viewModel.CurrentSlideIndex);
            _api.Navigate(NavigateGuidedHelpActions.GoToNextSlide);
            Assert.Equal("End", Name(_viewModel.CurrentSlide));
            _api.Navigate(NavigateGuidedHelpActions.GoToPreviousSlide);
            Assert.Equal("Test", Name(_viewModel.CurrentSlide));

            Slide shown = _viewModel.CurrentSlide;
            _viewModel.EditMode = false;
            // Leaving edit mode replaces the shown copy with a new object for the same slide.
            Assert.NotSame(shown, _viewModel.CurrentSlide);
            Assert.Equal("Test", Name(_viewModel.CurrentSlide));
            Assert.Equal(GuidedHelpStateMode.SlideViewMode, _api.States.Last().Mode);
        }

        [Fact]
        public void TheNavigatorJoinsSlidesByTheirNextButtonsAndRefusesWhatLiesOutside()
        {
            // Two, because Build's disabled next button ends the first segment.
            Assert.Equal(2, _viewModel.NavigatorSlidesInSegment);
            Assert.True(_viewModel.CanNavigateToNextSlide);
            Assert.False(_viewModel.CanNavigateToPreviousSlide);
            Assert.True(_viewModel.IsFirstSlide);

            // Test starts the second segment, so it is at navigator index 0 with nothing before
            // it.
            _viewModel.GoToSlideAbsolute(2);
            Assert.Equal(0, _viewModel.NavigatorSlideIndex);
            Assert.False(_viewModel.CanNavigateToPreviousSlide);
            // Reflects Build's NextButtonEnabled, which is off.
            Assert.False(_viewModel.PreviousSlideNextSlideButtonEnabled);
            // Navigator indexes count within the segment, so index 1 of Test–End is End.
            _viewModel.NavigatorSlideIndex = 1;
            Assert.Equal("End", Name(_viewModel.CurrentSlide));
            Assert.True(_viewModel.IsLastSlide);
            Assert.False(_viewModel.CanNavigateToNextSlide);
            // A two-slide segment accepts only 0 and 1; anything else throws with the localized
            // validation message.
            var refused = Assert.Throws<ArgumentException>(() => _viewModel.NavigatorSlideIndex = 2);
            Assert.Equal(MessagesWarningsErrors.InvalidSlideNumberValidationError, refused.Message);

            // Index 4 lies past the four student slides, so the call returns false and stays on
            // End.
            Assert.False(_viewModel.GoToSlideAbsolute(4));
            Assert.False(_viewModel.GoToStudentSlideByName("Nowhere"));
            // With two names given, navigation leaves the current slide unchanged.
            _api.Navigate(NavigateGuidedHelpActions.GoToNamedSlide, "Intro", "Build");
            Assert.Equal("End", Name(_viewModel.CurrentSlide));
            // In print mode there is no previous navigation, even though Test lies before End in
            // its segment.
            _viewModel.PrintMode = true;
            Assert.False(_viewModel.CanNavigateToPreviousSlide);
            _viewModel.PrintMode = false;

            // Turning on the previous slide's next button joins the two segments, in one undoable step.
            _viewModel.GoToSlideAbsolute(2);
            // The setter writes Build's NextButtonEnabled, joining the segments: Test becomes
            // index 2 of four.
            _viewModel.PreviousSlideNextSlideButtonEnabled = true;
            Assert.True(_model.Slides[1].SlideProperties.NextButtonEnabled);
            Assert.Equal(4, _viewModel.NavigatorSlidesInSegment);
            Assert.Equal(2, _viewModel.NavigatorSlideIndex);
            // One rollback undoes it all, which shows the change was a single transaction.
            _host.File.TransactionManager.RollbackLastCommittedUserTransaction();
            Assert.False(_model.Slides[1].SlideProperties.NextButtonEnabled);
            Assert.False(_viewModel.PreviousSlideNextSlideButtonEnabled);
        }

        [Fact]
        public void TeacherSlidesAreShownBesideTheirStudentSlideInATeacherVersionOnly()
        {
            _viewModel.TeacherMode = true;
            // Teacher mode is refused while the guided help is not a teacher version.
            Assert.False(_viewModel.TeacherMode);

            _viewModel.TeacherVersion = true;
            _viewModel.TeacherMode = true;
            // The parent is the model's own slide, while CurrentSlide remains a copy.
            Assert.Same(_model.Slides[0], _viewModel.CurrentParentStudentSlide);
            Assert.Equal("Intro notes", Name(_viewModel.CurrentSlide));
            Assert.True(_viewModel.SlideThumbnailData[0].ChildrenThumbnails[0].Hilighted);
            Assert.True(_viewModel.SlideThumbnailData[0].IsStudentOrTeacherHilighted);
            Assert.Contains("Intro answers", _viewModel.GetSlideNames());

            // Past either end of a student slide's teacher slides lies the next student slide that has some.
            _viewModel.GoToNextSlide();
            _viewModel.GoToNextSlide();
            Assert.Same(_model.Slides[2], _viewModel.CurrentParentStudentSlide);
            Assert.Equal("Test notes", Name(_viewModel.CurrentSlide));
            // Going back from the first teacher slide lands on the last teacher slide of the
            // previous student slide that has any.
            _viewModel.GoToPreviousSlide();
            Assert.Equal("Intro answers", Name(_viewModel.CurrentSlide));

            // Leaving teacher mode shows the parent student slide again.
            _viewModel.TeacherMode = false;
            Assert.Null(_viewModel.CurrentParentStudentSlide);
            Assert.Equal("Intro", Name(_viewModel.CurrentSlide));

            // Outside edit mode the teacher button is off where the teacher slides hold nothing but titles and blanks.
            _viewModel.EditMode = false;
            // Intro's teacher slides include real text ("Wheels turn"), so the button is on.
            Assert.False(_viewModel.TeacherStudentButtonDisabled);
            _viewModel.GoToNextSlide();
            // Build has no teacher slides, so the button is off.
            Assert.True(_viewModel.TeacherStudentButtonDisabled);
            _viewModel.TeacherVersion = false;
            // Teacher slide names are listed only while it is a teacher version.
            Assert.DoesNotContain("Intro answers", _viewModel.GetSlideNames());
        }

        [Fact]
        public void EditsOnTheShownCopyReachTheModelInOneUndoableStep()
        {
            var title = (RichTextSimpleData)_viewModel.CurrentSlide.TemplateData.TemplateParts[0];
            string welcome = title.Text;
            // The edit is made on the shown copy's part, a different object from the model's.
            title.Text = welcome.Replace("Welcome", "Hello");

            var modelTitle = (RichTextSimpleData)_model.Slides[0].TemplateData.TemplateParts[0];
            Assert.Contains("Hello", modelTitle.Text);
            Assert.NotSame(title, modelTitle);
            _viewModel.CurrentSlide.SlideProperties.SlideName = "Start";
            Assert.Equal("Start", Name(_model.Slides[0]));
            // The edit also requests a new thumbnail for slide 0.
            Assert.Equal(0, _thumbnailRequests.Last().Index);

            // The text edit and the rename are separate transactions, so undoing both takes two
            // rollbacks.
            _host.File.TransactionManager.RollbackLastCommittedUserTransaction();
            _host.File.TransactionManager.RollbackLastCommittedUserTransaction();
            Assert.Equal("Intro", Name(_model.Slides[0]));
            Assert.Equal(welcome, ((RichTextSimpleData)_model.Slides[0].TemplateData.TemplateParts[0]).Text);
            // The undo refreshes the shown copy as well as the model.
            Assert.Equal(welcome, ((RichTextSimpleData)_viewModel.CurrentSlide.TemplateData.TemplateParts[0]).Text);
            Assert.Equal("Intro", Name(_viewModel.CurrentSlide));

            // The copy refreshed by the undo still reports its edits.
            _viewModel.CurrentSlide.SlideProperties.SlideName = "Again";
            Assert.Equal("Again", Name(_model.Slides[0]));
            ((RichTextSimpleData)_viewModel.CurrentSlide.TemplateData.TemplateParts[0]).Text = welcome.Replace("Welcome", "Hi");
            Assert.Contains("Hi", ((RichTextSimpleData)_model.Slides[0].TemplateData.TemplateParts[0]).Text);
        }

        [Fact]
        public void ADelayedTeacherThumbnailOfADeletedSlideIsDropped()
        {
            _viewModel.TeacherVersion = true;
            _viewModel.TeacherMode = true;
            _thumbnailRequests.Clear();
            // Shows Intro answers, the teacher slide at index 1 under student slide 0.
            _viewModel.GoToSlide(_model.Slides[0], _model.Slides[0].ChildrenSlides[1]);
            // The delayed request is the one for the shown slide.
            UpdateThumbnailRequestEventArgs shown = _thumbnailRequests.Last(request => request.Delay);
            Assert.Equal(0, shown.ParentIndex);
            Assert.Equal(1, shown.Index);

            _viewModel.DeleteCurrentSlide();
            var rendered = new WriteableBitmap(1, 1, 96, 96, PixelFormats.Pbgra32, null);
            // The render arrives after the deletion with the indexes it was requested for, which
            // no longer point to that slide.
            shown.UpdateThumbnailCallback(rendered, false, shown.ParentIndex, shown.Index);

            // Only Intro notes remains, and the late render must not land on its thumbnail.
            Assert.Single(_viewModel.SlideThumbnailData[0].ChildrenThumbnails);
            Assert.NotSame(rendered, _viewModel.SlideThumbnailData[0].ChildrenThumbnails[0].Thumbnail);
        }

        [Fact]
        public void TeacherSlidesAreInsertedMovedAndDeletedThroughTheViewModel()
        {
            _viewModel.TeacherVersion = true;
            _viewModel.TeacherMode = true;
            Slide added = _model.CreateSlideCopy(_model.Slides[0], 0);
            added.SlideProperties.SlideName = "Hints";
            // Turning teacher mode on showed Intro notes, and the new slide goes in right after
            // it.
            _viewModel.InsertSlide(added);
            Assert.Equal("Intro notes,Hints,Intro answers", Names(_model.Slides[0].ChildrenSlides));
            Assert.Equal("Hints", Name(_viewModel.CurrentSlide));
            // The teacher thumbnails are renumbered 1 to 3 after the insertion.
            Assert.Equal(new[] { "1", "2", "3" }, _viewModel.SlideThumbnailData[0].ChildrenThumbnails.Select(thumbnail => thumbnail.SlideNumber));
            _host.File.TransactionManager.RollbackLastCommittedUserTransaction();
            // After the undo, the slide now in the removed one's place is shown.
            Assert.Equal("Intro answers", Name(_viewModel.CurrentSlide));
            _host.File.TransactionManager.RecommitLastRolledBackTransaction();
            // Redo shows the inserted slide again.
            Assert.Equal("Hints", Name(_viewModel.CurrentSlide));

            _viewModel.MoveCurrentSlidePrevious();
            Assert.Equal("Hints,Intro notes,Intro answers", Names(_model.Slides[0].ChildrenSlides));
            // In teacher mode CurrentSlideIndex counts among the parent's teacher slides.
            Assert.Equal(0, _viewModel.CurrentSlideIndex);

            // Moved past the end, a teacher slide goes to the start of the next student slide's teacher slides.
            _viewModel.GoToSlideAbsolute(2);
            // From Intro answers, the last of Intro's teacher slides, the move goes to Build even
            // though Build had no teacher slides.
            _viewModel.MoveCurrentSlideNext();
            Assert.Equal("Intro answers", Names(_model.Slides[1].ChildrenSlides));
            Assert.Same(_model.Slides[1], _viewModel.CurrentParentStudentSlide);
            Assert.Equal("Intro answers", Name(_viewModel.CurrentSlide));
            // Build's thumbnail now lists one teacher thumbnail.
            Assert.Single(_viewModel.SlideThumbnailData[1].ChildrenThumbnails);

            // A student slide's last teacher slide stays.
            _viewModel.DeleteCurrentSlide();
            // Deleting the only teacher slide of a student slide does nothing.
            Assert.Equal("Intro answers", Names(_model.Slides[1].ChildrenSlides));
            _viewModel.GoToSlide(_model.Slides[0], _model.Slides[0].ChildrenSlides[1]);
            // Deletes Intro notes, the second of "Hints,Intro notes".
            _viewModel.DeleteCurrentSlide();
            Assert.Equal("Hints", Names(_model.Slides[0].ChildrenSlides));
            Assert.Equal("Hints", Name(_viewModel.CurrentSlide));
            // The deletion is one undoable step, and the rollback restores it in its old place.
            _host.File.TransactionManager.RollbackLastCommittedUserTransaction();
            Assert.Equal("Hints,Intro notes", Names(_model.Slides[0].ChildrenSlides));
        }
    }
}
