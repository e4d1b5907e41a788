/*
 * Keeps the selection, navigator and thumbnail state for a GuidedHelpModel's slide tree, which has
 * top-level (student) slides, each with its own list of child (teacher) slides. Initialize must
 * run after GuidedHelpAPI is imported, because it registers weak listeners on the model, its slide
 * lists and GuidedHelpAPI, all delivered through ReceiveWeakEvent. The selection is the pair
 * CurrentParentStudentSlide (null for the top-level list) and CurrentSlideIndex within that list,
 * and the index setter asks the model for the slide object shown as CurrentSlide. Edits raised by
 * that shown slide go back into the model in transactions through Slide_SlideViewChanged, while
 * model changes flow into the shown slide through Slide_SlideModelChanged. Collection changes are
 * mirrored into SlideThumbnailData, and images are requested through UpdateThumbnailRequest with
 * UpdateThumbnailImage as the callback.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Media.Imaging;
using NationalInstruments.Core;
using NationalInstruments.Core.Restricted;
using NationalInstruments.GuidedHelpFramework.Interfaces;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.GuidedHelpFramework.Model.SimpleData;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.X3.Localization;

namespace NationalInstruments.GuidedHelpFramework.ViewModel
{
    /// <summary>
    /// The weak event managers registered in Initialize call ReceiveWeakEvent, so the model and its
    /// collections do not hold this view model through ordinary event handlers.
    /// </summary>
    public class GuidedHelpViewModel : INotifyPropertyChanged, IWeakEventListener, IUpdateThumbnailRequest
    {
        #region Member variables

        // Booleans
        private bool _disableUpdateThumbnail;
        /// <summary>
        /// Backing fields for the bindable flags. _teacherMode is also written by
        /// TeacherModeSetNotBinding without the TeacherMode setter's checks, and
        /// _disableUpdateThumbnail, set only while slides are moved, makes UpdateThumbnail do
        /// nothing.
        /// </summary>
        private bool _editMode;
        private bool _teacherVersion;
        private bool _teacherMode;
        private bool _printMode;
        private bool _minimized;
        private bool _loading;

        // SlideThumbnailData Collection
        private ObservableCollection<SlideThumbnailData> _slideThumbnailData;

        // Current Root Slide containing teacher slides
        private Slide _currentParentStudentSlide;

        // Currently selected Slide
        private Slide _currentSlide;
        
        // Current index in the Gui
        private int _currentSlideIndex = -1;

        // Navigator Control
        private bool _previousSlideNextSlideButtonEnabled;
        /// <summary>
        /// Navigator state recomputed by UpdateNavigator. _navigatorSlideIndex is a position inside
        /// the current segment, not an index in the whole list, and _navigatorSlidesInSegment is
        /// that segment's size, or -1 with nothing selected.
        /// </summary>
        private bool _canNavigateToPreviousSlide;
        private bool _canNavigateToNextSlide;
        private int _navigatorSlideIndex;
        private int _navigatorSlidesInSegment;
        private bool _isFirstSlide;
        private bool _isLastSlide;

        #endregion

        #region Strings for Property Changed
        /// <summary>
        /// The <see cref="P:EditMode" /> property's name.
        /// </summary>
        public const string EditModePropertyName = "EditMode";

        /// <summary>
        /// The <see cref="P:TeacherVersion" /> property's name.
        /// </summary>
        public const string TeacherVersionPropertyName = "TeacherVersion";

        /// <summary>
        /// The <see cref="P:TeacherMode" /> property's name.
        /// </summary>
        public const string TeacherModePropertyName = "TeacherMode";

        /// <summary>
        /// The <see cref="P:TeacherStudentButtonDisabled" /> property's name.
        /// </summary>
        public const string TeacherStudentButtonDisabledPropertyName = "TeacherStudentButtonDisabled";

        /// <summary>
        /// The <see cref="P:Minimized" /> property's name.
        /// </summary>
        public const string MinimizedPropertyName = "Minimized";

        /// <summary>
        /// The <see cref="P:Loading" /> property's name.
        /// </summary>
        public const string LoadingPropertyName = "Loading";

        /// <summary>
        /// The <see cref="P:SlideThumbnailData" /> property's name.
        /// </summary>
        public const string SlideThumbnailDataPropertyName = "SlideThumbnailData";

        /// <summary>
        /// The <see cref="P:CurrentSlideIndex" /> property's name.
        /// </summary>
        public const string CurrentSlideIndexPropertyName = "CurrentSlideIndex";

        /// <summary>
        /// The <see cref="P:CurrentParentStudentSlide" /> property's name.
        /// </summary>
        public const string CurrentParentStudentSlidePropertyName = "CurrentParentStudentSlide";

        /// <summary>
        /// The <see cref="P:CurrentSlide" /> property's name.
        /// </summary> 
        public const string CurrentSlidePropertyName = "CurrentSlide";

        /// <summary>
        /// The <see cref="P:PreviousSlideNextSlideButtonEnabled" /> property's name.
        /// </summary>
        public const string PreviousSlideNextSlideButtonEnabledPropertyName = "PreviousSlideNextSlideButtonEnabled";

        /// <summary>
        /// The <see cref="P:CanNavigateToPreviousSlide" /> property's name.
        /// </summary>
        public const string CanNavigateToPreviousSlidePropertyName = "CanNavigateToPreviousSlide";
        
        /// <summary>
        /// The <see cref="P:CanNavigateToNextSlide" /> property's name.
        /// </summary>
        public const string CanNavigateToNextSlidePropertyName = "CanNavigateToNextSlide";

        /// <summary>
        /// The <see cref="P:NavigatorSlideIndex" /> property's name.
        /// </summary>
        public const string NavigatorSlideIndexPropertyName = "NavigatorSlideIndex";

        /// <summary>
        /// The <see cref="P:NavigatorSlidesInSegment" /> property's name.
        /// </summary>
        public const string NavigatorSlidesInSegmentPropertyName = "NavigatorSlidesInSegment";

        /// <summary>
        /// The <see cref="P:IsFirstSlide" /> property's name.
        /// </summary>
        public const string IsFirstSlidePropertyName = "IsFirstSlide";

        /// <summary>
        /// The <see cref="P:IsLastSlide" /> property's name.
        /// </summary>
        public const string IsLastSlidePropertyName = "IsLastSlide";
        #endregion

        #region Constructors, Initializers and Basic Properties

        /// <summary>
        /// Gets the GuidedHelpAPI used for commands to the Model from the ViewModel, will be filled in automatically by MEF.
        /// </summary>
        [Import]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "API", Justification = "TODO")]
        public InternalGuidedHelpAPI GuidedHelpAPI
        {
            // Filled by MEF before Initialize runs. Initialize registers a navigation listener on
            // it, and the CurrentSlide setter and the state-change handler call into it, so it
            // must be set first.
            get; set;
        }

        /// <summary>
        /// Gets the Model, such as the slides and media, responsible for the GuidedHelp view
        /// </summary>
        public GuidedHelpModel Model { get; set; }

        /// <summary>
        /// Initializes a new instance of the GuidedHelpViewModel class.
        /// </summary>
        public GuidedHelpViewModel()
        {
        }

        /// <summary>
        /// Initializes the basic backing variables.
        /// </summary>
        /// <param name="model">The data model backing this work</param>
        public void Initialize(GuidedHelpModel model)
        {
            // Set first because each listener below and SetupSlidesThumbnailData read Model.
            Model = model;

            // An empty property name subscribes to every property change of the model;
            // _dataModel_PropertyChanged then acts only on Slides.
            PropertyChangedEventManager.AddListener((INotifyPropertyChanged)Model, this, string.Empty);
            NavigateGuidedHelpEventManager.AddListener(GuidedHelpAPI, this);
            // The top-level list and every child list share one handler,
            // CurrentSlides_CollectionChanged, which tells them apart by comparing the sender with
            // Model.Slides. Child lists of top-level slides added later are registered there.
            CollectionChangedEventManager.AddListener((INotifyCollectionChanged)Model.Slides, this);

            foreach (Slide s in Model.Slides)
            {
                CollectionChangedEventManager.AddListener((INotifyCollectionChanged)s.ChildrenSlides, this);
            }

            SlideModelChangedEventManager.AddListener(Model, this);

            // EditMode goes from false to true, so its setter runs, but with the index still -1
            // its refresh leaves nothing selected. TeacherVersion is already false, so that setter
            // returns at once.
            EditMode = true;
            TeacherVersion = false;
            SetupSlidesThumbnailData();

            // Attached after the initial mode change, so GuidedHelpAPI first hears the state when
            // the next line selects the first slide. With no slides GoToSlideAbsolute returns
            // false and nothing is sent.
            PropertyChanged += GuidedHelpViewModel_PropertyChanged;
            GoToSlideAbsolute(0);
        }
        #endregion

        public MediaDictionary MediaDictionary
        {
            get
            {
                return Model.MediaDictionary;
            }
        }

        #region Basic Properties And Variable

        public bool EditMode
        {
            get
            {
                return _editMode;
            }

            set
            {
                if (value == _editMode)
                {
                    return;
                }

                // Force refresh of UI if changing modes and on a slide.
                var oldSlideIndex = _currentSlideIndex;
                // Going to -1 and back makes the CurrentSlideIndex setter run twice, so the shown
                // slide is fetched again after the mode flag changes. Assigning the same index
                // directly would return at its equality check. Example: index 3 goes to -1 and
                // then back to 3.
                CurrentSlideIndex = -1;

                _editMode = value;
                RaisePropertyChanged(EditModePropertyName);

                // Force refresh of UI if changing modes and on a slide.
                CurrentSlideIndex = oldSlideIndex;

                // The teacher button state depends on EditMode, so it is raised after the slide is
                // selected again.
                RaisePropertyChanged(TeacherStudentButtonDisabledPropertyName);
            }
        }

        public bool TeacherVersion
        {
            get
            {
                return _teacherVersion;
            }

            set
            {
                if (value == _teacherVersion)
                {
                    return;
                }

                _teacherVersion = value;

                // Turning the teacher version off clears only the teacher mode flag and notifies;
                // CurrentParentStudentSlide and the index are not changed here.
                if (!_teacherVersion)
                {
                    TeacherModeSetNotBinding(false);
                }

                RaisePropertyChanged(TeacherVersionPropertyName);
            }
        }
        public bool TeacherMode
        {
            get
            {
                return _teacherMode;
            }

            set
            {
                // Entering teacher mode is refused when nothing is selected or the teacher version
                // is off. The notification is still raised so a bound toggle reads the unchanged
                // value back.
                if (value && (CurrentSlideIndex < 0 || !TeacherVersion))
                {
                    RaisePropertyChanged(TeacherModePropertyName);
                    return;
                }

                if (value == _teacherMode)
                {
                    return;
                }

                _teacherMode = value;

                if (_teacherMode)
                {
                    // When a top-level slide is selected, that slide becomes the parent; the
                    // parent setter first drops the index to -1 and sets the flag. If a parent is
                    // already set, it is kept.
                    if (InStudentSlide())
                    {
                        CurrentParentStudentSlide = Model.Slides[CurrentSlideIndex];
                    }

                    // Selects the parent's first teacher slide, or nothing when the parent has no
                    // children.
                    if (CurrentParentStudentSlide.ChildrenSlides.Count == 0)
                    {
                        CurrentSlideIndex = -1;
                    }
                    else
                    {
                        CurrentSlideIndex = 0;
                    }
                }
                else
                {
                    // Leaving teacher mode returns to the parent's own position in the top-level
                    // list. The parent is cleared before the index is set, so the index counts in
                    // Model.Slides.
                    int parentIndex = ListHelper.FindIndex(Model.Slides, a => a == CurrentParentStudentSlide);
                    CurrentParentStudentSlide = null;
                    CurrentSlideIndex = parentIndex;
                }

                RaisePropertyChanged(TeacherModePropertyName);
                RaisePropertyChanged(TeacherStudentButtonDisabledPropertyName);
            }
        }

        public bool TeacherStudentButtonDisabled
        {
            get
            {
                // True only when not in edit mode and CurrentSlideTeacherSlideEmpty holds.
                // Example: in view mode, on a top-level slide whose teacher slides hold only a
                // title and blank rich text, the button is disabled; in edit mode it never is.
                return !(EditMode || !CurrentSlideTeacherSlideEmpty());
            }
        }

        public bool PrintMode
        {
            get
            {
                return _printMode;
            }

            set
            {
                // There is no equality check, so every set notifies. The two navigation properties
                // are raised as well because their getters return false while printing.
                _printMode = value;

                RaisePropertyChanged("PrintMode");

                RaisePropertyChanged(CanNavigateToPreviousSlidePropertyName);
                RaisePropertyChanged(CanNavigateToNextSlidePropertyName);
            }
        }

        /// <summary>
        /// True only for a selected top-level slide (no parent) where every part of every child is
        /// a RichTextTitleSimpleData, an EmptySimpleData or a RichTextSimpleData with null, empty
        /// or whitespace text. A slide with no children counts as empty. Any other part type, or
        /// text with visible characters, gives false, and so does having no selection or being
        /// under a parent.
        /// </summary>
        private bool CurrentSlideTeacherSlideEmpty()
        {
            if (CurrentSlide != null && CurrentParentStudentSlide == null)
            {
                foreach (var child in CurrentSlide.ChildrenSlides)
                {
                    foreach (var simple in child.TemplateData.TemplateParts)
                    {
                        if (!(simple is RichTextTitleSimpleData))
                        {
                            if (!(simple is EmptySimpleData))
                            {
                                var rich = simple as RichTextSimpleData;
                                // rich is non-null exactly when the type test passes, so the &&
                                // keeps Text from being read on null.
                                if (!(simple is RichTextSimpleData && String.IsNullOrWhiteSpace(rich.Text)))
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }

                return true;
            }

            return false;
        }

        // Used to set up the teacher mode binding
        private void TeacherModeSetNotBinding(bool teacherMode)
        {
            // Sets the flag and notifies without the TeacherMode setter's guards or navigation. It
            // is used when the parent slide changes and when the teacher version is turned off.
            _teacherMode = teacherMode;
            RaisePropertyChanged(TeacherModePropertyName);
        }

        public bool Minimized
        {
            get
            {
                return _minimized;
            }

            set
            {
                // A repeated value returns early, so no notification is raised; Loading below
                // follows the same pattern.
                if (value == _minimized)
                {
                    return;
                }

                _minimized = value;
                RaisePropertyChanged(MinimizedPropertyName);
            }
        }

        public bool Loading
        {
            get
            {
                return _loading;
            }

            set
            {
                if (value == _loading)
                {
                    return;
                }

                _loading = value;
                RaisePropertyChanged(LoadingPropertyName);
            }
        }
        #endregion
        
        #region General Navigation
        /// <summary>
        /// One entry per top-level slide, in Model.Slides order, each carrying ChildrenThumbnails
        /// for its teacher slides. CurrentSlides_CollectionChanged, UpdateThumbnail and
        /// UpdateThumbnailImage address entries by the same positions as the slide lists, so the
        /// two must stay aligned.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
        public ObservableCollection<SlideThumbnailData> SlideThumbnailData
        {
            get
            {
                return _slideThumbnailData;
            }

            set
            {
                if (_slideThumbnailData == value)
                {
                    return;
                }

                _slideThumbnailData = value;
                RaisePropertyChanged(SlideThumbnailDataPropertyName);
            }
        }

        public int CurrentSlideIndex
        {
            get
            {
                return _currentSlideIndex;
            }

            set
            {
                if (_currentSlideIndex == value)
                {
                    return;
                }

                // Before switching, a thumbnail of the slide being left is requested without
                // delay, using the old index in the list in use. The parent setter drops the index
                // to -1 before the parent changes, so the old index is read against the list it
                // belongs to. The bounds check skips the request at -1, or past the end after a
                // removal.
                if (InStudentSlide())
                {
                    if (_currentSlideIndex >= 0 && _currentSlideIndex < Model.Slides.Count && Model.Slides.Count > 0)
                    {
                        UpdateThumbnailNoDelay(null, Model.Slides[CurrentSlideIndex]);
                    }
                }
                else
                {
                    if (_currentSlideIndex >= 0 && _currentSlideIndex < CurrentParentStudentSlide.ChildrenSlides.Count
                        && CurrentParentStudentSlide.ChildrenSlides.Count > 0)
                    {
                        UpdateThumbnailNoDelay(CurrentParentStudentSlide, CurrentParentStudentSlide.ChildrenSlides[CurrentSlideIndex]);
                    }
                }

                // For 0 or more, the model builds CurrentSlide for the current parent (null for
                // top level) and that index; the value is not range-checked here. For -1 the
                // highlights are reset here, because the CurrentSlide setter refreshes them only
                // for a non-null slide.
                _currentSlideIndex = value;
                if (value >= 0)
                {
                    CurrentSlide = Model.CreateSlideCopy(CurrentParentStudentSlide, value);
                }
                else
                {
                    CurrentSlide = null;
                    HilightThumbnailsUpdateNumbers();
                }

                // Raised last, after CurrentSlide, the navigator and the thumbnails have been
                // updated.
                RaisePropertyChanged(CurrentSlideIndexPropertyName);
            }
        }

        public Slide CurrentParentStudentSlide
        {
            get
            {
                return _currentParentStudentSlide;
            }

            private set
            {
                if (_currentParentStudentSlide == value)
                {
                    return;
                }

                // Deselects first, so the outgoing slide's thumbnail is requested against the old
                // parent's list and CurrentSlide is cleared; callers set the index within the new
                // list afterwards. TeacherMode then follows the parent: true when one is set,
                // false when it is cleared.
                CurrentSlideIndex = -1;

                _currentParentStudentSlide = value;
                TeacherModeSetNotBinding(_currentParentStudentSlide != null);
                RaisePropertyChanged(CurrentParentStudentSlidePropertyName);
            }
        }

        /// <summary>
        /// Returns to the top-level list with nothing selected. The parent setter already sets -1
        /// when the parent changes; the second line covers a parent that was already null.
        /// </summary>
        public void ClearCurrentSlide()
        {
            CurrentParentStudentSlide = null;
            CurrentSlideIndex = -1;
        }

        public Slide CurrentSlide
        {
            get
            {
                return _currentSlide;
            }

            private set
            {
                if (_currentSlide == value)
                {
                    return;
                }

                // Handlers move from the outgoing slide to the incoming one, so only the shown
                // slide reports edits to Slide_SlideViewChanged.
                if (_currentSlide != null)
                {
                    _currentSlide.RemoveViewChangedHandlers();
                    _currentSlide.SlideViewChanged -= Slide_SlideViewChanged;
                }

                _currentSlide = value;

                // The slide's OnSlideChangedCommand is passed to GuidedHelpAPI.JavascriptFunction
                // each time that slide becomes the shown one, except in print mode.
                if (_currentSlide != null && _currentSlide.SlideProperties != null
                    && !string.IsNullOrEmpty(_currentSlide.SlideProperties.OnSlideChangedCommand) && !PrintMode)
                {
                    GuidedHelpAPI.JavascriptFunction(_currentSlide.SlideProperties.OnSlideChangedCommand);
                }

                if (_currentSlide != null)
                {
                    _currentSlide.AddViewChangedHandlers();
                    _currentSlide.SlideViewChanged += Slide_SlideViewChanged;

                    // Requests a delayed thumbnail of the model slide at the current index, then
                    // renumbers the thumbnails and updates their highlights.
                    if (InStudentSlide())
                    {
                        UpdateThumbnail(null, Model.Slides[CurrentSlideIndex]);
                    }
                    else
                    {
                        UpdateThumbnail(CurrentParentStudentSlide, CurrentParentStudentSlide.ChildrenSlides[CurrentSlideIndex]);
                    }

                    HilightThumbnailsUpdateNumbers();
                }

                // Runs for every change, including a change to null. The CurrentSlide notification
                // comes last, and it is what GuidedHelpViewModel_PropertyChanged listens for.
                UpdateNavigator();
                UpdateSlideProperties();
                RaisePropertyChanged(CurrentSlidePropertyName);
            }
        }

        /// <summary>
        /// Copies NextButtonEnabled of the slide before the selected one, in the same list, into
        /// PreviousSlideNextSlideButtonEnabled without writing to the model. At index 0 or -1 there
        /// is no previous slide, and the flag keeps its last value.
        /// </summary>
        private void UpdateSlideProperties()
        {
            if (CurrentSlideIndex - 1 < 0)
            {
                return;
            }

            if (InStudentSlide())
            {
                PreviousSlideNextSlideButtonEnabledSetNoBinding(Model.Slides[CurrentSlideIndex - 1].SlideProperties.NextButtonEnabled);
            }
            else
            {
                PreviousSlideNextSlideButtonEnabledSetNoBinding(CurrentParentStudentSlide.ChildrenSlides[CurrentSlideIndex - 1].SlideProperties.NextButtonEnabled);
            }
        }

        public bool PreviousSlideNextSlideButtonEnabled
        {
            get
            {
                return _previousSlideNextSlideButtonEnabled;
            }

            set
            {
                // The flag belongs to the previous slide, so at index 0 or less there is nothing
                // to change and the set is ignored without notifying.
                if (CurrentSlideIndex - 1 < 0)
                {
                    return;
                }

                var slidesToUse = Model.Slides;
                if (!InStudentSlide())
                {
                    slidesToUse = CurrentParentStudentSlide.ChildrenSlides;
                }

                Slide previousSlide = slidesToUse[CurrentSlideIndex - 1];

                // Acts only when the value differs from the model. A copy of the previous slide's
                // properties gets the new value and replaces them in one User transaction.
                // Example: at index 4, setting true writes into slide 3's properties.
                if (previousSlide.SlideProperties.NextButtonEnabled != value)
                {
                    SlideProperties copyProperties = previousSlide.SlideProperties.CreateCopy(Model.MEFAndSerializationHelper.GuidedHelpGenerator, Model.MEFAndSerializationHelper.GuidedHelpParser);
                    copyProperties.NextButtonEnabled = value;
                    using (var t = Model.TransactionManager.BeginTransaction("Update Model SlideProperties due to change", TransactionPurpose.User))
                    {
                        Model.ReplaceSlidePropertiesDataTransaction(previousSlide, copyProperties);
                        t.Commit();
                    }

                    // The field, the notification and the navigator update follow the commit,
                    // since UpdateNavigator reads NextButtonEnabled from the model slides.
                    _previousSlideNextSlideButtonEnabled = value;
                    RaisePropertyChanged(PreviousSlideNextSlideButtonEnabledPropertyName);
                    UpdateNavigator();
                }
            }
        }

        /// <summary>
        /// Updates the flag and notifies without touching the model, for values that were read from
        /// it.
        /// </summary>
        private void PreviousSlideNextSlideButtonEnabledSetNoBinding(bool value)
        {
            _previousSlideNextSlideButtonEnabled = value;
            RaisePropertyChanged(PreviousSlideNextSlideButtonEnabledPropertyName);
        }

        private void UpdateNavigator()
        {
            // With nothing selected the navigator is emptied: size and position become -1, and
            // both directions are off.
            if (CurrentSlideIndex == -1)
            {
                NavigatorSlidesInSegment = -1;
                NavigatorSlideIndexSetNoBinding(-1);
                CanNavigateToPreviousSlide = false;
                CanNavigateToNextSlide = false;
                return;
            }

            bool previousEnabled = false;
            bool nextEnabled = false;
            int newNavigatorSlideIndex = 0;
            int navigatorSlidesInSegment = 1;

            // At top level a segment is a run of slides chained by NextButtonEnabled, where slide
            // i's flag links it to slide i+1. The backward scan counts linked predecessors, which
            // gives the position; the forward scan counts linked successors. Example: flags for
            // slides 0..4 are F,T,T,F,T and slide 2 is selected. Backward, slide 1 (T) counts and
            // slide 0 (F) stops, so the position is 1. Forward, slide 2 (T) counts and slide 3 (F)
            // stops, so the size is 3, starting at slide 1.
            if (InStudentSlide())
            {
                if (CurrentSlideIndex - 1 >= 0 && Model.Slides[CurrentSlideIndex - 1].SlideProperties.NextButtonEnabled)
                {
                    previousEnabled = true;
                    for (int i = CurrentSlideIndex - 1; i >= 0; i--)
                    {
                        if (!Model.Slides[i].SlideProperties.NextButtonEnabled)
                        {
                            break;
                        }

                        newNavigatorSlideIndex++;
                        navigatorSlidesInSegment++;
                    }
                }

                if (CurrentSlideIndex + 1 < Model.Slides.Count && Model.Slides[CurrentSlideIndex].SlideProperties.NextButtonEnabled)
                {
                    nextEnabled = true;
                    for (int i = CurrentSlideIndex; i < Model.Slides.Count; i++)
                    {
                        // Also stops at the last slide, so slide i adds to the size only when
                        // slide i+1 exists.
                        if (!Model.Slides[i].SlideProperties.NextButtonEnabled || i + 1 >= Model.Slides.Count)
                        {
                            break;
                        }

                        navigatorSlidesInSegment++;
                    }
                }

                NavigatorSlidesInSegment = navigatorSlidesInSegment;
                NavigatorSlideIndexSetNoBinding(newNavigatorSlideIndex);

                // Absolute index of the segment's first slide. The NavigatorSlideIndex setter adds
                // a position to it to get back an index.
                _navigatorSegmentStartingAbsoluteIndex = CurrentSlideIndex - newNavigatorSlideIndex;

                CanNavigateToPreviousSlide = previousEnabled;
                CanNavigateToNextSlide = nextEnabled;
                IsFirstSlide = CurrentSlideIndex == 0;
                IsLastSlide = CurrentSlideIndex == Model.Slides.Count - 1;
            }
            else
            {
                // Under a parent the segment is the parent's whole child list. At child 0,
                // previous is on only if the scan back from the slide before the parent finds a
                // top-level slide with children before one whose own NextButtonEnabled is off. A
                // slide with the flag off stops the scan even if it has children.
                if (CurrentSlideIndex == 0)
                {
                    int parentIndex = FindSlideIndexAbsolute(null, CurrentParentStudentSlide);
                    for (int i = parentIndex - 1; i >= 0; i--)
                    {
                        if (!Model.Slides[i].SlideProperties.NextButtonEnabled)
                        {
                            break;
                        }

                        if (Model.Slides[i].ChildrenSlides.Count > 0)
                        {
                            previousEnabled = true;
                        }
                    }
                }
                else
                {
                    previousEnabled = true;
                }

                // At the last child, the forward scan checks the flag of slide i-1 before looking
                // at slide i, so the parent's own flag gates the first step. Example: the parent
                // is at 2 with its flag on, slide 3 has no children and its flag on, and slide 4
                // has children, so next is on.
                if (CurrentSlideIndex == CurrentParentStudentSlide.ChildrenSlides.Count - 1)
                {
                    int parentIndex = FindSlideIndexAbsolute(null, CurrentParentStudentSlide);
                    for (int i = parentIndex + 1; i < Model.Slides.Count; i++)
                    {
                        if (!Model.Slides[i - 1].SlideProperties.NextButtonEnabled)
                        {
                            break;
                        }

                        if (Model.Slides[i].ChildrenSlides.Count > 0)
                        {
                            nextEnabled = true;
                        }
                    }
                }
                else
                {
                    nextEnabled = true;
                }

                NavigatorSlidesInSegment = CurrentParentStudentSlide.ChildrenSlides.Count;
                NavigatorSlideIndexSetNoBinding(CurrentSlideIndex);

                // Segment positions equal child indexes here, so the start is 0, and first and
                // last are never reported under a parent.
                _navigatorSegmentStartingAbsoluteIndex = 0;

                CanNavigateToPreviousSlide = previousEnabled;
                CanNavigateToNextSlide = nextEnabled;
                IsFirstSlide = false;
                IsLastSlide = false;
            }

            // The teacher button depends on the selected slide, so it is raised again after every
            // navigator update.
            RaisePropertyChanged(TeacherStudentButtonDisabledPropertyName);
        }

        public bool CanNavigateToPreviousSlide
        {
            get
            {
                // Print mode reports no navigation whatever the stored value is; the stored value
                // is kept for when printing ends.
                if (PrintMode)
                {
                    return false;
                }

                return _canNavigateToPreviousSlide;
            }

            set
            {
                if (_canNavigateToPreviousSlide == value)
                {
                    return;
                }

                _canNavigateToPreviousSlide = value;
                RaisePropertyChanged(CanNavigateToPreviousSlidePropertyName);
            }
        }

        public bool CanNavigateToNextSlide
        {
            get
            {
                if (PrintMode)
                {
                    return false;
                }

                return _canNavigateToNextSlide;
            }

            set
            {
                if (_canNavigateToNextSlide == value)
                {
                    return;
                }

                _canNavigateToNextSlide = value;
                RaisePropertyChanged(CanNavigateToNextSlidePropertyName);
            }
        }


        /// <summary>
        /// Auto-property used as a private field: the absolute index where the current segment
        /// starts, 0 under a parent, written only by UpdateNavigator.
        /// </summary>
        private int _navigatorSegmentStartingAbsoluteIndex
        {
            get;
            set;
        }


        public int NavigatorSlideIndex
        {
            get
            {
                return _navigatorSlideIndex;
            }

            set
            {
                if (_navigatorSlideIndex == value)
                {
                    return;
                }

                // Positions from the bound navigator map back to an absolute index as start plus
                // position. Example: a segment starting at slide 1 with position 2 selects slide
                // 3. A value outside 0 to size-1 throws with a localized message, and a value
                // equal to the stored one is ignored. Selecting reruns UpdateNavigator through
                // CurrentSlide, which writes the position again.
                if (value >= 0 && value < NavigatorSlidesInSegment)
                {
                    _navigatorSlideIndex = value;
                    CurrentSlideIndex = _navigatorSegmentStartingAbsoluteIndex + _navigatorSlideIndex;
                    RaisePropertyChanged(NavigatorSlideIndexPropertyName);
                }
                else
                {
                    throw new ArgumentException(MessagesWarningsErrors.InvalidSlideNumberValidationError);
                }
            }
        }

        /// <summary>
        /// Stores the position without range checks and without selecting anything. -1 is allowed,
        /// since UpdateNavigator uses it for no selection.
        /// </summary>
        private void NavigatorSlideIndexSetNoBinding(int value)
        {
            _navigatorSlideIndex = value;
            RaisePropertyChanged(NavigatorSlideIndexPropertyName);
        }

        public int NavigatorSlidesInSegment
        {
            get
            {
                return _navigatorSlidesInSegment;
            }

            set
            {
                if (_navigatorSlidesInSegment == value)
                {
                    return;
                }

                _navigatorSlidesInSegment = value;
                RaisePropertyChanged(NavigatorSlidesInSegmentPropertyName);
            }
        }

        public bool IsFirstSlide
        {
            get
            {
                return _isFirstSlide;
            }

            set
            {
                if (_isFirstSlide == value)
                {
                    return;
                }

                _isFirstSlide = value;
                RaisePropertyChanged(IsFirstSlidePropertyName);
            }
        }

        public bool IsLastSlide
        {
            get
            {
                return _isLastSlide;
            }

            set
            {
                if (_isLastSlide == value)
                {
                    return;
                }

                _isLastSlide = value;
                RaisePropertyChanged(IsLastSlidePropertyName);
            }
        }


        /// <summary>
        /// A null parent means the selection is in the top-level list. Each branch that picks
        /// between Model.Slides and a parent's ChildrenSlides goes by this.
        /// </summary>
        private bool InStudentSlide()
        {
            return CurrentParentStudentSlide == null;
        }


        /// <summary>
        /// The index is relative to the list in use, and the method returns false when nothing was
        /// selected. Under a parent, -1 and Count step into the nearest earlier or later top-level
        /// slide that has children and select its last or first child; this is how stepping past
        /// either end of a teacher list moves on. Unlike UpdateNavigator, these scans ignore
        /// NextButtonEnabled. Example: with the parent at 4 and 3 children, index 3 searches slides
        /// 5 onward.
        /// </summary>
        public bool GoToSlideAbsolute(int index)
        {
            if (InStudentSlide())
            {
                if (index >= 0 && index < Model.Slides.Count)
                {
                    CurrentSlideIndex = index;
                    return true;
                }
            }
            else
            {
                if (index >= 0 && index < CurrentParentStudentSlide.ChildrenSlides.Count)
                {
                    CurrentSlideIndex = index;
                    return true;
                }
                else if (index == -1)
                {
                    int currentIndex = FindSlideIndexAbsolute(null, CurrentParentStudentSlide);
                    for (int i = currentIndex - 1; i >= 0; i--)
                    {
                        if (Model.Slides[i].ChildrenSlides.Count > 0)
                        {
                            // Setting the parent deselects first, so the index that follows counts
                            // in the new parent's children.
                            CurrentParentStudentSlide = Model.Slides[i];
                            CurrentSlideIndex = (Model.Slides[i].ChildrenSlides.Count - 1);
                            return true;
                        }
                    }
                }
                else if (index == CurrentParentStudentSlide.ChildrenSlides.Count)
                {
                    int currentIndex = FindSlideIndexAbsolute(null, CurrentParentStudentSlide);
                    for (int i = currentIndex + 1; i < Model.Slides.Count; i++)
                    {
                        if (Model.Slides[i].ChildrenSlides.Count > 0)
                        {
                            CurrentParentStudentSlide = Model.Slides[i];
                            CurrentSlideIndex = 0;
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        public bool GoToStudentSlideByName(string slideName)
        {
            // Matches the first top-level slide whose SlideName is exactly equal, case included;
            // teacher slides are not searched. Clearing the parent first makes the index count in
            // Model.Slides.
            var index = ListHelper.FindIndex(Model.Slides, a => a.SlideProperties.SlideName == slideName);

            if (index >= 0)
            {
                CurrentParentStudentSlide = null;
                return GoToSlideAbsolute(index);
            }

            // Could not find the intended slide
            return false;
        }

        public bool GoToSlide(Slide parentStudentSlide, Slide slide)
        {
            // FindSlideIndexAbsolute takes the parent as an argument, so looking up the index
            // before changing CurrentParentStudentSlide is fine. A null parent selects in the
            // top-level list.
            int slideIndex = FindSlideIndexAbsolute(parentStudentSlide, slide);
            CurrentParentStudentSlide = parentStudentSlide;
            return GoToSlideAbsolute(slideIndex);
        }

        private int FindSlideIndexAbsolute(Slide parentStudentSlide, Slide slide)
        {
            // Matches the slide object by reference: in the top-level list for a null parent,
            // otherwise in the parent's children.
            if (parentStudentSlide == null)
            {
                return ListHelper.FindIndex(Model.Slides, a => a == slide);
            }

            return ListHelper.FindIndex(parentStudentSlide.ChildrenSlides, a => a == slide);
        }

        public void GoToPreviousSlide()
        {
            // Steps by one in the list in use; at either end of a teacher list, GoToSlideAbsolute
            // carries on into a neighbouring parent. With nothing selected, next gives 0 and
            // selects the first slide, while previous gives -2 and does nothing.
            GoToSlideAbsolute(CurrentSlideIndex - 1);
        }

        public void GoToNextSlide()
        {
            GoToSlideAbsolute(CurrentSlideIndex + 1);
        }

        public void GoToFirstSlide()
        {
            GoToSlideAbsolute(0);
        }

        public void GoToLastSlide()
        {
            GoToSlideAbsolute(Model.Slides.Count - 1);
        }

        public void GoToPreviousInstruction()
        {
            // A slide with a build-instructions part first steps back through its images. Example:
            // at image 2, two calls reach image 0, and a third selects the previous slide.
            BuildInstructionsSimpleData instructions = GetBuildInstructions(CurrentSlide); 

            if (instructions != null)
            {
                if (instructions.CurrentImageIndex <= 0)
                {
                    GoToPreviousSlide();
                    return;
                }
                else
                {
                    instructions.CurrentImageIndex--;
                }
            }
            else
            {
                GoToPreviousSlide();
            }
        }

        public void GoToNextInstruction()
        {
            BuildInstructionsSimpleData instructions = GetBuildInstructions(CurrentSlide);

            if (instructions != null)
            {
                // An index below 0, or at the last image, moves to the next slide; otherwise the
                // image index advances by one. Example: with 4 images, index 3 moves on and index
                // 1 goes to 2. The index changed is the one on the shown slide's part.
                if (instructions.CurrentImageIndex < 0 ||
                    instructions.CurrentImageIndex == instructions.ImageFileNames.Count - 1)
                {
                    GoToNextSlide();
                    return;
                }

                instructions.CurrentImageIndex++;
            }
            else
            {
                GoToNextSlide();
            }
        }

        /// <summary>
        /// Returns the first BuildInstructionsSimpleData among the slide's template parts, or null
        /// when there is none or no slide. The parameter shares the property's name and hides it,
        /// so this static method reads only its argument.
        /// </summary>
        private static BuildInstructionsSimpleData GetBuildInstructions(Slide CurrentSlide)
        {
            if (CurrentSlide == null)
            {
                return null;
            }

            foreach (var part in CurrentSlide.TemplateData.TemplateParts)
            {
                var instructions = part as BuildInstructionsSimpleData;

                if (instructions != null)
                {
                    return instructions;
                }
            }

            return null;
        }

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<string> GetSlideNames()
        {
            // Names come in slide order, each top-level name followed by its children's names when
            // the teacher version is on. Empty or whitespace names are skipped, the rest are added
            // untrimmed, and duplicates are kept.
            List<string> slideNames = new List<string>();

            foreach (var slide in Model.Slides)
            {
                if (!String.IsNullOrEmpty(slide.SlideProperties.SlideName.Trim()))
                {
                    slideNames.Add(slide.SlideProperties.SlideName);
                }

                if (TeacherVersion)
                {
                    foreach (var teacherSlide in slide.ChildrenSlides)
                    {
                        if (!String.IsNullOrEmpty(teacherSlide.SlideProperties.SlideName.Trim()))
                        {
                            slideNames.Add(teacherSlide.SlideProperties.SlideName);
                        }
                    }
                }
            }

            return slideNames;
        }

        // Basically hooking to the event changing instead of overriding
        private void GuidedHelpViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The host is told the mode and size whenever the shown slide or edit mode changes.
            // Size falls back to Large when there is no slide or its size is none of the four
            // handled values. Section is always None.
            if (e.PropertyName == CurrentSlidePropertyName || e.PropertyName == EditModePropertyName)
            {
                GuidedHelpStateChangedEventArgs stateChangeArgs = new GuidedHelpStateChangedEventArgs();
                stateChangeArgs.Mode = GuidedHelpStateMode.None;
                stateChangeArgs.Size = GuidedHelpSize.Large;
                stateChangeArgs.Section = GuidedHelpSlideSection.None;

                if (EditMode)
                {
                    stateChangeArgs.Mode = GuidedHelpStateMode.SlideEditMode;
                }
                else
                {
                    stateChangeArgs.Mode = GuidedHelpStateMode.SlideViewMode;
                }

                if (_currentSlide != null && _currentSlide.SlideProperties.GuidedHelpSize == GuidedHelpSize.Large)
                {
                    stateChangeArgs.Size = GuidedHelpSize.Large;
                }
                else if (_currentSlide != null && _currentSlide.SlideProperties.GuidedHelpSize == GuidedHelpSize.SmallVertical)
                {
                    stateChangeArgs.Size = GuidedHelpSize.SmallVertical;
                }
                else if (_currentSlide != null && _currentSlide.SlideProperties.GuidedHelpSize == GuidedHelpSize.SmallHorizontal)
                {
                    stateChangeArgs.Size = GuidedHelpSize.SmallHorizontal;
                }
                else if (_currentSlide != null && _currentSlide.SlideProperties.GuidedHelpSize == GuidedHelpSize.Full)
                {
                    stateChangeArgs.Size = GuidedHelpSize.Full;
                }

                // Sent on every CurrentSlide or EditMode notification, even when the mode and size
                // match the last ones sent.
                GuidedHelpAPI.ChangeGuidedHelpState(stateChangeArgs);
            }
        }
        #endregion

        #region Editing And Updating
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private void ReplaceSlideSimpleData(Slide slide, int index, AbstractSimpleData newSimpleData)
        {
            // An out-of-range index or missing template data does nothing. The slide's change
            // handler moves from the old part to the new one, and raising the new part's change
            // lets that handler see the replacement.
            if (slide != null && slide.TemplateData != null && index >= 0 && index < slide.TemplateData.TemplateParts.Count)
            {
                // Remove listener for old simple data
                slide.TemplateData.TemplateParts[index].SimpleDataChanged -= slide.Slide_SimpleDataChanged;
                newSimpleData.SimpleDataChanged += slide.Slide_SimpleDataChanged;

                slide.TemplateData.TemplateParts[index] = newSimpleData;

                newSimpleData.RaiseSimpleDataChanged();
            }
        }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "d", Justification = "TODO")]
        public static void ReplaceSimpleControl(DependencyObject d, AbstractSimpleData newSimpleData)
        {
            var frameworkElement = (FrameworkElement)d;

            // The view model, the slide and the part being replaced are all found from the
            // DataContexts of the element or its ancestors, and the part is replaced by its
            // position in that slide. The cast throws if d is not a FrameworkElement.
            var viewModel = VisualTreeWalker.FindAncestorOrSelfDataContextOfType<GuidedHelpViewModel>(frameworkElement);
            var slide = VisualTreeWalker.FindAncestorOrSelfDataContextOfType<Slide>(frameworkElement);

            var templateData = slide.TemplateData;
            var oldSimpleData = VisualTreeWalker.FindAncestorOrSelfDataContextOfType<AbstractSimpleData>(frameworkElement);
            int index = ListHelper.FindIndex(templateData.TemplateParts, a => a == oldSimpleData);

            viewModel.ReplaceSlideSimpleData(slide, index, newSimpleData);
        }

        /// <summary>
        /// This method is called when the slide model changes in some way, and we should update our information.
        /// </summary>
        /// <remarks>
        /// Creates a copy because it relied on knowing whether it's in model slides or not.
        /// Everything is transaction related.
        /// </remarks>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">The event's arguments.</param>
        [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores", Justification = "It's fine.")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM001:EventHandlerMethodsArePrivateOrProtected", Justification = "TODO")]
        public void Slide_SlideModelChanged(object sender, SlideModelChangedEventArgs e)
        {
            // Child-slide events carry the child's event as Args; the loop unwraps them until e
            // describes the slide that itself changed.
            while (e.SlideModelDataChangedType == SlideModelChangedType.ChildSlide)
            {
                e = (SlideModelChangedEventArgs)e.Args;
            }

            ObservableCollection<Slide> slidesToCheck;

            if (InStudentSlide())
            {
                slidesToCheck = Model.Slides;
            }
            else
            {
                slidesToCheck = CurrentParentStudentSlide.ChildrenSlides;
            }

            // With nothing selected, or an index past the end of the list in use, the event is
            // ignored.
            if (CurrentSlideIndex < 0 || CurrentSlideIndex >= slidesToCheck.Count)
            {
                return;
            }

            // A properties change on the slide just before the selection only refreshes the
            // previous-slide flag, read from the new properties.
            if (e.SlideModelDataChangedType == SlideModelChangedType.SlideProperties &&
                    CurrentSlideIndex - 1 >= 0 && e.Slide == slidesToCheck[CurrentSlideIndex - 1])
            {
                PreviousSlideNextSlideButtonEnabledSetNoBinding(((SlideProperties)e.Args).NextButtonEnabled);
            }
            else if (e.Slide == slidesToCheck[CurrentSlideIndex])
            {
                if (e.SlideModelDataChangedType == SlideModelChangedType.SlideProperties)
                {
                    // A model change to the shown slide is copied into the view copy, so the copy
                    // never shares a properties or data object with the model slide. The copy's change
                    // handler moves to the new properties, so later edits are still reported.
                    CurrentSlide.SlideProperties.SlidePropertiesDataChanged -= CurrentSlide.Slide_SlidePropertiesDataChanged;
                    CurrentSlide.SlideProperties = ((SlideProperties)e.Args).CreateCopy(Model.MEFAndSerializationHelper.GuidedHelpGenerator, Model.MEFAndSerializationHelper.GuidedHelpParser);
                    CurrentSlide.SlideProperties.SlidePropertiesDataChanged += CurrentSlide.Slide_SlidePropertiesDataChanged;
                }
                else if (e.SlideModelDataChangedType == SlideModelChangedType.SimpleData)
                {
                    // The changed part is located by position in the model slide. The shown
                    // slide's part at that position is replaced with a serializer copy, and the
                    // handler is moved as in the properties branch.
                    int partIndex = e.Slide.FindSimpleDataIndexesInSlide((AbstractSimpleData)e.Args);
                    var oldSimpleData = CurrentSlide.TemplateData.TemplateParts;
                    oldSimpleData[partIndex].SimpleDataChanged -= CurrentSlide.Slide_SimpleDataChanged;
                    oldSimpleData[partIndex] = ((AbstractSimpleData)e.Args).CreateCopy(Model.MEFAndSerializationHelper.XmlSimpleDataSerializerWithMEFTypes);
                    oldSimpleData[partIndex].SimpleDataChanged += CurrentSlide.Slide_SimpleDataChanged;
                }

                // A delayed thumbnail is requested from the model slide after either kind of
                // change.
                UpdateThumbnail(CurrentParentStudentSlide, slidesToCheck[CurrentSlideIndex]);
            }
        }

        /// <summary>
        /// Handles edits raised by the shown slide, wired in the CurrentSlide setter, and writes
        /// them into the model slide at the same index within one User transaction.
        /// </summary>
        private void Slide_SlideViewChanged(object sender, SlideViewChangedEventArgs e)
        {
            ObservableCollection<Slide> slidesToUse;

            if (InStudentSlide())
            {
                slidesToUse = Model.Slides;
            }
            else
            {
                slidesToUse = CurrentParentStudentSlide.ChildrenSlides;
            }

            // existingSlide is the model slide and actualSlide is the one that raised the event. A
            // part's position is found in actualSlide and applied to existingSlide, which relies
            // on both having their parts in the same order.
            var existingSlide = slidesToUse[CurrentSlideIndex];
            var actualSlide = e.Slide;

            if (e.SlideViewChangedType == SlideViewChangedType.SimpleData)
            {
                using (var t = Model.TransactionManager.BeginTransaction("Update Model SimpleData due to change", TransactionPurpose.User))
                {
                    // Find place in the observable collection templatedatadelegator.
                    var simpleDataPartOfCurrentSlideIndex = actualSlide.FindSimpleDataIndexesInSlide((AbstractSimpleData)e.Args);
                    Model.ReplaceSimpleDataTransaction(existingSlide, (AbstractSimpleData)e.Args, CurrentSlideIndex, simpleDataPartOfCurrentSlideIndex);

                    // Editing a signed slide turns its signature off, and the unsigned properties
                    // are stored in the same transaction as the part.
                    if (actualSlide.SlideProperties.IsSigned)
                    {
                        actualSlide.TurnOffSignatureWithoutUpdate();
                        Model.ReplaceSlidePropertiesDataTransaction(existingSlide, actualSlide.SlideProperties);
                    }

                    t.Commit();
                }

                // The parent is null in the first branch, so both branches request a thumbnail of
                // the model slide in the list in use.
                if (InStudentSlide())
                {
                    UpdateThumbnail(CurrentParentStudentSlide, Model.Slides[CurrentSlideIndex]);
                }
                else
                {
                    UpdateThumbnail(CurrentParentStudentSlide, CurrentParentStudentSlide.ChildrenSlides[CurrentSlideIndex]);
                }
            }

            // A properties edit also reruns UpdateNavigator, since the navigator reads
            // NextButtonEnabled from the model.
            if (e.SlideViewChangedType == SlideViewChangedType.SlideProperties)
            {
                var slideProperties = (SlideProperties)e.Args;

                using (var t = Model.TransactionManager.BeginTransaction("Update Model SlideProperties due to change", TransactionPurpose.User))
                {
                    if (slideProperties.IsSigned)
                    {
                        actualSlide.TurnOffSignatureWithoutUpdate();
                    }

                    Model.ReplaceSlidePropertiesDataTransaction(existingSlide, slideProperties);
                    t.Commit();
                }

                UpdateThumbnail(CurrentParentStudentSlide, slidesToUse[CurrentSlideIndex]);
                UpdateNavigator();
            }
        }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "s", Justification = "TODO")]
        public void InsertSlide(Slide slide)
        {
            // Inserts after the selection in the list in use. With nothing selected, -1 + 1 puts
            // the slide at position 0.
            using (var transaction = Model.TransactionManager.BeginTransaction("Insert Slide", TransactionPurpose.User))
            {
                Model.InsertSlide(CurrentParentStudentSlide, slide, (CurrentSlideIndex + 1));
                transaction.Commit();
            }
        }

        public void DeleteCurrentSlide()
        {
            if (CurrentSlideIndex >= 0)
            {
                var slidesToCheck = Model.Slides;

                if (!InStudentSlide())
                {
                    slidesToCheck = CurrentParentStudentSlide.ChildrenSlides;
                }

                // Under a parent the last remaining teacher slide is kept; the top-level list may
                // be emptied.
                if (!InStudentSlide() && slidesToCheck.Count <= 1)
                {
                    return;
                }

                // slidesToCheck is the live list, so after the delete its count already reflects
                // the removal. The index is cleared and then set again so the shown slide is
                // fetched fresh: the same position if it still exists, now holding the slide that
                // moved up, or else the one before it. Example: deleting slide 4 of 5 leaves 4
                // slides, so slide 3 is selected.
                if (CurrentSlideIndex < slidesToCheck.Count)
                {
                    // Save Last Index
                    var old = CurrentSlideIndex;

                    using (var transaction = Model.TransactionManager.BeginTransaction("Delete Slide", TransactionPurpose.User))
                    {
                        Model.DeleteSlide(CurrentParentStudentSlide, CurrentSlideIndex);
                        transaction.Commit();
                    }

                    // Make sure there is no selected item
                    CurrentSlideIndex = -1;

                    // Attempt to select the index 
                    if (old >= 0 && old < slidesToCheck.Count)
                    {
                        GoToSlideAbsolute(old);
                    }
                    else if (old - 1 >= 0 && old - 1 < slidesToCheck.Count)
                    {
                        GoToSlideAbsolute(old - 1);
                    }
                }
            }
        }

        public void MoveRootSlide(int oldIndex, int newIndex)
        {
            // Thumbnail requests are off during the move and reselection, and are switched back on
            // in finally even if the transaction throws. Out-of-range indexes do nothing. After
            // the move the selection is cleared, and the slide at newIndex, the moved one, is
            // selected in the top-level list.
            _disableUpdateThumbnail = true;
            try
            {
                if (oldIndex >= 0 && oldIndex < Model.Slides.Count && newIndex >= 0 && newIndex < Model.Slides.Count)
                {
                    using (var transaction = Model.TransactionManager.BeginTransaction("Move Slide", TransactionPurpose.User))
                    {
                        Model.MoveRootSlide(oldIndex, newIndex);
                        transaction.Commit();
                    }

                    ClearCurrentSlide();
                    GoToSlideAbsolute(newIndex);
                }
            }
            finally
            {
                _disableUpdateThumbnail = false;
            }
        }

        public void MoveTeacherSlide(Slide parentSlide, int oldIndex, int newIndex)
        {
            _disableUpdateThumbnail = true;
            try
            {
                // A newIndex inside the list reorders within the parent. -1 hands the slide to the
                // previous top-level slide and Count to the next one, with the bool telling
                // MoveTeacherSlideToNewStudentSlide the direction. Any other value, or a missing
                // neighbour, does nothing. teacherSlide is captured before the move so it can be
                // found again by reference under its new parent.
                if (oldIndex >= 0 && oldIndex < parentSlide.ChildrenSlides.Count)
                {
                    var teacherSlide = parentSlide.ChildrenSlides[oldIndex];

                    if (newIndex >= 0 && newIndex < parentSlide.ChildrenSlides.Count)
                    {
                        using (var transaction = Model.TransactionManager.BeginTransaction("Move Teacher Slide", TransactionPurpose.User))
                        {
                            Model.MoveSlide(parentSlide, oldIndex, newIndex);
                            transaction.Commit();
                        }

                        ClearCurrentSlide();
                        GoToSlide(parentSlide, teacherSlide);
                    }
                    else if (newIndex == -1) // moving up to previous student slide
                    {
                        int parentIndex = ListHelper.FindIndex(Model.Slides, a => a == parentSlide);

                        if (parentIndex > 0)
                        {
                            const bool previous = false;
                            var newParent = Model.Slides[parentIndex - 1];

                            using (var transaction = Model.TransactionManager.BeginTransaction("Move Teacher Slide to Previous Student Slide", TransactionPurpose.User))
                            {
                                Model.MoveTeacherSlideToNewStudentSlide(parentSlide, newParent, oldIndex, previous);
                                transaction.Commit();
                            }

                            ClearCurrentSlide();
                            GoToSlide(newParent, teacherSlide);
                        }
                    }
                    else if (newIndex == parentSlide.ChildrenSlides.Count) // Moving downward at end to next student slide
                    {
                        int parentIndex = ListHelper.FindIndex(Model.Slides, a => a == parentSlide);

                        if (parentIndex < Model.Slides.Count - 1)
                        {
                            const bool next = true;
                            var newParent = Model.Slides[parentIndex + 1];

                            using (var transaction = Model.TransactionManager.BeginTransaction("Move Teacher Slide to Next Student Slide", TransactionPurpose.User))
                            {
                                Model.MoveTeacherSlideToNewStudentSlide(parentSlide, newParent, oldIndex, next);
                                transaction.Commit();
                            }

                            ClearCurrentSlide();
                            GoToSlide(newParent, teacherSlide);
                        }
                    }
                }
            }
            finally
            {
                _disableUpdateThumbnail = false;
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        public void MoveCurrentSlidePrevious()
        {
            MoveCurrentSlide(false);
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        public void MoveCurrentSlideNext()
        {
            MoveCurrentSlide(true);
        }

        private void MoveCurrentSlide(bool next)
        {
            var parent = CurrentParentStudentSlide;

            // Top-level moves are range-checked here. Teacher moves go through unchecked because
            // MoveTeacherSlide treats -1 and Count as moves into a neighbouring parent. Example:
            // moving teacher slide 0 up gives -1 and hands it to the previous top-level slide.
            if (parent == null)
            {
                int oldIndex = CurrentSlideIndex;
                int newIndex = next ? oldIndex + 1 : oldIndex - 1;

                if (newIndex >= 0 && oldIndex >= 0 && newIndex < Model.Slides.Count && oldIndex < Model.Slides.Count && newIndex != oldIndex)
                {
                    MoveRootSlide(oldIndex, newIndex);
                }
            }
            else
            {
                int oldIndex = CurrentSlideIndex;
                int newIndex = next ? oldIndex + 1 : oldIndex - 1;

                if (newIndex != oldIndex)
                {
                    MoveTeacherSlide(parent, oldIndex, newIndex);
                }
            }
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        private void CurrentSlides_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Two passes run: the first mirrors the change into SlideThumbnailData at the same
            // positions, and the second moves the selection. Only the first item of NewItems or
            // OldItems is used.
            var collection = (ObservableCollection<Slide>)sender;

            // Add new item to collection
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                // A child list is matched to the thumbnail whose slide owns that collection. A
                // top-level add also registers for the new slide's child list.
                if (collection == Model.Slides)
                {
                    var newSlide = (Slide)e.NewItems[0];
                    SlideThumbnailData.Insert(e.NewStartingIndex, new SlideThumbnailData(null, null, newSlide));
                    CollectionChangedEventManager.AddListener((INotifyCollectionChanged)newSlide.ChildrenSlides, this);
                }
                else
                {
                    var parentSlideThumbnail = ListHelper.Find(SlideThumbnailData, a => a.Slide.ChildrenSlides == collection);
                    parentSlideThumbnail.ChildrenThumbnails.Insert(e.NewStartingIndex, new SlideThumbnailData(parentSlideThumbnail.Slide, parentSlideThumbnail, (Slide)e.NewItems[0]));
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                if (collection == Model.Slides)
                {
                    // The listener is removed through the thumbnail still at that position, which
                    // belongs to the removed slide, before the thumbnail itself is removed.
                    CollectionChangedEventManager.RemoveListener((INotifyCollectionChanged)SlideThumbnailData[e.OldStartingIndex].Slide.ChildrenSlides, this);
                    SlideThumbnailData.RemoveAt(e.OldStartingIndex);
                }
                else
                {
                    var parentSlideThumbnail = ListHelper.Find(SlideThumbnailData, a => a.Slide.ChildrenSlides == collection);
                    parentSlideThumbnail.ChildrenThumbnails.RemoveAt(e.OldStartingIndex);
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Replace)
            {
                if (collection == Model.Slides)
                {
                    var newSlide = (Slide)e.NewItems[0];
                    SlideThumbnailData[e.NewStartingIndex] = new SlideThumbnailData(null, null, newSlide);

                    CollectionChangedEventManager.AddListener((INotifyCollectionChanged)newSlide.ChildrenSlides, this);
                    // The replaced slide's child list stops reporting and the new slide's list
                    // starts.
                    CollectionChangedEventManager.RemoveListener((INotifyCollectionChanged)((Slide)e.OldItems[0]).ChildrenSlides, this);
                }
                else
                {
                    var parentSlideThumbnail = ListHelper.Find(SlideThumbnailData, a => a.Slide.ChildrenSlides == collection);
                    parentSlideThumbnail.ChildrenThumbnails[e.NewStartingIndex] = new SlideThumbnailData(parentSlideThumbnail.Slide, parentSlideThumbnail, (Slide)e.NewItems[0]);
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                if (collection == Model.Slides)
                {
                    // Listeners on every child list are removed before the thumbnails are cleared.
                    foreach (var thumbnail in SlideThumbnailData)
                    {
                        CollectionChangedEventManager.RemoveListener((INotifyCollectionChanged)thumbnail.Slide.ChildrenSlides, this);
                    }

                    SlideThumbnailData.Clear();
                }
                else
                {
                    var parentSlideThumbnail = ListHelper.Find(SlideThumbnailData, a => a.Slide.ChildrenSlides == collection);
                    parentSlideThumbnail.ChildrenThumbnails.Clear();
                }
            }

            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                // An Add selects the added slide. A top-level add leaves any parent, and a child
                // add switches the parent to the owner, found in Model.Slides at the same position
                // as its thumbnail.
                if (collection == Model.Slides)
                {
                    CurrentParentStudentSlide = null;
                }
                else
                {
                    int index = ListHelper.FindIndex(SlideThumbnailData, a => a.Slide.ChildrenSlides == collection);
                    CurrentParentStudentSlide = Model.Slides[index];
                }

                // Where the added slide takes the selected slide's position the index stays the same,
                // so the copy is made again, of the added slide.
                if (CurrentSlideIndex == e.NewStartingIndex)
                {
                    ForceSlideRefresh();
                }
                else
                {
                    CurrentSlideIndex = e.NewStartingIndex;
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                bool pointingToCurrentSlide = false;

                // A removal moves the selection only when it happened in the list being shown.
                if (collection == Model.Slides)
                {
                    if (InStudentSlide())
                    {
                        pointingToCurrentSlide = true;
                    }
                }
                else if (CurrentParentStudentSlide != null)
                {
                    var parentSlideThumbnail = ListHelper.Find(SlideThumbnailData, a => a.Slide.ChildrenSlides == collection);
                    if (CurrentParentStudentSlide == parentSlideThumbnail.Slide)
                    {
                        pointingToCurrentSlide = true;
                    }
                }

                // The selection moves only when the removed slide was the selected one in the list
                // being shown. It goes to the slide now at that position (through -1, as the index
                // stays the same, so the removed slide's copy is not kept), to the new last slide,
                // or to -1 when the list is empty.
                if (pointingToCurrentSlide && CurrentSlideIndex == e.OldStartingIndex)
                {
                    if (collection.Count == 0)
                    {
                        CurrentSlideIndex = -1;
                    }
                    else if (e.OldStartingIndex < collection.Count)
                    {
                        ForceSlideRefresh();
                    }
                    else
                    {
                        CurrentSlideIndex = collection.Count - 1;
                    }
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Replace)
            {
                // Do nothing, leave as is
            }
            else if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                // A reset of any list, top-level or child, clears the selection; the parent is
                // left as it was.
                CurrentSlideIndex = -1;
            }
        }

        private void _dataModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A change of the Slides property rebuilds the thumbnails from scratch, with one entry
            // per top-level slide.
            if (e.PropertyName.Equals("Slides"))
            {
                SetupSlidesThumbnailData();
            }
        }
        #endregion

        #region Thumbnails
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event EventHandler<UpdateThumbnailRequestEventArgs> UpdateThumbnailRequest;

        public void UpdateThumbnailImage(WriteableBitmap wb, bool failedToMakeThumbnail, int parentIndex, int index)
        {
            // child
            if (parentIndex >= 0)
            {
                // A parentIndex of -1 targets a top-level thumbnail; otherwise index is a child of
                // that parent. Out-of-range positions are dropped. A failed render is stored only
                // where no thumbnail exists yet, so an earlier good image is kept.
                if (parentIndex < SlideThumbnailData.Count && index < SlideThumbnailData[parentIndex].ChildrenThumbnails.Count
                    && (!failedToMakeThumbnail || SlideThumbnailData[parentIndex].ChildrenThumbnails[index].Thumbnail == null))
                {
                    SlideThumbnailData[parentIndex].ChildrenThumbnails[index].Thumbnail = wb;
                }
            }
            else
            {
                if (index >= 0 && index < SlideThumbnailData.Count)
                {
                    if (!failedToMakeThumbnail || SlideThumbnailData[index].Thumbnail == null)
                    {
                        SlideThumbnailData[index].Thumbnail = wb;
                    }
                }
            }
        }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "d", Justification = "TODO")]
        public static void UpdateThumbnail(DependencyObject d)
        {
            var frameworkElement = (FrameworkElement)d;

            var viewModel = VisualTreeWalker.FindAncestorOrSelfDataContextOfType<GuidedHelpViewModel>(frameworkElement);

            // Requests a delayed thumbnail of the shown slide for the view model bound at or above
            // d. The current index is used unchecked, so something must be selected.
            if (viewModel != null)
            {
                if (viewModel.CurrentParentStudentSlide == null)
                {
                    viewModel.UpdateThumbnail(null, viewModel.Model.Slides[viewModel.CurrentSlideIndex]);
                }
                else
                {
                    viewModel.UpdateThumbnail(viewModel.CurrentParentStudentSlide, viewModel.CurrentParentStudentSlide.ChildrenSlides[viewModel.CurrentSlideIndex]);
                }
            }
        }

        public void UpdateThumbnailNoDelay(Slide parentSlide, Slide slide)
        {
            // No delay: used when the selection leaves a slide.
            UpdateThumbnail(parentSlide, slide, false);
        }

        public void UpdateThumbnail(Slide parentSlide, Slide slide)
        {
            UpdateThumbnail(parentSlide, slide, true);
        }

        public void UpdateThumbnail(Slide parentSlide, Slide slide, bool delay)
        {
            int parentIndex = -1;
            int index = -1;

            // Nothing is raised while a move runs, when the slide's position is not found, or when
            // there is no subscriber. The positions go into the event args together with the delay
            // flag and UpdateThumbnailImage, the callback that stores the image.
            if (!_disableUpdateThumbnail)
            {
                if (parentSlide == null)
                {
                    index = ListHelper.FindIndex(SlideThumbnailData, a => a.Slide == slide);
                }
                else
                {
                    parentIndex = ListHelper.FindIndex(SlideThumbnailData, a => a.Slide == parentSlide);
                    if (parentIndex >= 0)
                    {
                        index = ListHelper.FindIndex(SlideThumbnailData[parentIndex].ChildrenThumbnails, a => a.Slide == slide);
                    }
                }

                if (index >= 0 && UpdateThumbnailRequest != null)
                {
                    UpdateThumbnailRequest(this, new UpdateThumbnailRequestEventArgs(UpdateThumbnailImage, parentIndex, index, delay));
                }
            }
        }
        #endregion

        #region Constructor Helpers
        private void SetupSlidesThumbnailData()
        {
            // A new collection replaces the old one, and the SlideThumbnailData notification lets
            // bindings move to it.
            SlideThumbnailData = new ObservableCollection<SlideThumbnailData>();

            foreach (var s in Model.Slides)
            {
                SlideThumbnailData.Add(new SlideThumbnailData(null, null, s));
            }

            HilightThumbnailsUpdateNumbers();
        }
        #endregion

        #region Private Helpers
        private void HilightThumbnailsUpdateNumbers()
        {
            int index = 0;
            foreach (var parentSlideThumbnail in SlideThumbnailData)
            {
                // Numbers are 1-based strings within each list. A top-level thumbnail is
                // highlighted only when there is no parent and it holds the selected slide; a
                // child is highlighted only under its own parent at the selected index. Child
                // highlights are only written when something is selected.
                parentSlideThumbnail.SlideNumber = (index + 1).ToString(CultureInfo.InvariantCulture);

                if (CurrentSlideIndex >= 0)
                {
                    parentSlideThumbnail.Hilighted = InStudentSlide() && CurrentSlideIndex < Model.Slides.Count && Model.Slides[CurrentSlideIndex] == parentSlideThumbnail.Slide;
                }
                else
                {
                    parentSlideThumbnail.Hilighted = false;
                }

                int childIndex = 0;
                foreach (var childSlideThumbnail in parentSlideThumbnail.ChildrenThumbnails)
                {
                    childSlideThumbnail.SlideNumber = (childIndex + 1).ToString(CultureInfo.InvariantCulture);
                    if (CurrentSlideIndex >= 0)
                    {
                        childSlideThumbnail.Hilighted = CurrentParentStudentSlide != null && CurrentParentStudentSlide == childSlideThumbnail.ParentStudentSlide
                            && CurrentSlideIndex < CurrentParentStudentSlide.ChildrenSlides.Count && CurrentParentStudentSlide.ChildrenSlides[CurrentSlideIndex] == childSlideThumbnail.Slide;
                    }

                    childIndex++;
                }

                index++;
                // Raised once per top-level entry, after its children have been updated.
                parentSlideThumbnail.RaiseIsStudentOrTeacherHilighted();
            }
        }

        public void SignCurrentSlide()
        {
            if (CurrentSlideIndex >= 0)
            {
                // Signs by index in one transaction; ForceSlideRefresh then fetches the shown
                // slide again so it reflects the signature. With nothing selected only the refresh
                // runs.
                using (var transaction = Model.TransactionManager.BeginTransaction("Signing Current Slide", TransactionPurpose.User))
                {
                    Model.SignSlideTransaction(CurrentSlideIndex);
                    transaction.Commit();
                }
            }

            ForceSlideRefresh();
        }

        public void SignAllSlides()
        {
            using (var transaction = Model.TransactionManager.BeginTransaction("Signing All Slides", TransactionPurpose.User))
            {
                // Every top-level slide is signed in one transaction.
                for (int i = 0; i < Model.Slides.Count; i++)
                {
                    Model.SignSlideTransaction(i);
                }

                transaction.Commit();
            }

            ForceSlideRefresh();
        }

        public void RemoveCurrentSlideSignature()
        {
            using (var transaction = Model.TransactionManager.BeginTransaction("Removing Current Slide Signature", TransactionPurpose.User))
            {
                // The check sits inside the transaction, so with nothing selected an empty
                // transaction is committed before the refresh.
                if (CurrentSlideIndex >= 0)
                {
                    Model.RemoveSlideSignatureTransaction(CurrentSlideIndex);
                }

                transaction.Commit();
            }

            ForceSlideRefresh();
        }

        public void RemoveAllSlidesSignatures()
        {
            using (var transaction = Model.TransactionManager.BeginTransaction("Removing All Slide Signatures", TransactionPurpose.User))
            {
                // Every top-level slide loses its signature in one transaction, mirroring
                // SignAllSlides.
                for (int i = 0; i < Model.Slides.Count; i++)
                {
                    Model.RemoveSlideSignatureTransaction(i);
                }

                transaction.Commit();
            }

            ForceSlideRefresh();
        }

        public void ForceSlideRefresh()
        {
            // Going through -1 makes the CurrentSlideIndex setter run twice while the index ends
            // unchanged. As a result the old slide's thumbnail is requested, the shown slide is
            // fetched again and the navigator is rebuilt. With nothing selected, both assignments
            // return at the equality check.
            int oldIndex = _currentSlideIndex;
            CurrentSlideIndex = -1;
            CurrentSlideIndex = oldIndex;
        }
        #endregion

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Dispatches by manager type; property changes count only when sent by a
            // GuidedHelpModel. Returns true for every event, including those from unknown
            // managers.
            if (managerType == typeof(PropertyChangedEventManager))
            {
                if (sender is GuidedHelpModel)
                {
                    _dataModel_PropertyChanged(sender, (PropertyChangedEventArgs)e);
                }
            }
            else if (managerType == typeof(CollectionChangedEventManager))
            {
                CurrentSlides_CollectionChanged(sender, (NotifyCollectionChangedEventArgs)e);
            }
            else if (managerType == typeof(SlideModelChangedEventManager))
            {
                Slide_SlideModelChanged(sender, (SlideModelChangedEventArgs)e);
            }
            else if (managerType == typeof(NavigateGuidedHelpEventManager))
            {
                NavigateActivityChanged(sender, (NavigateGuidedHelpEventArgs)e);
            }

            return true;
        }

        private void NavigateActivityChanged(object sender, NavigateGuidedHelpEventArgs e)
        {
            if (e.Action == NavigateGuidedHelpActions.GoToNamedSlide)
            {
                // Named navigation runs only with exactly one argument and searches top-level
                // slides only; next and previous step within the list in use.
                if (e.Args != null && e.Args.Count == 1)
                {
                    GoToStudentSlideByName(e.Args[0]);
                }
            }
            else if (e.Action == NavigateGuidedHelpActions.GoToNextSlide)
            {
                GoToNextSlide();
            }
            else if (e.Action == NavigateGuidedHelpActions.GoToPreviousSlide)
            {
                GoToPreviousSlide();
            }
        }
        #region Property Changed Stuff
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event PropertyChangedEventHandler PropertyChanged;

        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "TODO")]
        public void RaisePropertyChanged(string propertyName)
        {
            // Names are not checked against real properties, so the constants above keep them in
            // step; PrintMode uses a literal.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
