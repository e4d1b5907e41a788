/*
 * Manages a comparison between two files. It holds a source and a target sub document, bound from
 * the CompareDefinition carried by its envoy, and runs the comparison asynchronously. The result
 * is exposed as view models and toolbar commands for the CompareDocumentEditControl editor.
 * InitializeToEnvoy binds both sides and subscribes OpenCompareDocumentUI to
 * ComparisonCompletedEvent, and CompareAsync parses command-line arguments, compares, and may
 * generate a report and close. Loading, refreshing or replacing one side clears the stale result,
 * subscribes a one-shot completion handler and starts a new comparison whose completion reloads
 * the editors. ReverseDisplayResults maps source and target onto every Left and Right member, and
 * the static toolbar callbacks find the document through the edit site.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Security;
using System.Windows;
using System.Windows.Input;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Xml.XPath;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Controls;
using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Comparison.Shell;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Restricted.Comparison.CompareEngine.UI.View;
using NationalInstruments.Restricted.Comparison.ViewModel;
using NationalInstruments.Restricted.Comparison.Shell;
using NationalInstruments.Restricted.Comparison.CompareEngine.Report;
using NationalInstruments.Restricted.Comparison.CompareEngine.Design.ProjectCompare;
using NationalInstruments.Restricted.Comparison.CompareEngine.ProjectCompare;
using NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator;
using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;
using NationalInstruments.Restricted.Comparison.CompareEngine.SourceModel;
using NationalInstruments.Restricted.Shell;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ContextualHelp.View;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Controls;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.Controls.LabVIEW;
using NationalInstruments.Controls.LabVIEW.Design;
using NationalInstruments.Design;
using Path = NationalInstruments.Core.IO.LongPath;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design
{
    /// <summary>
    /// The design time document for comparison.
    /// </summary>
    [Export(typeof(CompareDocument))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class CompareDocument : SourceFileDocument, IMultipleFileDocument, IProvideOverlayHelp
    {
        /// <summary>
        /// Identifier for the compare document.
        /// </summary>
        public static readonly string CompareDocumentIdentifier = LocalizationHelpers.NotLocalized("NationalInstruments.Restricted.VersionManagement.Comparison.CompareEngine.CompareDocument");
        /// <summary>
        /// Preference key under which ShowItemFolderTip is stored for the CompareDocument type.
        /// </summary>
        private const string ItemFolderTip = "ShowItemFolderTip";
        /// <summary>
        /// Filled from the ProcessGuid command-line argument by ParseCommandLineArguments.
        /// FinalizeCloseInternal passes it to ApplicationSignalEventHandleUtility.CreateOrGet and
        /// sets the returned handle when this document closes.
        /// </summary>
        private string _boundedProcessGuid = string.Empty;
        /// <summary>
        /// Toolbar icon that CanShowPropertyDifferences shows when the overview result reports no
        /// property changes. It is swapped with _propertyDifferencesImage on every can-execute
        /// query.
        /// </summary>
        private static readonly PlatformImage _noPropertyDifferencesImage =
            ResourceHelpers.LoadBitmapImage(typeof(CompareDocumentEditControl), "Images/ProjectRoot_16x16.png");
        /// <summary>
        /// Toolbar icon that CanShowPropertyDifferences shows when
        /// DefinitionCompareResult.HasPropertyChanges is true.
        /// </summary>
        private static readonly PlatformImage _propertyDifferencesImage =
            ResourceHelpers.LoadBitmapImage(typeof(CompareDocumentEditControl), "Images/ProjectRootModified_16x16.png");
        /// <summary>
        /// Icon that CanLinkedNavigationCommandExecute assigns while LinkedNavigation is on.
        /// </summary>
        private static readonly PlatformImage _linkedNavigationImage =
            ResourceHelpers.LoadBitmapImage(typeof(CompareDocumentEditControl), "Images/LinkedNavigation_16x16.png");
        /// <summary>
        /// Icon that CanLinkedNavigationCommandExecute assigns while LinkedNavigation is off,
        /// including whenever a ReportPath forces the getter to false.
        /// </summary>
        private static readonly PlatformImage _unlinkedNavigationImage =
            ResourceHelpers.LoadBitmapImage(typeof(CompareDocumentEditControl), "Images/UnLinkedNavigation_16x16.png");
        /// <summary>
        /// Raised when the user decide to move to the next difference.
        /// </summary>
        public static readonly ShellRoutedCommand MoveToNextDifference = new ShellRoutedCommand();

        /// <summary>
        /// Raised when the user decide to move to the previous difference.
        /// </summary>
        public static readonly ShellRoutedCommand MoveToPreviousDifference = new ShellRoutedCommand();

        /// <summary>
        /// Raised when the user decide to move to the last difference.
        /// </summary>
        public static readonly ShellRoutedCommand MoveToLastDifference = new ShellRoutedCommand();

        /// <summary>
        /// Raised when the user decide to move to the first difference.
        /// </summary>
        public static readonly ShellRoutedCommand MoveToFirstDifference = new ShellRoutedCommand();

        /// <summary>
        /// Raised when the user decide to change the display differences mode.
        /// </summary>
        public static readonly ShellRoutedCommand ChangeToNextDisplayDifferenceMode = new ShellRoutedCommand();

        /// <summary>
        /// Raised when the user decide to toggle the linked navigation mode.
        /// </summary>
        public static readonly ShellRoutedCommand ToggleLinkedNavigation = new ShellRoutedCommand();

        /// <summary>
        /// Raised when the user decide to refresh the difference results.
        /// </summary>
        public static readonly ShellRoutedCommand RefreshCompareFiles = new ShellRoutedCommand();

        /// <summary>
        /// Raised when the user decide to switch the compare files.
        /// </summary>
        public static readonly ShellRoutedCommand SwitchTwoCompareFiles = new ShellRoutedCommand();

        /// <summary>
        /// Raised when the user decide to create a new compare document
        /// </summary>
        public static readonly ShellRoutedCommand CreateNewCompareDocument = new ShellRoutedCommand();

        /// <summary>
        /// Raised when the user decide to zoom in compare files
        /// </summary>
        public static readonly ShellRoutedCommand CompareFilesZoomIn = new ShellRoutedCommand();

        /// <summary>
        /// Raised when the user decide to zoom out compare files
        /// </summary>
        public static readonly ShellRoutedCommand CompareFilesZoomOut = new ShellRoutedCommand();

        /// <summary>
        /// Raised when the user decide to zoom to fit compare files
        /// </summary>
        public static readonly ShellRoutedCommand CompareFilesZoomToFit = new ShellRoutedCommand();

        /// <summary>
        /// Initializes a new instance of the <see cref="CompareDocument"/> class.
        /// </summary>
        public CompareDocument()
        {
            // UserSettings is created here, before anything can run. This gives
            // CanFilterCommandExecute, ExportReportAsync and CreateCompareResultAsync an instance
            // whose DocumentFilterViewModel they can read. UpdateUserSettings later fills that
            // instance in place.
            UserSettings = new CompareDocumentUserSettings();

            // These key bindings only map gestures to the static routed commands. The handlers
            // that act on them are attached to each edit control by AddCommandBindings.
            InputBindings.Add(new KeyBinding(MoveToNextDifference, CompareShortcutKeys.MoveToNextDiffShortcut));
            InputBindings.Add(new KeyBinding(MoveToPreviousDifference, CompareShortcutKeys.MoveToPreviousDiffShortcut));
            InputBindings.Add(new KeyBinding(MoveToLastDifference, CompareShortcutKeys.MoveToLastDiffShortcut));
            InputBindings.Add(new KeyBinding(MoveToFirstDifference, CompareShortcutKeys.MoveToFirstDiffShortcut));
            InputBindings.Add(new KeyBinding(ChangeToNextDisplayDifferenceMode, CompareShortcutKeys.ChangeToNextDisplayDifferenceModeShortcut));
            InputBindings.Add(new KeyBinding(ToggleLinkedNavigation, CompareShortcutKeys.ToggleLinkedNavigationShortcut));
            InputBindings.Add(new KeyBinding(SwitchTwoCompareFiles, CompareShortcutKeys.SwitchCompareFilesShortcut));
            // Zoom in is bound twice, once for the add-key gesture and once for the plus-key
            // gesture, so either key raises the same CompareFilesZoomIn command.
            InputBindings.Add(new KeyBinding(CompareFilesZoomIn, CompareShortcutKeys.ZoomInShortcutWithAddKey));
            InputBindings.Add(new KeyBinding(CompareFilesZoomIn, CompareShortcutKeys.ZoomInShortcutWithPlusKey));
            // Zoom out likewise has two gestures, subtract and minus, that both raise
            // CompareFilesZoomOut.
            InputBindings.Add(new KeyBinding(CompareFilesZoomOut, CompareShortcutKeys.ZoomOutShortcutWithSubtractKey));
            InputBindings.Add(new KeyBinding(CompareFilesZoomOut, CompareShortcutKeys.ZoomOutShortcutWithMinusKey));
            // Zoom to fit is reachable from both the zero key and the numpad zero key.
            InputBindings.Add(new KeyBinding(CompareFilesZoomToFit, CompareShortcutKeys.ResetZoomShortcutWithZeroKey));
            InputBindings.Add(new KeyBinding(CompareFilesZoomToFit, CompareShortcutKeys.ResetZoomShortcutWithNumpadZeroKey));
        }

        /// <summary>
        /// The compare arguments.
        /// </summary>
        public CommandLineArguments Arguments { get; private set; }

        /// <summary>
        /// The compare definition.
        /// </summary>
        public CompareDefinition Definition => Envoy.ReferenceDefinition as CompareDefinition;

        /// <summary>
        /// Gets or sets the report generators.
        /// </summary>
        [ImportMany(typeof(IReportGenerator))]
        public IEnumerable<Lazy<IReportGenerator, IReportGeneratorMetaData>> ReportGenerators { get; set; }

        /// <summary>
        /// Null whenever the last active editor is not a CompareDocumentEditControl or no editor
        /// has been active yet. Callers therefore copy it into a local or null-check it before use.
        /// </summary>
        internal CompareDocumentEditControl CompareDocumentEditControl => LastActiveEditor as CompareDocumentEditControl;

        // Source document.
        private Document _sourceDocument;
        /// <summary>
        /// The source document.
        /// </summary>
        public Document SourceDocument
        {
            // Returns the bound sub document for the source side. It is null until
            // InitializeToEnvoy or OneFileLoaded binds it, and again after a failed comparison or
            // a close clears it.
            get
            {
                return _sourceDocument;
            }

            set
            {
                // Assigning the same document is a no-op. A new document resets
                // IsSourceDocumentDirty, because a freshly bound document has no pending refresh.
                // DocumentName and CanSwitchCompareFiles both derive from this value, so both are
                // notified.
                if (_sourceDocument != value)
                {
                    _sourceDocument = value;
                    IsSourceDocumentDirty = false;
                    NotifyPropertyChanged(nameof(DocumentName));
                    NotifyPropertyChanged(nameof(CanSwitchCompareFiles));
                }
            }
        }

        /// <summary>
        /// The source file.
        /// </summary>
        public ICompareFile SourceFile => Definition?.SourceFile;

        // Target document.
        private Document _targetDocument;
        /// <summary>
        /// The target document.
        /// </summary>
        public Document TargetDocument
        {
            get
            {
                return _targetDocument;
            }

            set
            {
                // Mirrors the SourceDocument setter. A new target document clears
                // IsTargetDocumentDirty and raises change notifications for the two properties
                // computed from it.
                if (_targetDocument != value)
                {
                    _targetDocument = value;
                    IsTargetDocumentDirty = false;
                    NotifyPropertyChanged(nameof(DocumentName));
                    NotifyPropertyChanged(nameof(CanSwitchCompareFiles));
                }
            }
        }

        /// <summary>
        /// The target file.
        /// </summary>
        public ICompareFile TargetFile => Definition?.TargetFile;

        /// <summary>
        /// The document on the compound diagram's left side.
        /// </summary>
        public Document LeftDocument => ReverseDisplayResults ? TargetDocument : SourceDocument;

        /// <summary>
        /// The file on the compound diagram's left side.
        /// </summary>
        public ICompareFile LeftFile => ReverseDisplayResults ? TargetFile : SourceFile;

        /// <summary>
        /// The document on the compound diagram's right side.
        /// </summary>
        public Document RightDocument => ReverseDisplayResults ? SourceDocument : TargetDocument;

        /// <summary>
        /// The file on the compound diagram's right side.
        /// </summary>
        public ICompareFile RightFile => ReverseDisplayResults ? SourceFile : TargetFile;

        /// <summary>
        /// Optional display names taken from the LeftAlias and RightAlias command-line arguments.
        /// DocumentName prefers them over the sub document names. OneFileLoaded clears the alias of
        /// the side it reloads, so a newly loaded file shows its own name.
        /// </summary>
        private string _sourceAlias;
        private string _targetAlias;

        /// <summary>
        /// The left file's alias.
        /// </summary>
        public string LeftAlias => ReverseDisplayResults ? _targetAlias : _sourceAlias;

        /// <summary>
        /// The right file's alias.
        /// </summary>
        public string RightAlias => ReverseDisplayResults ? _sourceAlias : _targetAlias;

        /// <summary>
        /// Backing field for the lazily built left header. UpdateCompareDocument sets the property
        /// to null when the left side has no document, and the next read then rebuilds it.
        /// </summary>
        private FileHeaderViewModel _leftFileHeaderViewModel;

        /// <summary>
        /// Header information of left file.
        /// </summary>
        public FileHeaderViewModel LeftFileHeaderViewModel
        {
            get
            {
                // Built on first read, and again after being reset to null. Update is called
                // before UpdateRootElementAndFilePropertyResult, so the header reflects the
                // current left file before the root element and property result are read.
                if (_leftFileHeaderViewModel == null)
                {
                    _leftFileHeaderViewModel = new FileHeaderViewModel(this, onLeftSide: true);
                    _leftFileHeaderViewModel.Update();
                    _leftFileHeaderViewModel.UpdateRootElementAndFilePropertyResult();
                }
                return _leftFileHeaderViewModel;
            }

            // Raising the change notification makes bindings read the getter again. After a reset
            // to null, that read constructs a fresh header view model for the current left file.
            set
            {
                _leftFileHeaderViewModel = value;
                NotifyPropertyChanged(nameof(LeftFileHeaderViewModel));
            }
        }

        private FileHeaderViewModel _rightFileHeaderViewModel;

        /// <summary>
        /// Header information of right file.
        /// </summary>
        public FileHeaderViewModel RightFileHeaderViewModel
        {
            // Same lazy construction as LeftFileHeaderViewModel, but with onLeftSide false, so the
            // header describes whichever file RightFile resolves to under the current
            // ReverseDisplayResults.
            get
            {
                if (_rightFileHeaderViewModel == null)
                {
                    _rightFileHeaderViewModel = new FileHeaderViewModel(this, onLeftSide: false);
                    _rightFileHeaderViewModel.Update();
                    _rightFileHeaderViewModel.UpdateRootElementAndFilePropertyResult();
                }
                return _rightFileHeaderViewModel;
            }

            // Setting null here, as UpdateCompareDocument does when the right side loses its
            // document, forces the next read to build a new header.
            set
            {
                _rightFileHeaderViewModel = value;
                NotifyPropertyChanged(nameof(RightFileHeaderViewModel));
            }
        }

        /// <summary>
        /// Common interface for all design elements.  All design entities must implement
        /// this interface. Providing dirty state state that reflects if a document has
        /// been modified since it was last saved.
        /// </summary>
        public override bool IsDirty => IsSourceDocumentDirty || IsTargetDocumentDirty;

        /// <summary>
        /// Gets or sets whether the small tooltip item should display the tool tip for item's containing folder, default is true.
        /// </summary>
        public static bool ShowItemFolderTip
        {
            get
            {
                // Falls back to true when no preference has been stored yet.
                return PreferencesHelper.GetPreference(typeof(CompareDocument), LocalizationHelpers.NotLocalized(ItemFolderTip), true);
            }

            set
            {
                PreferencesHelper.SetPreference(typeof(CompareDocument), LocalizationHelpers.NotLocalized(ItemFolderTip), value);
            }
        }

        /// <summary>
        /// Decorates the dirty document name.
        /// </summary>
        /// <param name="documentName"> The document name </param>
        /// <returns> The decorated document name </returns>
        protected override string DecorateDirtyDocumentName(string documentName)
        {
            // Returns the name unchanged, so the document title never shows a dirty decoration
            // even while IsDirty is true because a sub document needs a refresh.
            return documentName;
        }

        /// <summary>
        /// The display name of the document.
        /// </summary>
        public override string DocumentName
        {
            // Builds the title from the left and right names in display order. For example, with
            // LeftAlias "Mine", an empty RightAlias and a right document named "B", the names
            // passed on are "Mine" and "B". With neither document bound, the localized default
            // name is returned instead.
            get
            {
                // The default name is "Compare".
                if (LeftDocument == null && RightDocument == null)
                {
                    return LocalizedStrings.CompareDocumentType_DefaultDocumentName;
                }

                // An alias wins only when it is non-empty. A side with no document contributes an
                // empty string, so a half-loaded comparison still produces a title.
                var leftDocumentName = LeftDocument != null
                    ? (!string.IsNullOrEmpty(LeftAlias) ? LeftAlias : LeftDocument.DocumentName)
                    : string.Empty;
                // Same rule for the right side, using RightAlias and RightDocument, which swap
                // with the left ones when ReverseDisplayResults is true.
                var rightDocumentName = RightDocument != null
                    ? (!string.IsNullOrEmpty(RightAlias) ? RightAlias : RightDocument.DocumentName)
                    : string.Empty;

                // Both names are inserted into the localized CustomizedDocumentName format with
                // the invariant culture. The result is appended to the localized
                // DocumentNameWithFiles prefix.
                var documentNamesConnectString = string.Format(
                    CultureInfo.InvariantCulture,
                    LocalizedStrings.CompareDocumentType_CustomizedDocumentName,
                    leftDocumentName,
                    rightDocumentName);

                return LocalizedStrings.CompareDocumentType_DocumentNameWithFiles + documentNamesConnectString;
            }
        }

        /// <summary>
        /// Creates the tool tip content.
        /// </summary>
        /// <returns> Creates the tool tip content </returns>
        public override object CreateToolTipContent()
        {
            // The tooltip receives this document and reads whatever it shows from it.
            return new CompareDocumentTooltip { Document = this };
        }

        /// <summary>
        /// Backing field for ViewStatus. The setter raises a change notification on every
        /// assignment, even when the value is the same.
        /// </summary>
        private CompareViewStatus _viewStatus;

        /// <summary>
        /// Represents the status of compare view.
        /// </summary>
        public CompareViewStatus ViewStatus
        {
            get
            {
                return _viewStatus;
            }

            set
            {
                _viewStatus = value;
                NotifyPropertyChanged(nameof(ViewStatus));
            }
        }

        /// <summary>
        /// Holds the control that shows report generation. Like ViewStatus, every assignment raises
        /// a change notification.
        /// </summary>
        private UserControl _reportViewer;

        /// <summary>
        /// Gets or sets the user control for showing report generation
        /// </summary>
        public UserControl ReportViewer
        {
            get
            {
                return _reportViewer;
            }

            set
            {
                _reportViewer = value;
                NotifyPropertyChanged(nameof(ReportViewer));
            }
        }

        /// <summary>
        /// Assigned only by SetupReportGenerator, once a generator matching the report file
        /// extension is found. It stays null otherwise, and CompareAsync checks for null before
        /// calling GenerateReportAsync.
        /// </summary>
        IReportGenerator _reportGenerator;
        /// <summary>
        /// Gets report generator of this compare document
        /// </summary>
        public IReportGenerator ReportGenerator => _reportGenerator;

        /// <summary>
        /// True if this compare document is creating report.
        /// </summary>
        public bool IsCreatingReport
        {
            // Set true by ExportReportAsync once a report file is chosen, and set false by
            // ReportGenerationCompletionActionAsync once the report window's host is gone.
            // CanExportReport returns false while it is true.
            get;
            set;
        }

        /// <summary>
        /// Set true by RefreshSourceFileReferenceAsync on every open compare document whose source
        /// sub document was refreshed. It is cleared when a new SourceDocument is assigned or by
        /// ReplaceSubDocumentAndMarkEditorDirty. It feeds IsDirty and tells UpdateIfDirty which
        /// side to rebind.
        /// </summary>
        internal bool IsSourceDocumentDirty
        {
            get;
            set;
        }

        /// <summary>
        /// Target-side counterpart of IsSourceDocumentDirty, with the same set and clear points.
        /// </summary>
        internal bool IsTargetDocumentDirty
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the path to the generated report.
        /// </summary>
        public string ReportPath
        {
            // Set from the Report command-line argument. A non-empty value forces LinkedNavigation
            // to read false, makes CreateCompareResultAsync report compare errors as report
            // failures, and makes CompareAsync close the document when it finishes.
            get;
            internal set;
        }

        /// <summary>
        /// Gets if current compare task is running as console mode.
        /// </summary>
        public bool SilentModel { get; private set; }

        /// <summary>
        /// Caches one DecorationOptionsViewModel per root component type. Returning to an editor
        /// whose root element has the same type reuses the same decoration choices instead of
        /// creating new ones.
        /// </summary>
        private readonly IDictionary<Type, DecorationOptionsViewModel> _typeToDecorationOptionsMapping
            = new Dictionary<Type, DecorationOptionsViewModel>();

        /// <summary>
        /// Holds an OverviewCompareResultViewModel after a successful comparison, or an
        /// InvalidCompareResultViewModel after a compare error outside report mode.
        /// ClearDifferenceResult sets it to null before each new comparison.
        /// </summary>
        internal ViewModelBase DifferenceResult { get; set; }

        /// <summary>
        /// Set by the zoom control factory. UpdateEditorZooming does nothing until both this and
        /// RightZoomControl are assigned.
        /// </summary>
        internal ZoomControl LeftZoomControl { get; set; }

        /// <summary>
        /// The right-hand zoom drop-down, hidden by UpdateEditorZooming while linked navigation is
        /// on.
        /// </summary>
        internal ZoomControl RightZoomControl { get; set; }

        /// <summary>
        /// Replaced only through its setter. The constructor creates the initial instance, and
        /// UpdateUserSettings fills it from the compare engine when no filter view model exists
        /// yet.
        /// </summary>
        internal CompareDocumentUserSettings UserSettings { get; set; }

        // RelinkScrollingTimer will delay the relink invoking in case the relink situations frequently.
        //
        // When the view enter highlight situation, the linked scrolling handler will be removed timely and this timer will
        // useless, however if the view exits highlight situation quickly, the relink will be done twice timely because the
        // relink flag is expected to be changed timely, but it sometimes act a little slow. The timer will make relink one
        // time rather than two when this situation happens more than once in a short time.
        private PlatformDispatcherTimer _relinkScrollingTimer;
        /// <summary>
        /// Created lazily with a 100 ms interval. OnTimerCallback disposes the timer and clears the
        /// field after its first tick, so every relink cycle starts from a new timer.
        /// </summary>
        private PlatformDispatcherTimer RelinkScrollingTimer
        {
            get
            {
                if (_relinkScrollingTimer == null)
                {
                    _relinkScrollingTimer = new PlatformDispatcherTimer()
                    {
                        Interval = new TimeSpan(0, 0, 0, 0, 100),
                    };
                }
                return _relinkScrollingTimer;
            }
        }

        #region Private nested classes

        /// <summary>
        /// Selects which side's file CanExecuteZoom checks. Left and Right are display sides,
        /// already resolved through ReverseDisplayResults by LeftFile and RightFile.
        /// </summary>
        private enum DocumentDirection
        {
            Right,
            Left
        }

        #endregion

        #region Creating the tool bar content

        /// <summary>
        /// Creates the tool bar content.
        /// </summary>
        /// <param name="context"> The command presentation context.</param>
        protected override void CreateCommandContentForDocument(ICommandPresentationContext context)
        {
            // Keeps the base document's commands and adds a left group with display mode, filter
            // and export, and a right group with navigation, property differences, linked
            // navigation and the two zoom controls.
            base.CreateCommandContentForDocument(context);

            using (context.AddDocumentToolBarContent())
            {
                // Left
                using (context.AddGroup(ShellToolBar.LeftGroupCommand))
                {
                    // The factories receive this document, so the controls they build can read its
                    // view models directly instead of going through the command's execute
                    // delegate.
                    context.Add(this.SwitchHideDifferencesDisplayCommand, new SwitchDifferencesDisplayControlFactory(this));
                    context.Add(this.FilterCommand, new FilterToggleButtonFactory(this));
                    context.Add(this.ExportReportCommand);
                }

                // Right
                using (context.AddGroup(ShellToolBar.RightGroupCommand))
                {
                    // The navigation commands have no execute delegate. Their buttons are produced
                    // entirely by the factories.
                    context.Add(_navigateByGroupCommand, new NavigationButtonsForGroupControlFactory(this));
                    context.Add(_navigateByObjectCommand, new NavigationButtonsForObjectControlFactory(this));
                    context.Add(this.ShowPropertyDifferencesCommand);
                    // The separator's Weight of 1.3 lies between the 1.2 of
                    // ShowPropertyDifferencesCommand and the 1.4 of LinkedNavigationCommand.
                    context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem) { Weight = 1.3 }, SeparatorFactory.ForToolBar);
                    context.Add(LinkedNavigationCommand);
                    // The boolean tells the factory which side it zooms, true for left and false
                    // for right, matching LeftZoomCommand and RightZoomCommand.
                    context.Add(this.LeftZoomCommand, new CompareZoomControlFactory(this, true));
                    context.Add(this.RightZoomCommand, new CompareZoomControlFactory(this, false));
                }
            }
        }

        /// <summary>
        /// Creates the tool bar view model.
        /// </summary>
        /// <returns>The tool bar view model without target selector and zoom control.</returns>
        public override DocumentToolBarViewModel CreateToolBarViewModel()
        {
            // The shell's own target selector and zoom control are turned off, because zoom is
            // supplied per side by LeftZoomCommand and RightZoomCommand.
            return new DocumentToolBarViewModel { ShowTargetSelector = false, ShowZoomControl = false };
        }

        /// <summary>
        /// Navigate By Group commands.
        /// </summary>
        private readonly ICommandEx _navigateByGroupCommand = new ShellRelayCommand()
        {
            LabelTitle = LocalizedStrings.NavigateByGroupCommand_Name,
            UniqueId = "NI.Comparison:GroupDifferenceSelector",
            Weight = 1,
        };

        /// <summary>
        /// Navigate By Object commands.
        /// </summary>
        private readonly ICommandEx _navigateByObjectCommand = new ShellRelayCommand()
        {
            LabelTitle = LocalizedStrings.NavigateByObjectCommand_Name,
            UniqueId = "NI.Comparison:ObjectDifferenceSelector",
            Weight = 1.1,
        };

        /// <summary>
        /// Filter button.
        /// </summary>
        internal readonly ICommandEx FilterCommand = new ShellRelayCommand(SetFilter, CanFilterCommandExecute)
        {
            LabelTitle = LocalizedStrings.FilterCommand_Name,
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(CompareDocumentEditControl), "Images/placeholder_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(CompareDocumentEditControl), "Images/Filter_16x16.png"),
            UniqueId = "NI.Comparison:FilterDifferences"
        };

        /// <summary>
        /// Show Property Differences button.
        /// </summary>
        internal readonly ICommandEx ShowPropertyDifferencesCommand = new ShellRelayCommand(
            ShowPropertyDifferences,
            CanShowPropertyDifferences)
            {
                LabelTitle = LocalizedStrings.ShowPropertiesCommand_Name,
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(CompareDocumentEditControl), "Images/placeholder_32x32.png"),
                SmallImageSource = _noPropertyDifferencesImage,
                UIType = "toggle",
                UniqueId = "NI.Comparison:PropertyDifferencesInToolbar",
                Weight = 1.2,
            };

        /// <summary>
        /// LinkedNavigationCommand
        /// </summary>
        internal readonly ICommandEx LinkedNavigationCommand = new ShellRelayCommand(
            UpdateLinkedNavigation,
            CanLinkedNavigationCommandExecute)
        {
            LabelTitle = Resources.LocalizedStrings.LinkedNavigationCommand_Name,
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(CompareDocumentEditControl), "Images/placeholder_32x32.png"),
            SmallImageSource = _linkedNavigationImage,
            UIType = "toggle",
            Weight = 1.4,
            UniqueId = "NI.Comparison:LinkedNavigation"
        };

        #region Zoom

        /// <summary>
        /// No execute delegate is given. CanExecuteLeftZoom only controls whether the factory-built
        /// zoom control is enabled and visible.
        /// </summary>
        internal readonly ICommandEx LeftZoomCommand = new ShellRelayCommand(null, CanExecuteLeftZoom)
        {
            LabelTitle = Resources.LocalizedStrings.ZoomCommand_Name,
            UniqueId = "NI.Comparison:LeftZoom",
            Weight = 1.5
        };

        /// <summary>
        /// Like LeftZoomCommand, but its can-execute also hides it under linked navigation, where
        /// the left zoom control drives both sides.
        /// </summary>
        internal readonly ICommandEx RightZoomCommand = new ShellRelayCommand(null, CanExecuteRightZoom)
        {
            LabelTitle = Resources.LocalizedStrings.ZoomCommand_Name,
            UniqueId = "NI.Comparison:RightZoom",
            Weight = 1.6
        };

        // Right zoom should not display when linked navigation is open.
        private static bool CanExecuteRightZoom(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The out variable is null when the active document is not a compare document. In that
            // case result is false and the && stops before doc.LinkedNavigation is read. Under
            // linked navigation the command can still report enabled while being invisible.
            CompareDocument doc;
            var result = CanExecuteZoom(site, DocumentDirection.Right, out doc);

            parameter.Visible = result && !doc.LinkedNavigation;

            return result;
        }

        /// <summary>
        /// The left zoom is visible exactly when it is enabled: an active compare document exists
        /// and it has a left file.
        /// </summary>
        private static bool CanExecuteLeftZoom(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            CompareDocument doc;
            var result = CanExecuteZoom(site, DocumentDirection.Left, out doc);

            parameter.Visible = result;

            return result;
        }

        private static bool CanExecuteZoom(DocumentEditSite site, DocumentDirection direction, out CompareDocument doc)
        {
            // Returns false when the edit site's active document is not a CompareDocument.
            doc = site.ActiveDocument as CompareDocument;
            if (doc == null)
            {
                return false;
            }

            // For example, with only the source file loaded and ReverseDisplayResults false,
            // LeftFile is set and RightFile is null. The left zoom is then enabled and the right
            // one is not.
            var file = direction == DocumentDirection.Left ? doc.LeftFile : doc.RightFile;
            return file != null;
        }

        #endregion

        /// <summary>
        /// Export Report button.
        /// </summary>
        internal readonly ICommandEx ExportReportCommand = new ShellRelayCommand(
            ExportReport,
            CanExportReport)
            {
                LabelTitle = Resources.LocalizedStrings.ExportReport_Name,
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(CompareDocumentEditControl), "Images/placeholder_32x32.png"),
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(CompareDocumentEditControl), "Images/ExportReport_16x16.png"),
                UIType = "button",
                Weight = 1.5,
                UniqueId = "NI.Comparison:ExportReport"
            };

        /// <summary>
        /// Switch Hide Lines Display Command.
        /// </summary>
        internal readonly ICommandEx SwitchHideDifferencesDisplayCommand = new ShellRelayCommand(
            null,
            CanSwitchDifferenceDisplayModeCommandExecute)
        {
            LabelTitle = LocalizedStrings.DecorationOption_SwitchDifferencesDisplayModeCommand_Name,
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(CompareDocumentEditControl), "Images/placeholder_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(CompareDocumentEditControl), "Images/HideDifferences_16x16.png"),
            UniqueId = "NI.Comparison:ChangeDisplayMode"
        };

        #endregion

        #region Properties

        /// <summary>
        /// Backing field, true by default. UpdateEditorZooming and UpdateEditorScrolling read it
        /// directly, while the public getter also folds in ReportPath.
        /// </summary>
        private bool _linkedNavigation = true;

        /// <summary>
        /// Gets or sets whether enables the linked navigation between the diagram on the left and the diagram on the right.
        /// </summary>
        public bool LinkedNavigation
        {
            get
            {
                // Always false while ReportPath is non-empty, whatever the stored field holds. A
                // window opened to generate a report therefore reports no linked navigation to
                // command states and callers.
                return string.IsNullOrEmpty(ReportPath) && _linkedNavigation;
            }

            set
            {
                // Only a real change raises the notification and re-syncs the editor.
                // UpdateActiveEditorNavigation immediately re-syncs zoom levels and attaches or
                // detaches the linked scrolling handlers.
                if (_linkedNavigation != value)
                {
                    _linkedNavigation = value;
                    NotifyPropertyChanged(nameof(LinkedNavigation));

                    UpdateActiveEditorNavigation();
                }
            }
        }

        /// <summary>
        /// Backing field for the decoration options. It is cleared to null with each new comparison
        /// and reassigned from the per-type cache by UpdateDecorationViewModel.
        /// </summary>
        private DecorationOptionsViewModel _decorationOptionsViewModel;
        /// <summary>
        /// The decoration view model contains all data that needed by difference decoration and view mode
        /// </summary>
        public DecorationOptionsViewModel DecorationOptionsViewModel
        {
            get
            {
                return _decorationOptionsViewModel;
            }

            set
            {
                // Notifies only on change, so reassigning the cached instance for the same root
                // type does not refresh bindings.
                if (_decorationOptionsViewModel != value)
                {
                    _decorationOptionsViewModel = value;
                    NotifyPropertyChanged(nameof(DecorationOptionsViewModel));
                }
            }
        }

        /// <summary>
        /// Backing field for ReverseDisplayResults. Every Left and Right member swaps source and
        /// target when it is true.
        /// </summary>
        private bool _reverseDispalyResults;
        /// <summary>
        /// Gets or sets whether reverse the sides of the result display in case the user want to reverse result sides.
        /// </summary>
        public bool ReverseDisplayResults
        {
            get
            {
                return _reverseDispalyResults;
            }

            set
            {
                // DocumentName is notified because the left and right names swap. The computed
                // Left and Right properties are not notified one by one, so listeners watch
                // ReverseDisplayResultsPropertyName to refresh them.
                if (_reverseDispalyResults != value)
                {
                    _reverseDispalyResults = value;
                    NotifyPropertyChanged(nameof(DocumentName));
                    NotifyPropertyChanged(ReverseDisplayResultsPropertyName);
                }
            }
        }

        /// <summary>
        /// Property name of <see cref="CompareDocument.ReverseDisplayResults"/>.
        /// </summary>
        public const string ReverseDisplayResultsPropertyName = nameof(CompareDocument.ReverseDisplayResults);

        /// <summary>
        /// Backing field for the lazily created switch command.
        /// </summary>
        private ICommand _switchCompareFilesCommand;
        /// <summary>
        /// Gets the command to switch compare files.
        /// </summary>
        public ICommand SwitchCompareFilesCommand
        {
            get
            {
                if (_switchCompareFilesCommand == null)
                {
                    // The can-execute lambda reads CanSwitchCompareFiles each time it is queried,
                    // so the command becomes available as soon as both sub documents are bound.
                    _switchCompareFilesCommand = new RelayCommand(
                        SwitchCompareFiles,
                        o => CanSwitchCompareFiles);
                }
                return _switchCompareFilesCommand;
            }
        }

        /// <summary>
        /// Gets whether the compare files can be switched.
        /// Compare files can be switched after both compare files are loaded.
        /// </summary>
        public bool CanSwitchCompareFiles => SourceDocument != null && TargetDocument != null;

        #endregion

        //*************************Use view model to get presentation data or handle presentation events*************************
        #region Define the view model properties, such as Overview Compare Result, Side By Side View Model.

        // The result sorted by group.
        private SideBySideViewModelSet _compareResultViewModelSet;
        /// <summary>
        /// An overview view model which contains all modified results from top to bottom. The results are originated from the compare core.
        /// </summary>
        public SideBySideViewModelSet CompareResultViewModelSet
        {
            // Built lazily from DifferenceResult. If the result is not an overview result, or has
            // no source-side groups, the field stays null and the next read tries again.
            get
            {
                if (_compareResultViewModelSet == null && DifferenceResult != null)
                {
                    SideBySideViewModelSet sideBySideViewModelSet = new SideBySideViewModelSet();

                    bool displayCompareResult = false;
                    List<OneSideGroupViewModel> componentGroupViewModels = new List<OneSideGroupViewModel>();

                    OverviewCompareResultViewModel overviewCompareResult = DifferenceResult as OverviewCompareResultViewModel;

                    if (overviewCompareResult
                        != null)
                    {
                        if (overviewCompareResult.SourceSideGroupViewModels != null)
                        {
                            // Only the source-side groups are collected. The left and right
                            // presentation is handled by the view model set itself.
                            componentGroupViewModels.AddRange(overviewCompareResult.SourceSideGroupViewModels);
                            displayCompareResult = true;
                        }
                        // Unsubscribing before subscribing keeps a single CompareFilterChanged
                        // handler even when the set is rebuilt for the same result after
                        // ClearGroupedResultViewModels.
                        overviewCompareResult.ModelChanged -= CompareFilterChanged;
                        overviewCompareResult.ModelChanged += CompareFilterChanged;
                    }
                    if (displayCompareResult)
                    {
                        _compareResultViewModelSet = sideBySideViewModelSet;
                        // The field is assigned before SetViewModels runs, so a read during that
                        // call sees the set being built rather than starting another build.
                        _compareResultViewModelSet.SetViewModels(componentGroupViewModels, true);
                    }
                }
                return _compareResultViewModelSet;
            }
        }

        /// <summary>
        /// The view model for the overview compare result of the comparison. Comparison engine will store the compare results in the DefinitionCompareResult 
        /// </summary>
        public OverviewCompareResultViewModel OverviewCompareResult
        {
            get
            {
                // Null when no comparison has finished, or when it failed and DifferenceResult
                // holds an InvalidCompareResultViewModel.
                return DifferenceResult as OverviewCompareResultViewModel;
            }
        }
        #endregion

        //*************************Use create command to handle view model changed event*************************
        #region Create Commands
        /// <summary>
        /// Adds command bindings to the control
        /// </summary>
        /// <param name="documentEditControl">Control that will get new command bindings</param>
        public void AddCommandBindings(DocumentEditControl documentEditControl)
        {
            // Existing bindings are cleared first, so calling this again for the same control
            // replaces the bindings rather than adding duplicates.
            documentEditControl.CommandBindings.Clear();
            documentEditControl.CommandBindings.Add(
                new CommandBinding(
                    MoveToNextDifference,
                    new ExecutedRoutedEventHandler(MoveToNextDifferenceExecuted),
                    new CanExecuteRoutedEventHandler(MoveToNextDifferenceCanExecute)));

            documentEditControl.CommandBindings.Add(
                new CommandBinding(
                    MoveToPreviousDifference,
                    new ExecutedRoutedEventHandler(MoveToPreviousDifferenceExecuted),
                    new CanExecuteRoutedEventHandler(MoveToPreviousDifferenceCanExecute)));

            documentEditControl.CommandBindings.Add(
                new CommandBinding(
                    MoveToLastDifference,
                    new ExecutedRoutedEventHandler(MoveToLastDifferenceExecuted),
                    new CanExecuteRoutedEventHandler(MoveToLastDifferenceCanExecute)));

            documentEditControl.CommandBindings.Add(
                new CommandBinding(
                    MoveToFirstDifference,
                    new ExecutedRoutedEventHandler(MoveToFirstDifference_Executed),
                    new CanExecuteRoutedEventHandler(MoveToFirstDifference_CanExecute)));

            // Executing forwards to NextOptionCommand with the decoration view model itself as the
            // parameter. Can-execute is false until UpdateDecorationViewModel has assigned a
            // decoration view model.
            documentEditControl.CommandBindings.Add(
                new CommandBinding(
                    ChangeToNextDisplayDifferenceMode,
                    (sender, e) => { DecorationOptionsViewModel.NextOptionCommand.Execute(DecorationOptionsViewModel); },
                    (sender, e) => { e.CanExecute = DecorationOptionsViewModel != null && DecorationOptionsViewModel.NextOptionCommand.CanExecute(DecorationOptionsViewModel); }));

            // Routes the keyboard gesture to the same ICommandEx that the toolbar toggle uses,
            // with the routed event arguments as the parameter.
            documentEditControl.CommandBindings.Add(
                new CommandBinding(
                    ToggleLinkedNavigation,
                    (sender, e) => { LinkedNavigationCommand.Execute(e); },
                    (sender, e) => { e.CanExecute = LinkedNavigationCommand.CanExecute(e); }));

            // Delegates to SwitchCompareFilesCommand, so the gesture is available only when both
            // sub documents are bound.
            documentEditControl.CommandBindings.Add(
                new CommandBinding(
                    SwitchTwoCompareFiles,
                    (sender, e) => { SwitchCompareFilesCommand.Execute(e); },
                    (sender, e) => { e.CanExecute = SwitchCompareFilesCommand.CanExecute(e); }));

            // Zoom in and zoom out require both sub documents, while zoom to fit below accepts
            // either one.
            documentEditControl.CommandBindings.Add(
                new CommandBinding(
                    CompareFilesZoomIn,
                    (sender, e) => { ZoomInCompareFiles(); },
                    (sender, e) => { e.CanExecute = SourceDocument != null && TargetDocument != null; }));

            documentEditControl.CommandBindings.Add(
                new CommandBinding(
                    CompareFilesZoomOut,
                    (sender, e) => { ZoomOutCompareFiles(); },
                    (sender, e) => { e.CanExecute = SourceDocument != null && TargetDocument != null; }));

            // Zoom to fit is allowed with just one loaded side, using || rather than &&.
            documentEditControl.CommandBindings.Add(
                new CommandBinding(
                    CompareFilesZoomToFit,
                    (sender, e) => { ZoomToFitCompareFiles(); },
                    (sender, e) => { e.CanExecute = SourceDocument != null || TargetDocument != null; }));
        }

        /// <inheritdoc />
        public event EventHandler ViewModelChanged;

        /// <summary>
        /// Invoked when comparison completed.
        /// </summary>
        public event EventHandler<ComparisonCompletedEventArgs> ComparisonCompletedEvent;

        #endregion

        /// <summary>
        /// Check the count of visible tasks on UI thread and determine if an Envoy can be closed and removed from a project.
        /// </summary>
        /// <param name="editors">The editors that need to be closed.</param>
        /// <param name="closeType">Specifies whether the caller is trying to close editors, close the document, or exit the application.</param>
        /// <returns> Returns the current state </returns>
        public override DocumentCloseEditorState CanCloseEditors(IEnumerable<DocumentEditControl> editors, CloseType closeType)
        {
            // Always returns CanRevert, whatever the editors, close type or dirty state. Closing a
            // comparison therefore never stops to ask about unsaved changes.
            return DocumentCloseEditorState.CanRevert;
        }

        /// <summary>
        /// Disable linked scrolling for highlighting.
        /// </summary>
        public void DisableLinkedScrollingForHighlighting()
        {
            // Does nothing when no compare editor is active.
            // EnableLinkedScrollingAfterHighlighting turns linked scrolling back on through the
            // relink timer.
            CompareDocumentEditControl?.DisableLinkedScrolling();
        }

        /// <summary>
        /// Initializes the document to the envoy.
        /// </summary>
        /// <param name="envoy"> The envoy Represents an object to initialize to </param>
        public override void InitializeToEnvoy(Envoy envoy)
        {
            // The base call sets Envoy first, which GetReferencedFileService needs.
            base.InitializeToEnvoy(envoy);
            var service = Envoy.GetReferencedFileService();

            // The == true comparison treats a missing service the same as a referenced file that
            // has not loaded, and skips binding in both cases.
            if (service?.ReferencedFileLoaded == true)
            {
                var compareDefinition = service.Envoy.ReferenceDefinition as CompareDefinition;

                // The definition may be null when this represents a backup document.  These are virtual
                // documents that are created only to facilitate restoring files from a backup.
                if (compareDefinition != null)
                {
                    // Bind source document and target document.
                    if (compareDefinition.SourceFile != null)
                    {
                        // Each side is bound only when the definition names a file for it, so one
                        // side may remain null.
                        SourceDocument = BindSubDocument(compareDefinition.SourceFile);
                    }
                    if (compareDefinition.TargetFile != null)
                    {
                        TargetDocument = BindSubDocument(compareDefinition.TargetFile);
                    }

                    if (SourceDocument != null && TargetDocument != null)
                    {
                        // The UI opens only after a comparison completes, and only when both sides
                        // exist. CreateCompareResultAsync and UpdateCompareResults set the event
                        // to null after raising it, so this handler runs at most once.
                        ComparisonCompletedEvent += OpenCompareDocumentUI;
                    }
                }
            }
        }

        /// <summary>
        /// Binds sub document from envoy.
        /// </summary>
        /// <param name="fileToBind">File to bind.</param>
        /// <returns>Bound document.</returns>
        private Document BindSubDocument(ICompareFile fileToBind)
        {
            // The file binds its document through the document manager. The document is then
            // removed from the manager's open list, so the sub document is owned by this
            // comparison and is not listed as a separate open document. The cast requires the
            // concrete DocumentManager type and throws InvalidCastException otherwise.
            var subDocument = fileToBind.BindDocument(DocumentManager);
            var concreteDocumentManager = (DocumentManager)DocumentManager;
            concreteDocumentManager.RemoveOpenDocument(subDocument);

            return subDocument;
        }

        /// <summary>
        /// Every report and compare error goes through this method with the report-failure dialog
        /// title, and with notifyBackgroundProcess false.
        /// </summary>
        private void ShowReportGenerationErrorMessage(string errorMessage, Exception exception)
        {
            CompareErrorHandlingUtility.ShowCompareErrorMessage(
                errorMessage,
                LocalizedStrings.ErrorDialogTitle_GenerateReportFail,
                NIMessageBoxButton.OK,
                Host,
                Arguments,
                notifyBackgroundProcess: false,
                exception: exception);
        }

        /// <summary>
        /// The checks run in order and stop at the first failure, each showing its own message: a
        /// valid path, report support on both files, then a generator for the extension. It returns
        /// true only when _reportGenerator has been assigned.
        /// </summary>
        private bool SetupReportGenerator()
        {
            var errorMessage = CheckReportPath(ReportPath);
            if (!string.IsNullOrEmpty(errorMessage))
            {
                ShowReportGenerationErrorMessage(errorMessage, null);
                return false;
            }

            // Definition and both of its files must be present here. ParseCommandLineArguments
            // calls this only when a ReportPath was supplied.
            if (!Definition.SourceFile.SupportsReportGeneration
                || !Definition.TargetFile.SupportsReportGeneration)
            {
                ShowReportGenerationErrorMessage(LocalizedStrings.ErrorMessage_FileTypeNotSupportedForReportGeneration, null);
                return false;
            }

            // The extension of ReportPath is matched case-insensitively against each generator's
            // FileExtension metadata, so "HTML" and "html" select the same generator.
            var ext = Path.GetExtension(ReportPath);
            // The first matching export wins if several generators declare the same extension.
            var reportGenerator = ReportGenerators.FirstOrDefault(x => GeneratorSupportsExtension(x, ext));
            if (reportGenerator != null)
            {
                _reportGenerator = reportGenerator.Value;
                return true;
            }

            // The unmatched extension is inserted into the message, so the user sees which report
            // type was rejected.
            var message = string.Format(CultureInfo.InvariantCulture, LocalizedStrings.ErrorMessage_NotSupportedReportType, ext);
            ShowReportGenerationErrorMessage(message, null);
            return false;
        }

        private bool GeneratorSupportsExtension(Lazy<IReportGenerator, IReportGeneratorMetaData> reporterExport, string extension)
        {
            // Compares ordinally while ignoring case, so the current culture does not affect which
            // generator matches.
            return reporterExport.Metadata.FileExtension.Equals(extension, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Creates a report asynchronously.
        /// </summary>
        /// <returns>A task used for tracking the progress of the report generation.</returns>
        private async Task GenerateReportAsync()
        {
            // Wraps the generator call so that known path, IO and security exceptions become error
            // dialogs. Any other exception propagates to the caller, and the completion event is
            // logged in all cases.
            try
            {
                CompareEngineEventSource.Log.ReportGenerationStarted(this, this.ReportGenerator);
                // The report is written through the storage manager of the shell's active project.
                await ReportGenerator.GenerateReportAsync(this, Host.GetSharedExportedValue<IDocumentManager>().ActiveProject.StorageManager);

                // In silent, console-style runs the finished message is written to standard
                // output, because there is no window to show it in.
                if (SilentModel)
                {
                    Console.WriteLine(LocalizedStrings.Report_GeneratingReportFinished);
                }
            }
            catch (ArgumentException ex)
            {
                // DirectoryNotFoundException, FileNotFoundException and PathTooLongException all
                // derive from IOException. They are caught before the general IOException clause
                // so each keeps its specific message.
                ShowReportGenerationErrorMessage(LocalizedStrings.ErrorMessage_InvalidPath, ex);
            }
            catch (DirectoryNotFoundException ex)
            {
                ShowReportGenerationErrorMessage(LocalizedStrings.ErrorMessage_FileOrDirectoryNotFoundError, ex);
            }
            catch (FileNotFoundException ex)
            {
                ShowReportGenerationErrorMessage(LocalizedStrings.ErrorMessage_FileOrDirectoryNotFoundError, ex);
            }
            catch (PathTooLongException ex)
            {
                ShowReportGenerationErrorMessage(LocalizedStrings.ErrorMessage_PathTooLongError, ex);
            }
            catch (IOException ex)
            {
                ShowReportGenerationErrorMessage(LocalizedStrings.ErrorMessage_UnknownPathIOError, ex);
            }
            catch (SecurityException ex)
            {
                ShowReportGenerationErrorMessage(LocalizedStrings.ErrorMessage_SecurityError, ex);
            }
            finally
            {
                // Logged in finally, so every started report also records a completion, including
                // runs that failed.
                CompareEngineEventSource.Log.ReportGenerationCompleted(this, this.ReportGenerator);
            }
        }

        /// <summary>
        /// Checks the report path, does return a warning message string if there is any error.
        /// </summary>
        /// <param name="reportPath">The report path.</param>
        /// <returns>A string contains full warning message. Returns empty if no error is queried.</returns>
        public static string CheckReportPath(string reportPath)
        {
            // Returns an empty string when the path passes every check, otherwise the message for
            // the first check it fails. A relative path such as "report.html" fails the rooted
            // check. A rooted path with no extension fails the last check.
            if (string.IsNullOrEmpty(reportPath))
            {
                return LocalizedStrings.ErrorMessage_EmptyOrNullReportPath;
            }

            try
            {
                // Each check stops at the first failure, so a relative path without an extension
                // reports only the relative-path message.
                if (!Path.IsPathRooted(reportPath))
                {
                    return LocalizedStrings.ErrorMessage_RelativeReportPath;
                }

                // A rooted path whose file name part is empty is rejected before the extension is
                // examined.
                if (string.IsNullOrEmpty(Path.GetFileNameWithoutExtension(reportPath)))
                {
                    return LocalizedStrings.ErrorMessage_EmptyOrNullReportName;
                }

                if (string.IsNullOrEmpty(Path.GetExtension(reportPath)))
                {
                    return LocalizedStrings.ErrorMessage_NullExtension;
                }

                return string.Empty;
            }
            catch (ArgumentException)
            {
                // Path methods that throw ArgumentException for malformed input have that
                // exception turned into the invalid-path message rather than escaping this method.
                return LocalizedStrings.ErrorMessage_InvalidPath;
            }
        }

        /// <summary>
        /// Runs as a one-shot ComparisonCompletedEvent handler subscribed in InitializeToEnvoy.
        /// With no exception it opens the editor and announces new view models.
        /// </summary>
        private void OpenCompareDocumentUI(object sender, ComparisonCompletedEventArgs args)
        {
            if (args.Exception == null)
            {
                // Opens this document in an editor only after the comparison succeeded, so the
                // editor starts with a result available.
                DocumentManager.EditDocument(this, true);
                RunViewModelChangedActivity();
            }
            else
            {
                // On failure the close is scheduled as a low-priority UI activity. It is skipped
                // if the host has been disposed by the time it runs, and the returned task is not
                // awaited.
                AsyncHelpers.IgnoreAwait(
                    Host.GetSharedExportedValue<ScheduledActivityManager>()
                        .RunUIActivityAsync(
                            AsyncTaskPriority.Low,
                            "Close document",
                            () => !Host.IsDisposed,
                            async () => await DocumentManager.CloseDocumentAsync(this, false, true)));
            }
        }

        /// <summary>
        /// Finds the view model of a model element in the editor of the given side.
        /// </summary>
        /// <param name="element">The model element and the side it belongs to.</param>
        /// <param name="options">The find options.</param>
        /// <param name="findComplete">Invoked with the found view model, or null if none is found.</param>
        public void FindViewModelForModelElement(Tuple<Element, CompareSide> element, FindViewModelOptions options, Action<IViewModel> findComplete)
        {
            // Both sides and an active compare editor are required. If any is missing, the
            // callback is invoked with null so the caller is not left waiting.
            if (SourceDocument != null && TargetDocument != null)
            {
                // Item2 selects the sub editor. Source searches SourceEditor, and every other side
                // searches TargetEditor.
                var isSource = element.Item2.Equals(CompareSide.Source);
                var compareDocumentEditControl = CompareDocumentEditControl;
                if (compareDocumentEditControl != null)
                {
                    compareDocumentEditControl.FindViewModelForModelElementInSubEditor(
                        element.Item1,
                        options,
                        findComplete,
                        isSource ? compareDocumentEditControl.SourceEditor : compareDocumentEditControl.TargetEditor);
                    return;
                }
            }

            findComplete?.Invoke(null);
        }

        /// <summary>
        /// Closes the sub document of the given side and removes its file from the project if no other compare document uses it.
        /// </summary>
        /// <param name="side">The side of the sub document.</param>
        public void CloseSubdocumentAndTryRemoveFromProject(CompareSide side)
        {
            // Only a side with a bound document that has an envoy is closed. A side that is null
            // or has no envoy is left untouched.
            var subDocument = GetDocumentForSide(side);
            if (subDocument?.Envoy != null)
            {
                // The last-reference check runs before the sub document is closed. If no other
                // open compare document holds a different document for the same file, the file is
                // also removed from the project.
                var isLastDocument = IsLastDocumentForFile(subDocument);
                CloseSubDocument(side);
                if (isLastDocument)
                {
                    GetCompareFileForSide(side).RemoveFileFromProject(DocumentManager);
                }
            }
        }

        /// <summary>
        /// Collects every sub document bound to the same file across all open compare documents.
        /// The result is true when all of them equal this one, which includes the case where none
        /// are found. A list holding this document and one other compare document's different sub
        /// document gives false.
        /// </summary>
        private bool IsLastDocumentForFile(Document subdocument)
        {
            var file = CompareFileFactory.CreateCompareFileForEnvoy(subdocument.Envoy);
            return GetAllContainingSubDocuments(DocumentManager, file).All(x => x.Equals(subdocument));
        }

        /// <summary>
        /// Compares the files and generates the report if one is requested.
        /// </summary>
        /// <param name="arguments">The command line arguments.</param>
        /// <returns>A task used for tracking the comparison.</returns>
        public async Task CompareAsync(CommandLineArguments arguments)
        {
            // Arguments are parsed first. Parsing fails only when a report was requested but
            // cannot be set up, and then no comparison runs.
            if (ParseCommandLineArguments(arguments))
            {
                if (SourceDocument != null && TargetDocument != null)
                {
                    // The comparison runs before the report, because the report generator reads
                    // the result from this document.
                    await CreateCompareResultAsync();
                    if (ReportGenerator != null)
                    {
                        await GenerateReportAsync();
                    }
                }
                else
                {
                    // With only one side bound there is nothing to compare, so the editor opens at
                    // once to let the user load the other file.
                    DocumentManager.EditDocument(this, true);
                }
            }

            // Whenever a report path was given, the document closes at the end. This includes runs
            // where parsing failed or only one side was bound, since such runs exist only to
            // produce the report.
            if (!string.IsNullOrEmpty(ReportPath))
            {
                await DocumentManager.CloseDocumentAsync(this, false, false);
            }
        }

        /// <summary>
        /// A null argument set leaves every field unchanged and counts as success. Arguments is
        /// assigned first in all cases, so error dialogs shown later can use it.
        /// </summary>
        private bool ParseCommandLineArguments(CommandLineArguments arguments)
        {
            Arguments = arguments;
            if (arguments != null)
            {
                // These are out arguments, so the alias and process guid fields take whatever
                // TryGetArgument assigns, even when the argument is absent.
                arguments.TryGetArgument(CommandParameters.LeftAlias, out _sourceAlias);
                arguments.TryGetArgument(CommandParameters.RightAlias, out _targetAlias);
                arguments.TryGetArgument(CommandParameters.ProcessGuid, out _boundedProcessGuid);

                string reportPath;
                // ReportPath goes through a local and is assigned only when the argument is
                // present, so a missing Report argument leaves the property as it was.
                if (arguments.TryGetArgument(CommandParameters.Report, out reportPath))
                {
                    ReportPath = reportPath;
                }

                // Silent mode depends only on whether the argument is present, not on its value.
                SilentModel = arguments.ContainsArgument(CommandParameters.SilentMessage);

                // The report generator is set up only in report mode. Its failure, already shown
                // to the user, makes the whole parse fail.
                if (!string.IsNullOrEmpty(ReportPath) && !SetupReportGenerator())
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Enables linked scrolling again after highlighting.
        /// </summary>
        public void EnableLinkedScrollingAfterHighlighting()
        {
            // Debounces relinking. The handler is removed before it is added, so there is only one
            // subscription, and Stop followed by Start restarts the 100 ms countdown. Two calls 40
            // ms apart therefore produce a single tick about 100 ms after the second call.
            if (LinkedNavigation)
            {
                RelinkScrollingTimer.Tick -= OnTimerCallback;
                RelinkScrollingTimer.Tick += OnTimerCallback;
                RelinkScrollingTimer.Stop();
                RelinkScrollingTimer.Start();
            }
        }

        /// <summary>
        /// Completion handler for a one-side reload. After a failed comparison, the failed side is
        /// cleared first. Then only the last active compare editor rebuilds its sub control for
        /// that side and clears that side's editor dirty flag.
        /// </summary>
        internal void ReloadSubDocumentEditorsAndUpdateUI(Document subDocument, CompareSide side, Exception comparisonError)
        {
            // Clears the side and possibly removes its file only when comparisonError is non-null.
            // A successful comparison leaves the document untouched.
            RemoveFileOnErrorIfLastReference(subDocument, side, comparisonError);

            foreach (var editor in Editors)
            {
                var compareEditor = editor as CompareDocumentEditControl;
                if (compareEditor != null && compareEditor.Equals(LastActiveEditor))
                {
                    // The new sub control uses the editor name of the last active editor, so the
                    // rebuilt side matches the view the user is looking at.
                    compareEditor.CreateSubControl(subDocument, LastActiveEditor.EditorInfo.Name, side);
                    if (side.Equals(CompareSide.Source))
                    {
                        compareEditor.SourceEditorDirty = false;
                    }
                    else if (side.Equals(CompareSide.Target))
                    {
                        compareEditor.TargetEditorDirty = false;
                    }
                }
            }

            // Runs last, so subscribers see the rebuilt editors when they react to the new view
            // models.
            RunViewModelChangedActivity();
        }

        private void RemoveFileOnErrorIfLastReference(Document subDocument, CompareSide side, Exception comparisonError)
        {
            if (comparisonError == null)
            {
                return;
            }

            // Removes the file from the project only when no other open compare document uses a
            // different document for it.
            if (IsLastDocumentForFile(subDocument))
            {
                var fileToRemove = subDocument.Envoy;
                // The envoy is captured before the side is cleared below. Removal is scheduled as
                // a low-priority UI activity and is skipped if the host is disposed first.
                AsyncHelpers.IgnoreAwait(
                    Host.GetSharedExportedValue<ScheduledActivityManager>()
                        .RunUIActivityAsync(
                            AsyncTaskPriority.Low,
                            "Remove envoy from project",
                            () => !Host.IsDisposed,
                            () => CompareErrorHandlingUtility.RemoveEnvoyFromProject(fileToRemove, DocumentManager)));
            }

            // Both the document and the definition's file are cleared for the failed side, so
            // later refresh and compare calls treat that side as not loaded.
            if (side.Equals(CompareSide.Source))
            {
                SourceDocument = null;
                Definition.SourceFile = null;
            }
            else
            {
                TargetDocument = null;
                Definition.TargetFile = null;
            }
        }

        /// <summary>
        /// Nothing is scheduled when there are no subscribers. The handler is read again with ?.
        /// when the activity runs, because subscribers may leave before the low-priority activity
        /// executes.
        /// </summary>
        private void RunViewModelChangedActivity()
        {
            if (ViewModelChanged == null)
            {
                return;
            }

            AsyncHelpers.IgnoreAwait(
                Host.GetSharedExportedValue<ScheduledActivityManager>()
                    .RunUIActivityAsync(
                        AsyncTaskPriority.Low,
                        "View model changed",
                        () => !Host.IsDisposed,
                        () => ViewModelChanged?.Invoke(this, null)));
        }

        /// <summary>
        /// Acts only when a refresh marked a side dirty and a definition exists. Each dirty side is
        /// rebound, and a comparison is started whose completion reloads that side's editors.
        /// </summary>
        internal void UpdateIfDirty()
        {
            if (IsDirty && Definition != null)
            {
                if (IsSourceDocumentDirty && Definition.SourceFile != null)
                {
                    ReplaceSubDocumentAndMarkEditorDirty(Definition.SourceFile);
                    // The lambda reads SourceDocument when the comparison completes, so it passes
                    // the newly bound document rather than the one held when the handler was
                    // created.
                    UpdateCompareDocument(Definition.SourceFile, (sender, args) => ReloadSubDocumentEditorsAndUpdateUI(SourceDocument, CompareSide.Source, args.Exception));
                }

                if (IsTargetDocumentDirty && Definition.TargetFile != null)
                {
                    ReplaceSubDocumentAndMarkEditorDirty(Definition.TargetFile);
                    // Target-side counterpart. If both sides are dirty, two handlers are
                    // subscribed, and both run on the same completion raise.
                    UpdateCompareDocument(Definition.TargetFile, (sender, args) => ReloadSubDocumentEditorsAndUpdateUI(TargetDocument, CompareSide.Target, args.Exception));
                }
            }
        }

        /// <summary>
        /// A null file cannot be refreshed. Otherwise a file that is already refreshing is refused,
        /// and an active compare editor adds its own readiness conditions.
        /// </summary>
        internal bool CanRefreshDocument(ICompareFile file)
        {
            if (file == null)
            {
                return false;
            }

            var canRefresh = !file.Refreshing;
            var compareDocumentEditControl = CompareDocumentEditControl;
            if (compareDocumentEditControl != null)
            {
                if (SourceDocument != null && TargetDocument != null)
                {
                    // With both sides bound, the editor must have finished its initial highlight
                    // pass, which sets ReadyToUse.
                    canRefresh &= compareDocumentEditControl.ReadyToUse;
                }
                else if (SourceDocument != null && file.Equals(Definition.SourceFile))
                {
                    // With only the source side bound, that sub editor must be loaded and must not
                    // be waiting for a rebuild.
                    canRefresh &= !compareDocumentEditControl.SourceEditorDirty && compareDocumentEditControl.SourceEditorLoaded;
                }
                else if (TargetDocument != null && file.Equals(Definition.TargetFile))
                {
                    canRefresh &= !compareDocumentEditControl.TargetEditorDirty && compareDocumentEditControl.TargetEditorLoaded;
                }
            }
            return canRefresh;
        }

        /// <summary>
        /// Refreshes the file on disk, then rebinds and recompares this document. Any exception
        /// that ExceptionHelper says should be caught is passed to the refresh error handler
        /// instead of escaping.
        /// </summary>
        internal async Task RefreshCompareDocumentAsync(ICompareFile file)
        {
            try
            {
                ReloadDocumentAndRefreshResults(await RefreshSourceFileReferenceAsync(file, DocumentManager));
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                CompareErrorHandlingUtility.HandleRefreshError(file, DocumentManager, Host, Arguments, false, ex);
            }
        }

        /// <summary>
        /// Refreshes a file that open compare documents share. Every open compare document holding
        /// a sub document for the file is marked dirty on that side, so UpdateIfDirty can rebind
        /// it. It returns a compare file for the refreshed envoy, or null when no open compare
        /// document uses the file.
        /// </summary>
        internal static async Task<ICompareFile> RefreshSourceFileReferenceAsync(ICompareFile compareFile, IDocumentManager documentManager)
        {
            Verifier.VerifyArgumentIsNotNull(compareFile, nameof(compareFile));
            var concreteDocumentManager = (DocumentManager)documentManager;
            Verifier.VerifyArgumentIsNotNull(concreteDocumentManager, "concreteDocumentManager");

            // The list is materialised with ToList, because it is walked several times while the
            // document manager's open list changes.
            var subDocuments = GetAllContainingSubDocuments(concreteDocumentManager, compareFile).ToList();
            if (!subDocuments.Any())
            {
                return null;
            }

            // Sub documents are normally removed from the open list by BindSubDocument. They are
            // added back while the file refreshes and removed again afterwards.
            foreach (var subDocument in subDocuments)
            {
                if (!concreteDocumentManager.IsAlreadyBoundToDocument(subDocument.Envoy))
                {
                    concreteDocumentManager.AddOpenDocument(subDocument);
                }
            }

            // The using block disposes the locked file reference once the compare documents have
            // been updated.
            using (var lockedSourceFile = await compareFile.RefreshReferencedFileAsync())
            {
                subDocuments.ForEach(x => concreteDocumentManager.RemoveOpenDocument(x));

                // All open compare documents are updated, not just the caller, so every comparison
                // showing this file picks up the refresh.
                foreach (var compareDocument in concreteDocumentManager.OpenDocuments.OfType<CompareDocument>())
                {
                    foreach (var subDocument in subDocuments)
                    {
                        if (compareDocument.SourceDocument?.Equals(subDocument) == true)
                        {
                            compareDocument.IsSourceDocumentDirty = true;
                            compareDocument.Definition.SourceFile = compareFile;
                        }

                        if (compareDocument.TargetDocument?.Equals(subDocument) == true)
                        {
                            compareDocument.IsTargetDocumentDirty = true;
                            compareDocument.Definition.TargetFile = compareFile;
                        }
                    }
                }

                Log.AssertIsNotNull(2594698988u, lockedSourceFile, "Could not refresh file ");
                // A new compare file is created for the refreshed envoy, and that is what the
                // caller rebinds.
                return CompareFileFactory.CreateCompareFileForEnvoy(lockedSourceFile.Envoy);
            }
        }

        /// <summary>
        /// The old result is cleared first for the given sides. With both sides bound, a new
        /// comparison is started and not awaited, and its completion raises the event.
        /// </summary>
        internal void UpdateCompareResults(bool updateSource, bool updateTarget)
        {
            ClearDifferenceResult(updateSource, updateTarget);

            if (SourceDocument != null && TargetDocument != null)
            {
                AsyncHelpers.IgnoreAwait(CreateCompareResultAsync());
                return;
            }

            // With a side missing, no comparison runs. The event is raised at once with no
            // exception, so pending handlers such as editor reloads still run, and it is then
            // cleared because it is one-shot.
            if (ComparisonCompletedEvent != null)
            {
                ComparisonCompletedEvent(this, new ComparisonCompletedEventArgs(null));
                ComparisonCompletedEvent = null;
            }
        }

        /// <summary>
        /// The handler is subscribed before the comparison starts, so a comparison that completes
        /// quickly still finds it. A file used on both sides sets both update flags.
        /// </summary>
        internal void UpdateCompareDocument(ICompareFile file, EventHandler<ComparisonCompletedEventArgs> compareComplete)
        {
            var updateSource = file.Equals(Definition.SourceFile);
            var updateTarget = file.Equals(Definition.TargetFile);

            ComparisonCompletedEvent += compareComplete;
            UpdateCompareResults(updateSource, updateTarget);

            // Maps source and target onto display sides. For example, updateSource true and
            // ReverseDisplayResults false updates the left header, while the same update with
            // ReverseDisplayResults true updates the right header.
            var updateLeft = (updateSource && !ReverseDisplayResults) || (updateTarget && ReverseDisplayResults);
            var updateRight = (updateSource && ReverseDisplayResults) || (updateTarget && !ReverseDisplayResults);

            if (updateLeft)
            {
                LeftFileHeaderViewModel.Update();
            }

            if (updateRight)
            {
                RightFileHeaderViewModel.Update();
            }

            // A missing source document resets whichever header currently shows the source, the
            // right one when reversed. The next read rebuilds it in its empty state.
            if (SourceDocument == null)
            {
                if (ReverseDisplayResults)
                {
                    RightFileHeaderViewModel = null;
                }
                else
                {
                    LeftFileHeaderViewModel = null;
                }
            }

            // Same rule for a missing target: the header showing the target is reset.
            if (TargetDocument == null)
            {
                if (ReverseDisplayResults)
                {
                    LeftFileHeaderViewModel = null;
                }
                else
                {
                    RightFileHeaderViewModel = null;
                }
            }
        }

        #region Switch Compare Files

        /// <summary>
        /// Change current sub diagram with argument.
        /// </summary>
        /// <param name="pathToFile">The Absolute path of the file to compare to</param>
        /// <param name="side"> Compare side the file will be compared to </param>
        /// <returns> Returns True if the sub diagram is changed successfully; Otherwise, false </returns>
        internal async Task<bool> ChangeSubDocumentAsync(string pathToFile, CompareSide side)
        {
            // Uses the first CompareAppFeatureSet service. First throws InvalidOperationException
            // when none is registered. The result is true when a compare file was created and
            // opened on the requested side.
            return await Host.GetSharedExportedValue<IApplicationFeatureSet>().QueryService<CompareAppFeatureSet>().First().
                ComparisonDocumentManager.CreateCompareFileAndOpenInCompareDocumentAsync(pathToFile, this, side, null) != null;
        }

        #endregion

        /// <summary>
        /// Refreshes the decoration options, side-by-side view models and headers for the active
        /// editor's root element, but only when an overview result and both sub editors exist.
        /// Navigation is re-synced in every case.
        /// </summary>
        internal void UpdateActiveEditorViewModel()
        {
            var compareDocumentEditControl = CompareDocumentEditControl;
            var overviewCompareResult = OverviewCompareResult;

            if (overviewCompareResult != null &&
                compareDocumentEditControl != null &&
                compareDocumentEditControl.SourceEditor != null &&
                compareDocumentEditControl.TargetEditor != null)
            {
                // The root element comes from the source sub editor's data context. Its runtime
                // type selects the decoration view model from the cache.
                Element rootComponent = compareDocumentEditControl.SourceEditor.EditorInfo?.DataContext as Element;

                UpdateDecorationViewModel(rootComponent?.GetType());

                UpdateSideBySideViewModels(overviewCompareResult, rootComponent);

                // The headers are refreshed after the overview result so they read the property
                // result for the current root element.
                LeftFileHeaderViewModel.UpdateRootElementAndFilePropertyResult();
                RightFileHeaderViewModel.UpdateRootElementAndFilePropertyResult();

                NotifyPropertyChanged(nameof(OverviewCompareResult));
            }

            // Runs even when no result is available yet, so zoom and scrolling follow the
            // LinkedNavigation setting as soon as the editor exists.
            UpdateActiveEditorNavigation();
        }

        /// <summary>
        /// Does nothing without an active compare editor. Zoom is synced before scrolling handlers
        /// are attached.
        /// </summary>
        internal void UpdateActiveEditorNavigation()
        {
            if (CompareDocumentEditControl != null)
            {
                UpdateEditorZooming(CompareDocumentEditControl);
                UpdateEditorScrolling(CompareDocumentEditControl);
            }
        }

        /// <summary>
        /// Binds a new sub document for the file and swaps it into every side that uses the file.
        /// The old document is closed, and the editors are marked for rebuild.
        /// </summary>
        private void ReplaceSubDocumentAndMarkEditorDirty(ICompareFile file)
        {
            var subDocument = BindSubDocument(file);
            if (subDocument != null && Definition != null)
            {
                if (Definition.SourceFile?.Equals(file) == true)
                {
                    // The old sub document is closed while SourceDocument still points to it,
                    // because CloseSubDocument finds the document through that property.
                    CloseSubDocument(CompareSide.Source);
                    SourceDocument = subDocument;
                    // Set explicitly because the SourceDocument setter clears the flag only when
                    // the document actually changes. If binding returned the same instance, the
                    // side would otherwise stay dirty.
                    IsSourceDocumentDirty = false;
                    MarkSubEditorsDirty(CompareSide.Source);
                }

                if (Definition.TargetFile?.Equals(file) == true)
                {
                    CloseSubDocument(CompareSide.Target);
                    // The same sub document instance may be assigned to both sides when one file
                    // is compared with itself.
                    TargetDocument = subDocument;
                    IsTargetDocumentDirty = false;
                    MarkSubEditorsDirty(CompareSide.Target);
                }
            }
        }

        private Document GetDocumentForSide(CompareSide side)
        {
            return side.Equals(CompareSide.Source) ?
                SourceDocument : TargetDocument;
        }

        private ICompareFile GetCompareFileForSide(CompareSide side)
        {
            return side.Equals(CompareSide.Source) ?
                Definition.SourceFile : Definition.TargetFile;
        }

        /// <summary>
        /// A side with no document is ignored. The file closes the document, while SourceDocument
        /// or TargetDocument are left for the caller to clear.
        /// </summary>
        internal void CloseSubDocument(CompareSide side)
        {
            var subDocument = GetDocumentForSide(side);
            if (subDocument == null)
            {
                return;
            }

            GetCompareFileForSide(side).CloseDocument(subDocument);
        }

        #region Update Compare Results and UI

        /// <summary>
        /// Toggles through the property, so the change notification and the editor re-sync run. The
        /// old value comes from the getter, which reads false whenever ReportPath is set.
        /// </summary>
        internal static void UpdateLinkedNavigation(
            ICommandParameter parameter,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var editor = site.EditControl as CompareDocumentEditControl;

            if (editor != null)
            {
                var oldValue = editor.CompareDocument.LinkedNavigation;
                editor.CompareDocument.LinkedNavigation = !oldValue;
            }
        }

        /// <summary>
        /// Enabled only when the active compare editor has both sub editors. Visible only when the
        /// active document has both sub documents bound. The icon is refreshed on every query to
        /// show the current state.
        /// </summary>
        private static bool CanLinkedNavigationCommandExecute(ICommandParameter parameter,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var ret = false;
            var editorControl = site.EditControl as CompareDocumentEditControl;

            if (editorControl != null)
            {
                ret = editorControl.SourceEditor != null &&
                      editorControl.TargetEditor != null;

                // Update small image source.
                parameter.SmallImageSource = editorControl.CompareDocument.LinkedNavigation
                    ? _linkedNavigationImage
                    : _unlinkedNavigationImage;
            }

            parameter.Visible = AreBothDocumentsCreated(site.ActiveDocument);

            return ret;
        }

        /// <summary>
        /// Behaves as a toggle. Unchecking runs the close cleanup. Checking opens a properties
        /// popup for a project comparison result, anchored under the toggle button.
        /// </summary>
        private static void ShowPropertyDifferences(
            ICommandParameter parameter,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var editor = site.EditControl as CompareDocumentEditControl;

            if (editor != null)
            {
                var compareDocument = (CompareDocument)editor.Document;

                var checkableParameter = (CheckableCommandParameter)parameter;

                // A null handler is passed because no popup handler is subscribed on this path.
                // Removing a null delegate from an event is a no-op.
                if (checkableParameter.IsChecked != true)
                {
                        compareDocument.PropertiesPopup_Closed(
                            (CheckableCommandParameter)parameter,
                            null);
                    return;
                }

                // Only project comparisons produce a ProjectCompareResult. For any other result
                // type the toggle does nothing.
                ProjectCompareResult result = compareDocument.OverviewCompareResult?.DefinitionCompareResult as ProjectCompareResult;

                if (result != null)
                {
                    var popup = new ProjectPropertiesPopup(site.Host)
                    {
                        DataContext = new ProjectPropertiesViewModel(
                            compareDocument,
                            result,
                            compareDocument.OverviewCompareResult),
                    };

                    // The popup is anchored to the toggle button. The cast throws if the
                    // associated visual is not a ShellToggleButton.
                    compareDocument.PropertiesPopup = site.OpenPopup(
                        popup,
                        ((ShellToggleButton)parameter.AssociatedVisual),
                        Placement.Bottom);

                    // Declared as null first, so the lambda can refer to itself and unsubscribe
                    // when the popup closes.
                    EventHandler popupClosedHandler = null;

                    popupClosedHandler = (sender, e) =>
                        {
                            compareDocument.PropertiesPopup_Closed(
                                checkableParameter,
                                popupClosedHandler);
                        };

                    compareDocument.PropertiesPopup.PopupClosed += popupClosedHandler;
                }
            }
        }


        /// <summary>
        /// The open properties popup, or null. PropertiesPopup_Closed clears it, and that is what
        /// allows the toggle to open a new popup later.
        /// </summary>
        internal IPopupWindow PropertiesPopup;

        /// <summary>
        /// Runs once per popup: it unsubscribes, forgets the popup and unchecks the toggle. Calls
        /// made after the popup is already gone change nothing.
        /// </summary>
        private void PropertiesPopup_Closed(CheckableCommandParameter parameter, EventHandler popupClosedHandler)
        {
            if (PropertiesPopup != null)
            {
                PropertiesPopup.PopupClosed -= popupClosedHandler;

                PropertiesPopup = null;

                parameter.IsChecked = false;
            }
        }

        /// <summary>
        /// Does nothing when there is no overview result.
        /// </summary>
        internal void ClearSortedResultsCache()
        {
            if (OverviewCompareResult != null)
            {
                OverviewCompareResult.ClearSortedResultsCache();
            }
        }

        /// <summary>
        /// Re-sorts results for the source editor's root element and refreshes both headers. It
        /// needs an overview result and both sub editors, like UpdateActiveEditorViewModel.
        /// </summary>
        internal void SortCompareResultsAndUpdateViewModel()
        {
            var editor = CompareDocumentEditControl;
            var context = OverviewCompareResult;

            if (context != null && editor != null && editor.SourceEditor != null && editor.TargetEditor != null)
            {
                var rootComponent = editor.SourceEditor.EditorInfo?.DataContext as Element;

                context.SortResultsAndRefreshViewModel(rootComponent);

                LeftFileHeaderViewModel.UpdateRootElementAndFilePropertyResult();
                RightFileHeaderViewModel.UpdateRootElementAndFilePropertyResult();
            }
        }

        /// <summary>
        /// Loads a file into one side. Pending refreshes are applied, the definition is updated and
        /// a new sub document is bound. Then either the edit controls are rebuilt or only that
        /// side's sub editor is reloaded when the comparison completes.
        /// </summary>
        internal void OneFileLoaded(ICompareFile fileReference, string filePath, CompareSide side)
        {
            // Dirty sides are rebound and recompared first, so a refresh that was waiting on the
            // other side is not lost when this side changes.
            UpdateIfDirty();

            if (Definition != null)
            {
                if (side.Equals(CompareSide.Source))
                {
                    Definition.SourceFile = fileReference;
                }
                else
                {
                    Definition.TargetFile = fileReference;
                }

                var subDocument = BindSubDocument(fileReference);
                if (side.Equals(CompareSide.Source))
                {
                    // The alias is cleared so DocumentName shows the newly loaded document's own
                    // name.
                    this._sourceAlias = string.Empty;
                    this.SourceDocument = subDocument;
                    MarkSubEditorsDirty(CompareSide.Source);
                }
                else
                {
                    this._targetAlias = string.Empty;
                    this.TargetDocument = subDocument;
                    MarkSubEditorsDirty(CompareSide.Target);
                }

                // The edit controls are rebuilt when the new sub document offers a different set
                // of editor names, for example after loading a file of another type.
                var editControlInfosChanged = !IsEditorInfosConsistentWithSubDocument(subDocument);

                EventHandler<ComparisonCompletedEventArgs> comparisonCompleteEventHandler;

                if (editControlInfosChanged)
                {
                    RefreshAvailableEditControls();

                    // User settings are loaded from the compare engine only when no filter view
                    // model exists yet, so filters the user already set are kept.
                    if (UserSettings?.DocumentFilterViewModel == null)
                    {
                        UpdateUserSettings();
                    }

                    // After a rebuild, completion switches to the first editor instead of
                    // reloading the old one.
                    comparisonCompleteEventHandler = (sender, args) => EditSite.SwitchToEditor(EditorInfos.First());
                }
                else
                {
                    comparisonCompleteEventHandler = (sender, args) => ReloadSubDocumentEditorsAndUpdateUI(subDocument, side, args.Exception);
                }

                // The handler is subscribed and the comparison started in one call, so the handler
                // runs after this load's comparison.
                UpdateCompareDocument(fileReference, comparisonCompleteEventHandler);
            }
        }

        /// <summary>
        /// Closes this document, and the sub documents, after prompting for unsaved changes.
        /// </summary>
        /// <param name="removeFromProject">True if this compare document and its sub documents should also be removed from the project.</param>
        protected override void FinalizeCloseInternal(bool removeFromProject)
        {
            // Cleanup is skipped while the whole project is closing. Otherwise each side is
            // closed, its file is removed when no other comparison uses it, and the compare envoy
            // itself is removed.
            var envoyManager = (EnvoyManager)this.Envoy.Project;
            if (!envoyManager.IsClosing)
            {
                // Close sub documents and try remove it.
                CloseSubdocumentAndTryRemoveFromProject(CompareSide.Source);
                SourceDocument = null;
                Definition.SourceFile = null;

                // Close target document.
                CloseSubdocumentAndTryRemoveFromProject(CompareSide.Target);
                TargetDocument = null;
                Definition.TargetFile = null;

                CompareErrorHandlingUtility.RemoveEnvoyFromProject(Envoy, DocumentManager);
            }

            // The waiting process named by the ProcessGuid argument is signalled whether or not
            // the project is closing.
            ApplicationSignalEventHandleUtility.CreateOrGet(_boundedProcessGuid)?.Set();

            base.FinalizeCloseInternal(removeFromProject);
        }

        #endregion

        /// <summary>
        /// Create a collection of DocumentEditControlInfos.
        /// </summary>
        /// <returns>A list containing the the names and descriptions for a CompareDocument's editors.</returns>
        protected override IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
        {
            // Editors follow the source sub document, or the target when there is no source. One
            // compare editor is produced for each non-split editor of that sub document. Without a
            // sub document a single placeholder editor is yielded.
            Document subDocument = SourceDocument ?? TargetDocument;
            if (subDocument != null)
            {
                foreach (var info in subDocument.EditorInfos)
                {
                    var splitInfo = info as SplitEditControlInfo;
                    if (splitInfo != null)
                    {
                        // Split editors are skipped, so compare editors map one to one onto plain
                        // sub document editors. IsEditorInfosConsistentWithSubDocument filters
                        // them out the same way.
                        continue;
                    }

                    yield return new DocumentEditControlViewModelInfo<CompareDocumentEditViewModel, CompareDocumentEditControl>(
                        "NI.CompareDocument.CompareDocumentEditor",
                        this,
                        null,
                        info.Name,
                        string.Empty,
                        string.Empty,
                        string.Empty);
                }
            }
            else
            {
                yield return new DocumentEditControlInfo<CompareDocumentEditControl>(
                        "NI.CompareDocument.CompareDocumentEditor",
                        this,
                        null,
                        string.Empty,
                        string.Empty,
                        string.Empty,
                        string.Empty);
            }
        }

        #region Command Event Handler

        #region Navigation

        /// <summary>
        /// Every ICompareViewDecorator export is told about the navigation first. The action is
        /// then chosen by the decoration option, and NoDecoration runs neither action.
        /// </summary>
        private void ExecuteNavigationCommand(object sender, ExecutedRoutedEventArgs args,
            Action<object> executeIfDisplayGroup, Action<object> executeIfDisplayObject)
        {
            var editControl = sender as CompareDocumentEditControl;
            if (editControl != null)
            {
                foreach (var decorator in Host.GetExports<ICompareViewDecorator>())
                {
                    decorator.Value.OnNavigation(editControl);
                }
            }

            var result = this.OverviewCompareResult;
            // The decoration option is read directly here, so a decoration view model must exist
            // when a navigation command executes. The can-execute check below guarantees this.
            switch (DecorationOptionsViewModel.DecorationOption)
            {
                case DecorationOption.DisplayGroupAndObject:
                    executeIfDisplayGroup?.Invoke(result);
                    break;
                case DecorationOption.DisplayObject:
                    executeIfDisplayObject?.Invoke(result);
                    break;
                default:
                    // No decoration situation
                    break;
            }
        }

        /// <summary>
        /// Can-execute is false without a decoration view model or when the option shows no
        /// decoration. Otherwise the predicate for the active display mode decides.
        /// </summary>
        private void CanExecuteNavigationCommand(
            object sender, CanExecuteRoutedEventArgs args,
            Predicate<object> canExecuteIfDisplayGroup, Predicate<object> canExecuteIfDisplayObject)
        {
            var result = this.OverviewCompareResult;
            if (DecorationOptionsViewModel != null)
            {
                switch (DecorationOptionsViewModel.DecorationOption)
                {
                    case DecorationOption.DisplayGroupAndObject:
                        args.CanExecute = canExecuteIfDisplayGroup.Invoke(result);
                        break;
                    case DecorationOption.DisplayObject:
                        args.CanExecute = canExecuteIfDisplayObject.Invoke(result);
                        break;
                    default:
                        // No decoration situation
                        args.CanExecute = false;
                        break;
                }
            }
            else
            {
                args.CanExecute = false;
            }
        }

        #endregion

        #region Side By Side View Model

        /// <summary>
        /// Refreshes the overview for the given root only when both the root and the view model
        /// exist.
        /// </summary>
        private void UpdateSideBySideViewModels(OverviewCompareResultViewModel viewModel, Element rootComponent)
        {
            if (rootComponent != null && viewModel != null)
            {
                viewModel.Refresh(rootComponent);
            }
        }

        /// <summary>
        /// A null type leaves the current decoration view model unchanged. A type already seen
        /// reuses its cached view model, so options chosen for one root type persist across editor
        /// switches.
        /// </summary>
        private void UpdateDecorationViewModel(Type rootComponentType)
        {
            if (rootComponentType != null)
            {
                DecorationOptionsViewModel decorationViewModel;
                if (!_typeToDecorationOptionsMapping.TryGetValue(rootComponentType, out decorationViewModel))
                {
                    // The second argument is true when the root component type can be assigned to
                    // the diagram wrapper's DiagramType.
                    decorationViewModel = new DecorationOptionsViewModel(
                        this,
                        rootComponentType.IsAssignableTo(DiagramWrapper.DiagramType));
                    _typeToDecorationOptionsMapping[rootComponentType] = decorationViewModel;
                }

                DecorationOptionsViewModel = decorationViewModel;
            }
        }
        #endregion

        /// <summary>
        /// Zoom helpers are no-ops when no compare editor is active.
        /// </summary>
        private void ZoomInCompareFiles()
        {
            if (CompareDocumentEditControl != null)
            {
                CompareDocumentEditControl.ZoomIn();
            }
        }

        private void ZoomOutCompareFiles()
        {
            if (CompareDocumentEditControl != null)
            {
                CompareDocumentEditControl.ZoomOut();
            }
        }

        private void ZoomToFitCompareFiles()
        {
            if (CompareDocumentEditControl != null)
            {
                // A null argument is passed on to the editor's ZoomToFit.
                CompareDocumentEditControl.ZoomToFit(null);
            }
        }

        #region Filter

        /// <summary>
        /// One-shot tick. The timer is stopped, unsubscribed and disposed, and the field is cleared
        /// so RelinkScrollingTimer creates a new timer next time.
        /// </summary>
        private void OnTimerCallback(object sender, EventArgs e)
        {
            RelinkScrollingTimer.Stop();
            RelinkScrollingTimer.Tick -= OnTimerCallback;
            RelinkScrollingTimer.Dispose();
            _relinkScrollingTimer = null;

            // LinkedNavigation is checked again, because it may have been turned off during the
            // 100 ms wait.
            if (LinkedNavigation)
            {
                CompareDocumentEditControl?.EnableLinkedScrolling();
            }
        }


        /// <summary>
        /// Ensure that the filter command, handled below, can be shown in the toolbar.  (Not every
        /// document has commands for showing a filter dialog.)
        /// </summary>
        /// <param name="parameter"> A shell command parameter </param>
        /// <param name="host"> An CompositionHost </param>
        /// <param name="site"> The Active document edit site </param>
        private static void SetFilter(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // No-op, because can't really set this in the command, so all we can do is the "can do"
            // part of the command.
        }

        /// <summary>
        /// The command is visible and enabled if all of the following are true:
        /// * There is a design editor in the site for this document.
        /// * It has a definition compare result to be filtered.
        /// * If supports filtering.
        /// * Or this document saves the user's filter settings.
        /// </summary>
        /// <param name="parameter">The command parameter</param>
        /// <param name="host">A composition host</param>
        /// <param name="site">The Active document edit site</param>
        /// <returns>Returns whether this command can be canceled or not</returns>
        private static bool CanFilterCommandExecute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Starts disabled. Enabling requires a compare editor, a difference result, and a
            // filter view model that holds a result filter.
            bool enable = false;
            CompareDocument compareDocument;

            // The helper returns false, and sets Visible accordingly, when the active document is
            // not a compare document or either display side lacks filtering support.
            if (!CompareFileSupportsCommand(
                    parameter,
                    site,
                    x => x?.SupportsFiltering,
                    out compareDocument))
            {
                return false;
            }

            if (site.EditControl is CompareDocumentEditControl)
            {
                var annotationFilterCacheContainingSavedDefaults = false;
                // The as-cast means a user-settings filter of another type counts as having no
                // saved filter.
                var filter = compareDocument.UserSettings.DocumentFilterViewModel as DocumentFilterViewModel;
                if (filter != null)
                {
                    // Check whether file saved the user's saved default filter;
                    // Enable the command.
                    annotationFilterCacheContainingSavedDefaults = filter.CompareResultFilterViewModel != null;
                }

                enable = compareDocument.DifferenceResult != null &&
                    annotationFilterCacheContainingSavedDefaults;
            }

            // Visible is overwritten here, so once filtering is supported the button shows exactly
            // when both sub documents are bound, whether or not it is enabled.
            parameter.Visible = AreBothDocumentsCreated(compareDocument);

            return enable;
        }
        #endregion

        /// <summary>
        /// False for anything that is not a compare document, and false when either side is
        /// unbound.
        /// </summary>
        private static bool AreBothDocumentsCreated(Document document)
        {
            var compareDoc = document as CompareDocument;
            if (compareDoc == null)
            {
                return false;
            }

            return compareDoc.SourceDocument != null && compareDoc.TargetDocument != null;
        }

        #region Show Properties Popup

        /// <summary>
        /// Visible and enabled only when both display-side files exist and support showing property
        /// changes in the toolbar. The icon switches on whether the overview result has property
        /// changes, and with no overview yet it shows the no-changes icon.
        /// </summary>
        private static bool CanShowPropertyDifferences(ICommandParameter parameter,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var ret = false;
            var editorControl = site.EditControl as CompareDocumentEditControl;

            if (editorControl != null)
            {
                var document = editorControl.CompareDocument;

                ret = (document.LeftFile?.SupportsShowingDocumentPropertyChangesInToolbar ?? false) &&
                      (document.RightFile?.SupportsShowingDocumentPropertyChangesInToolbar ?? false);

                if (ret)
                {
                    var hasChanges = document.OverviewCompareResult?.DefinitionCompareResult.HasPropertyChanges ?? false;
                    parameter.SmallImageSource = hasChanges
                        ? _propertyDifferencesImage
                        : _noPropertyDifferencesImage;
                }
            }

            parameter.Visible = ret;

            return ret;
        }


        #endregion

        /// <summary>
        /// The visibility of SwitchDifferenceDisplayModeCommand is the same for other compare commands, but
        /// we need to enable this command if there are no differences (to show the user every component is the same).
        /// </summary>
        /// <param name="parameter">The command parameter</param>
        /// <param name="host">A composition host</param>
        /// <param name="site">The Active document edit site</param>
        /// <returns>Returns whether this command can be canceled or not</returns>
        private static bool CanSwitchDifferenceDisplayModeCommandExecute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Starts disabled. Once the files support hiding differences, it is enabled whenever
            // an overview result exists, however many differences that result holds.
            var enable = false;
            CompareDocument doc;

            if (!CompareFileSupportsCommand(
                    parameter,
                    site,
                    x => x?.SupportsHidingDifferences,
                    out doc))
            {
                return false;
            }

            // The enabled state depends on the edit control's document, while visibility uses the
            // active document found by CompareFileSupportsCommand.
            var compareDocumentEditControl = site.EditControl as CompareDocumentEditControl;

            if (compareDocumentEditControl != null)
            {
                enable = compareDocumentEditControl.CompareDocument.OverviewCompareResult != null;
            }

            parameter.Visible = AreBothDocumentsCreated(doc);

            return enable;
        }

        /// <summary>
        /// Hidden and disabled when either file lacks report support. Otherwise it is visible with
        /// both sides bound, and enabled only while no export of this document is in progress.
        /// </summary>
        private static bool CanExportReport(ICommandParameter parameter, ICompositionHost compositionHost, DocumentEditSite site)
        {
            CompareDocument doc;

            if (!CompareFileSupportsCommand(
                    parameter,
                    site,
                    file => file?.SupportsReportGeneration,
                    out doc))
            {
                return false;
            }

            parameter.Visible = AreBothDocumentsCreated(doc);

            // IsCreatingReport blocks a second export until ReportGenerationCompletionActionAsync
            // sees the first report window's host disposed.
            var result = doc.SourceDocument != null
                && doc.TargetDocument != null
                && !doc.IsCreatingReport;

            return result;
        }

        /// <summary>
        /// Shared can-execute prefix. A file that is null makes the selector return null, which ==
        /// true treats as false, so a half-loaded comparison never supports the command.
        /// </summary>
        private static bool CompareFileSupportsCommand(
            ICommandParameter parameter,
            DocumentEditSite site,
            Func<ICompareFile, bool?> propertySelector, out CompareDocument document)
        {
            document = site.ActiveDocument as CompareDocument;
            if (document == null)
            {
                return false;
            }

            // Both display sides must support the feature. For example, a source that supports it
            // with a target that does not gives false.
            var result = propertySelector(document.LeftFile) == true && propertySelector(document.RightFile) == true;

            parameter.Visible = result;
            return result;
        }

        /// <summary>
        /// Starts the export without awaiting it. The toolbar callback returns at once, while the
        /// export continues on its own.
        /// </summary>
        private static void ExportReport(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            AsyncHelpers.IgnoreAwait(ExportReportAsync(host, site));
        }

        /// <summary>
        /// Builds a save dialog filter from every report generator. After a file is chosen it
        /// launches a hidden window that generates the report from the command line, then waits for
        /// that window's host to finish.
        /// </summary>
        private static async Task ExportReportAsync(ICompositionHost host, DocumentEditSite site)
        {
            var controlWithCompareDocument = site.EditControl as CompareDocumentEditControl;
            var reportGenerators = host.GetExports<IReportGenerator, IReportGeneratorMetaData>();
            ICollection<String> supportPattern = new Collection<string>();
            foreach (var reportGenerator in reportGenerators)
            {
                // Each generator adds one dialog filter entry built from its document type name
                // and extension, so only registered report formats can be chosen.
                supportPattern.Add(StringUtilities.MakeFileNameFilter(reportGenerator.Metadata.DocumentTypeName, reportGenerator.Metadata.FileExtension));
            }

            // The export needs an active compare editor with both sub documents bound, and returns
            // silently otherwise.
            if (controlWithCompareDocument == null
                || controlWithCompareDocument.CompareDocument.SourceDocument == null
                || controlWithCompareDocument.CompareDocument.TargetDocument == null)
            {
                return;
            }

            var storageManager = site.Host.GetSharedExportedValue<IDocumentManager>().ActiveProject.StorageManager;
            var promptOptions = new PromptForStorageNameOptions(null)
            {
                OpenStream = PromptForStorageNameOptions.OpenStreamOption.OnlyForPrimaryFileInfo,
                MultiSelect = false,
                Title = LocalizedStrings.ExportReport_Name,
                PromptForOpen = false,
                Pattern = string.Join("|", supportPattern),
                AllowImport = false,
                ForProject = false
            };

            FileStreamInfo fileInfo = null;

            // fileInfo is read as soon as PromptForStorageName returns, so only a selection
            // delivered during the call starts an export. Cancelling leaves it null.
            storageManager.PromptForStorageName(
                promptOptions,
                PlatformDispatcher.EmptyDispatcher,
                (fileInfos, errorInfos) => fileInfo = fileInfos?.FirstOrDefault()
                );

            if (fileInfo != null)
            {
                // Set before the report window is launched, so CanExportReport blocks a second
                // export from this document at once.
                controlWithCompareDocument.CompareDocument.IsCreatingReport = true;
                var reportPath = fileInfo.StorageName;

                // Show report message box.
                var owner = Application.Current.MainWindow;
                // The modeless box has no standard buttons and offers a run-in-background option.
                // ReportGenerationCompletionActionAsync closes it when generation ends.
                var messageBox = new NIMessageBoxWindow(
                      owner,
                      LocalizedStrings.Report_WaitForGenerating,
                      LocalizedStrings.ApplicationName,
                      NIMessageBoxButton.None,
                      string.Empty,
                      string.Empty,
                      string.Empty,
                      LocalizedStrings.RunInBackGround,
                      NIMessageBoxImage.Information,
                      null,
                      NIMessageBoxResult.OK,
                      false);

                // Builds the filter exclusion list with a leading space and comma separators. For
                // example, exclusions A, B and C become " A,B,C". An empty list yields an empty
                // string.
                StringBuilder sb = new StringBuilder();
                var filterExclude =
                    controlWithCompareDocument.CompareDocument.UserSettings.DocumentFilterViewModel?.ConvertFilterToCommandParameter();
                if (filterExclude != null && filterExclude.Count > 0)
                {
                    for (int i = 0; i < filterExclude.Count; i++)
                    {
                        if (i == 0)
                        {
                            sb.Append(" " + filterExclude.ElementAt(i));
                            continue;
                        }
                        sb.Append("," + filterExclude.ElementAt(i));
                    }
                }

                // The displayed left and right paths are passed on, so a reversed display produces
                // a report with the same sides reversed.
                var subHost = LaunchNewWindowToGenerateReport(
                    host,
                    controlWithCompareDocument.CompareDocument.LeftFile.StoragePath,
                    controlWithCompareDocument.CompareDocument.RightFile.StoragePath,
                    reportPath,
                    sb.ToString());

                messageBox.ShowModeless(owner, null);
                // The launched host is held only through a weak reference, so waiting here does
                // not keep the report window alive.
                await ReportGenerationCompletionActionAsync(
                    new WeakReference<ICompositionHost>(subHost),
                    messageBox,
                    reportPath,
                    controlWithCompareDocument.CompareDocument);
            }
        }

        private static async Task ReportGenerationCompletionActionAsync(
            WeakReference<ICompositionHost> reportHostReference,
            NIMessageBoxWindow messageBox,
            string reportPath,
            CompareDocument compareDocument)
        {
            while (true)
            {
                ICompositionHost compositionHost;
                // Completion is detected by polling every 50 ms until the report window's host
                // reports IsDisposed. The host is held through a weak reference, so this loop by
                // itself never keeps that host alive. IsCreatingReport is cleared only here, so
                // the export command stays disabled for this document until the report host has
                // been disposed or is no longer available.
                if (!reportHostReference.TryGetTarget(out compositionHost) || compositionHost.IsDisposed)
                {
                    // The wait box is closed and the export flag cleared before the user is asked,
                    // so another export is possible while the final dialog is open.
                    if (messageBox != null)
                    {
                        messageBox.Close();
                    }

                    compareDocument.IsCreatingReport = false;

                    var messageBoxWindow = new NIMessageBox
                    {
                        Caption = LocalizedStrings.ApplicationName,
                        Owner = null,
                        MessageBoxText = LocalizedStrings.Report_GeneratingReportFinished,
                        Button = NIMessageBoxButton.OKCancel,
                        OkayButtonText = LocalizedStrings.Report_OpenReport,
                        CancelButtonText = LocalizedStrings.Report_CloseMessageBox,
                    };

                    var response = messageBoxWindow.Show();

                    // OK opens the report by turning its path into a Uri and launching the web
                    // browser. Cancel just closes the dialog.
                    if ((NIMessageBoxResult)response == NIMessageBoxResult.OK)
                    {
                        LaunchWebBrowserHelpers.LaunchWebBrowser(new Uri(reportPath));
                    }
                    break;
                }

                // Prevent us from running in a tight-loop
                await Task.Delay(50);
            }
        }

        /// <summary>
        /// Returns null when no composition host manager is available. The weak reference then
        /// holds nothing, and the completion loop treats the report as finished on its first check.
        /// </summary>
        internal static ICompositionHost LaunchNewWindowToGenerateReport(ICompositionHost host, string leftPath, string rightPath, string reportPath, string filterExclude)
        {
            if (host.GetSharedExportedValue<ICompositionHostManager>() == null)
            {
                return null;
            }

            string commandLineArgs = CreateArgumentsForLaunchingWindowToGenerateReport(leftPath, rightPath, reportPath, filterExclude);

            // A new compare feature set instance is created for the launched window, which then
            // parses the generated command line through CompareAsync.
            var appFeatureSet = host.CreateInstance<CompareAppFeatureSet>();

            return ShellApplication.Current.LaunchStudioWindowInApplication(appFeatureSet, commandLineArgs);
        }

        /// <summary>
        /// Builds the command line for the report window. For example, paths C:\a, C:\b and
        /// C:\r.html with filter " X" give -LeftFile "C:\a" -RightFile "C:\b" -Report "C:\r.html",
        /// then -FilterExclude followed by X, then the new-project, project-name and hidden-window
        /// switches, using the actual parameter names held by CommandParameters.
        /// </summary>
        private static string CreateArgumentsForLaunchingWindowToGenerateReport(string leftPath, string rightPath, string reportPath, string filterExclude)
        {
            var arguments = new StringBuilder()
                .Append("-" + CommandParameters.LeftFile + " \"" + leftPath + "\"")
                .Append(" -" + CommandParameters.RightFile + " \"" + rightPath + "\"")
                .Append(" -" + CommandParameters.Report + " \"" + reportPath + "\"");

            // The exclusion list is appended unquoted and only when non-empty. A list from
            // ExportReportAsync already starts with a space.
            if (!string.IsNullOrEmpty(filterExclude))
            {
                arguments.Append(" -" + CommandParameters.FilterExclude + " " + filterExclude);
            }

            // The report window creates a fresh project named CompareReport and runs hidden, so it
            // does not interfere with the user's project.
            arguments.Append(" -initializeNewProject")
                .Append(" -projectFileName \"CompareReport\"")
                .Append(" -" + ShellApplication.HideWindowArgument);

            return arguments.ToString();
        }

        #endregion

        /// <summary>
        /// Full content information is dropped only for the sides being updated. The difference
        /// result, the grouped view model set and the decoration options are always dropped
        /// together, once CompareFilterChanged has been unsubscribed.
        /// </summary>
        private void ClearDifferenceResult(bool updateSource, bool updateTarget)
        {
            if (updateSource)
            {
                Definition.SourceFullContentInformation = null;
            }

            if (updateTarget)
            {
                Definition.TargetFullContentInformation = null;
            }

            if (DifferenceResult != null)
            {
                OverviewCompareResultViewModel diffOverview = DifferenceResult as OverviewCompareResultViewModel;
                if (diffOverview != null)
                {
                    diffOverview.ModelChanged -= CompareFilterChanged;
                }

                DifferenceResult = null;
                _compareResultViewModelSet = null;
                DecorationOptionsViewModel = null;
            }
        }

        /// <summary>
        /// Scans every open compare document and collects the sub document on each side whose file
        /// equals the given one. A document comparing the file with itself contributes twice. Sides
        /// not yet bound are filtered out by WhereNotNull.
        /// </summary>
        internal static IEnumerable<Document> GetAllContainingSubDocuments(IDocumentManager documentManager, ICompareFile file)
        {
            var containingDocuments = new List<Document>();

            foreach (var document in documentManager.OpenDocuments)
            {
                var compareDefinition = (document as CompareDocument)?.Definition;
                if (compareDefinition != null)
                {
                    if (compareDefinition.SourceFile?.Equals(file) == true)
                    {
                        containingDocuments.Add(((CompareDocument)document).SourceDocument);
                    }

                    if (compareDefinition.TargetFile?.Equals(file) == true)
                    {
                        containingDocuments.Add(((CompareDocument)document).TargetDocument);
                    }
                }
            }

            return containingDocuments.WhereNotNull();
        }

        /// <summary>
        /// Signals the process named by the ProcessGuid argument without needing a document. It
        /// does nothing when there are no arguments or the argument is absent.
        /// </summary>
        internal static void NotifyBackgroundProcessToClose(CommandLineArguments arguments, ICompositionHost host)
        {
            string boundedProcessGuid;
            if (arguments != null
                && arguments.TryGetArgument(CommandParameters.ProcessGuid, out boundedProcessGuid))
            {
                ApplicationSignalEventHandleUtility.CreateOrGet(boundedProcessGuid)?.Set();
            }
        }

        /// <summary>
        /// The new sub document is swapped in first, then a comparison is started for each side
        /// that now uses the file. A file on both sides starts two update calls.
        /// </summary>
        private void ReloadDocumentAndRefreshResults(ICompareFile file)
        {
            ReplaceSubDocumentAndMarkEditorDirty(file);
            if (SourceDocument != null && file.Equals(Definition.SourceFile))
            {
                UpdateCompareDocument(file, (sender, args) => ReloadSubDocumentEditorsAndUpdateUI(SourceDocument, CompareSide.Source, args.Exception));
            }

            if (TargetDocument != null && file.Equals(Definition.TargetFile))
            {
                UpdateCompareDocument(file, (sender, args) => ReloadSubDocumentEditorsAndUpdateUI(TargetDocument, CompareSide.Target, args.Exception));
            }
        }

        /// <summary>
        /// A filter change in the overview discards the grouped set, so the next
        /// CompareResultViewModelSet read rebuilds it. Subscribers then get the original sender and
        /// arguments.
        /// </summary>
        private void CompareFilterChanged(object sender, EventArgs args)
        {
            ClearGroupedResultViewModels();
            ViewModelChanged?.Invoke(sender, args);
        }

        /// <summary>
        /// Unlike ClearDifferenceResult, this keeps DifferenceResult and the decoration options.
        /// Only the grouped set is dropped and the filter subscription removed.
        /// </summary>
        private void ClearGroupedResultViewModels()
        {
            if (DifferenceResult != null)
            {
                OverviewCompareResultViewModel diffOverview = DifferenceResult as OverviewCompareResultViewModel;
                if (diffOverview != null)
                {
                    diffOverview.ModelChanged -= CompareFilterChanged;
                }

                _compareResultViewModelSet = null;
            }
        }

        /// <summary>
        /// The source file is preferred and the target is used when there is no source. The best
        /// compare engine for that file's definition type supplies the settings that fill
        /// UserSettings in place.
        /// </summary>
        private void UpdateUserSettings()
        {
            var file = SourceFile ?? TargetFile;
            if (file != null)
            {
                var definitionType = file.ModelDefinitionType;
                var compareDefinitionType = Host.GetSharedExportedValue<ICompareEngineManager>().GetBestDefinitionCompareEngineType(definitionType);
                ComparisonDocumentManager.TryGetCompareDocumentUserSettings(compareDefinitionType.CreateDefinitionCompareEngine(), Arguments, UserSettings);
            }
        }

        /// <summary>
        /// Runs the comparison and wraps the result in an overview view model filtered by the
        /// user's filter settings. Whatever the outcome, the completion event is raised once with
        /// the exception, if any, and then cleared.
        /// </summary>
        private async Task CreateCompareResultAsync()
        {
            Exception exception = null;
            try
            {
                var result = await Definition.CreateCompareResultAsync();
                DifferenceResult = new OverviewCompareResultViewModel(result, UserSettings.DocumentFilterViewModel, Host, this);
                ComparisonUsageData.LogTwoFilesWereCompared(result);
            }
            catch (CompareException ex)
            {
                exception = ex;
                // Outside report mode a compare error leaves an invalid-result view model, so the
                // editor shows a failed comparison instead of nothing.
                if (string.IsNullOrEmpty(ReportPath))
                {
                    DifferenceResult = new InvalidCompareResultViewModel();
                    ShowReportGenerationErrorMessage(LocalizedStrings.ErrorMessage_CompareEngineError, ex);
                    return;
                }

                // In report mode DifferenceResult is not assigned and the error is reported as a
                // report failure. The completion handlers still receive the exception.
                ShowReportGenerationErrorMessage(LocalizedStrings.ErrorMessage_UnableGenerateReport, ex);
            }
            catch (Exception ex)
            {
                // Any other exception is recorded so finally can pass it to the completion
                // handlers, and is then rethrown to the caller.
                exception = ex;
                throw;
            }
            finally
            {
                // One-shot: every subscribed handler runs exactly once for this comparison, and
                // the event is then cleared for the next one.
                if (ComparisonCompletedEvent != null)
                {
                    ComparisonCompletedEvent(this, new ComparisonCompletedEventArgs(exception));
                    ComparisonCompletedEvent = null;
                }
            }
        }

        /// <summary>
        /// Runs only while the active editor has both sub editors loaded, has a decoration view
        /// model and is not yet ReadyToUse. Each branch ends by setting ReadyToUse, either directly
        /// or from the highlight callback, so the first difference is highlighted once per load.
        /// </summary>
        internal void HighlightFirstDifferenceInCurrentView()
        {
            CompareDocumentEditControl activeCompareEditor = CompareDocumentEditControl;

            if (OverviewCompareResult == null
                || activeCompareEditor == null
                || !activeCompareEditor.SourceEditorLoaded
                || !activeCompareEditor.TargetEditorLoaded
                || DecorationOptionsViewModel == null
                || activeCompareEditor.ReadyToUse)
            {
                return;
            }

            if (DecorationOptionsViewModel.DecorationOption.Equals(DecorationOption.DisplayGroupAndObject))
            {
                if (OverviewCompareResult.DisplayComponentGroupedResults.Any())
                {
                    // ReadyToUse is set only after the highlight finishes, so CanRefreshDocument
                    // keeps refreshes out until then.
                    DifferenceViewModelUtilities.HighlightResult(
                        OverviewCompareResult.DisplayComponentGroupedResults.First(),
                        this,
                        _ => activeCompareEditor.ReadyToUse = true);
                    return;
                }

                // With no grouped differences there is nothing to highlight, so the editor is
                // ready at once.
                activeCompareEditor.ReadyToUse = true;
            }
            else if (DecorationOptionsViewModel.DecorationOption.Equals(DecorationOption.DisplayObject))
            {
                if (OverviewCompareResult.DisplayComponentObjectResults.Any())
                {
                    DifferenceViewModelUtilities.HighlightResult(
                        OverviewCompareResult.DisplayComponentObjectResults.First().ObjectResult,
                        this,
                        null,
                        _ => activeCompareEditor.ReadyToUse = true);
                    return;
                }

                activeCompareEditor.ReadyToUse = true;
            }
            else if (DecorationOptionsViewModel.DecorationOption.Equals(DecorationOption.NoDecoration))
            {
                // Without decorations nothing is highlighted, and the editor becomes ready
                // immediately.
                activeCompareEditor.ReadyToUse = true;
            }
        }

        /// <summary>
        /// Needs both zoom controls. With the stored linked flag on, the right zoom level follows
        /// the left and only the widened left control is shown. With it off, both controls show at
        /// the small width.
        /// </summary>
        private void UpdateEditorZooming(CompareDocumentEditControl editor)
        {
            if (editor == null || LeftZoomControl == null || RightZoomControl == null)
            {
                return;
            }

            if (_linkedNavigation)
            {
                // Sync zoom levels when open the linked navigation.
                if (editor.RightFileZoomLevel != editor.LeftFileZoomLevel)
                {
                    // For example, a left level of 2 and a right level of 1 become 2 and 2, so
                    // linked scrolling compares views at the same scale.
                    editor.RightFileZoomLevel = editor.LeftFileZoomLevel;
                }

                LeftZoomControl.Width = CompareZoomControlFactory.LargeZoomControlWidth;

                if (RightZoomControl != null)
                {
                    RightZoomControl.CommandParameter.Visible = false;
                }
            }
            else
            {
                // Update width of left and right zoom drop-down control in single file view.
                LeftZoomControl.Width = CompareZoomControlFactory.SmallZoomControlWidth;
                RightZoomControl.Width = CompareZoomControlFactory.SmallZoomControlWidth;

                if (RightZoomControl != null)
                {
                    RightZoomControl.CommandParameter.Visible = true;
                }
            }
        }

        /// <summary>
        /// Needs both sub editors. When linked, the scrolling handlers are attached only after both
        /// have loaded. When unlinked, they are detached from both designers.
        /// </summary>
        private void UpdateEditorScrolling(CompareDocumentEditControl editor)
        {
            if (editor == null || editor.SourceEditor == null || editor.TargetEditor == null)
            {
                return;
            }

            if (_linkedNavigation)
            {
                // Attach handlers in linked state and loaded state
                if (editor.SourceEditorLoaded && editor.TargetEditorLoaded)
                {
                    editor.AttachLinkedScrollingHandler(editor.SourceEditor.Designer);
                    editor.AttachLinkedScrollingHandler(editor.TargetEditor.Designer);
                }
            }
            else
            {
                // If linked navigation does not open, ensure the linked scrolling handler is removed.
                editor.DetachLinkedScrollingHandler(editor.SourceEditor.Designer);
                editor.DetachLinkedScrollingHandler(editor.TargetEditor.Designer);
            }
        }

        #region Switch Compare Files

        /// <summary>
        /// Flips the display sides. Every compare editor swaps its sub editors, the grouped set is
        /// dropped so it is rebuilt for the new sides, subscribers are told, and both headers
        /// update to their new files.
        /// </summary>
        private void SwitchCompareFiles(object obj)
        {
            ReverseDisplayResults = !ReverseDisplayResults;

            Editors.SafeForEach(x => ((CompareDocumentEditControl)x).SwitchCompareFiles());

            ClearGroupedResultViewModels();
            ViewModelChanged?.Invoke(this, null);

            // The headers keep their instances but read LeftFile and RightFile again, which now
            // resolve to the other files.
            LeftFileHeaderViewModel.Update();
            RightFileHeaderViewModel.Update();
        }

        #endregion

        /// <summary>
        /// Gets whether all supported editors of subdocument are consistent with exsiting CompareDocumentEditControls.
        /// </summary>
        /// <param name="subDocument">Sub document.</param>
        /// <returns>True if all suit. Otherwise false.</returns>
        private bool IsEditorInfosConsistentWithSubDocument(Document subDocument)
        {
            // Split editors are excluded. The result is true when the remaining editor names match
            // this document's editor names as a set, ignoring order. A null EditorInfos compares a
            // count against null and gives false.
            var subDocumentEditInfos = subDocument.EditorInfos?.Where(info => !(info is SplitEditControlInfo)).ToList();
            var thisDocumentEditInfos = EditorInfos;
            if (thisDocumentEditInfos.Count() == subDocumentEditInfos?.Count)
            {
                IEnumerable<string> thisKeyList = EditorInfos.Select(info => info.Name);
                IEnumerable<string> subKeyList = subDocumentEditInfos.Select(info => info.Name);

                return thisKeyList.UnorderedEquals(subKeyList);
            }
            return false;
        }

        /// <summary>
        /// Marks all editors are dirty.
        /// </summary>
        internal void MarkSubEditorsDirty(CompareSide side)
        {
            // Marks the given side dirty on every compare editor, not only the active one.
            // ReloadSubDocumentEditorsAndUpdateUI clears the flag only on the last active editor
            // after it rebuilds.
            var isSource = side.Equals(CompareSide.Source);

            foreach (var editor in Editors)
            {
                var compareEditor = editor as CompareDocumentEditControl;
                if (compareEditor != null)
                {
                    if (isSource)
                    {
                        compareEditor.SourceEditorDirty = true;
                    }
                    else
                    {
                        compareEditor.TargetEditorDirty = true;
                    }
                }
            }
        }

        /// <summary>
        /// Finds all Document Overlay Help Content that match given overlay help Ids.
        /// </summary>
        /// <returns>EnumerableDocument Overlay Help Content.</returns>
        public IEnumerable<DocumentOverlayHelpContent> GetOverlayHelpContent()
        {
            // Always returns a single overlay help entry targeting the editor, with no further
            // content.
            return EnumerableHelper.ToEnumerable(new DocumentOverlayHelpContent(OverlayHelpProviderVisualId.Editor, null, null));
        }
    }
}
