using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Threading.Tasks;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Controls;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Represents the settings for the PathBrowser.
    /// </summary>
    public class PathBrowseOptions
    {
        /// <summary>
        /// The welcome message in the browse dialog window.
        /// </summary>
        [HeapTagName(HeapTagName.OwningDiagram)]
        [TagDataType(TagDataType.String)]
        public string Prompt { get; set; }

        /// <summary>
        /// The wildcard that matches files in the browse dialog window.
        /// </summary>
        [HeapTagName(HeapTagName.ActiveDiagram)]
        [TagDataType(TagDataType.String)]
        public string MatchPattern { get; set; }

        /// <summary>
        /// An int that represents bitfield defining what options are disabled in the path control browser.
        /// </summary>
        /// <value>
        /// $file_selection_flags$ f_flags$
        /// f_flags$= a bitfield with the following bits:
        ///
        /// MULTIPLE_SELECT	= (1L<<16)	allow multiple file selections
        ///
        /// MF_USEFILTER	= (1L<<17)	filter the file name display
        ///
        /// MF_SELECTDIR	= (1L<<18)	select directories only (like MPW)
        ///
        /// $MF_WRITEFILE	= (1L<<19)	prefix file name w/ "W" (Mac only)
        ///
        /// $MF_LAUNCH	= (1L<<20)	prefix file name w/ "L" (Mac only) - External entry point doesn't use this bit
        ///
        /// MF_EXACTFILES	= (1L<<21)	file names must already exist
        ///
        /// $MF_SORTFILENAMES	= (1L<<22)	(by default, sorting is done)
        ///
        /// $MF_ADDFILEEXTENSION= (1L<<23)	(same as MF_WRITEFILE)
        ///
        /// MF_MUSTEXIST	= (1L<<24)	pathname must refer to an existing file
        ///
        /// MF_OVERWRITENEW	= (1L<<25)	selector will verify file is not open if overwriting existing file
        ///
        /// (MF_WRITEFILE is implied if this is used.)
        ///
        /// MF_ROMOPEN	= (1L<<26)	(currently ignored) allow selection of partition read only reopen
        ///
        /// MF_DIRHASFILTER	= (1L<<27)	Init the panel so the directory contains the match word rather than having a list of explicitly selectable items
        ///
        /// $MF_INTERNALFLAG	= (1L<<28)	An internal flag used by the dialog box functions
        ///
        /// MF_SHADOWNETWORK= (1L<<29)	A shadow auto-connect path is used to hold the spec of the real remote resource, when automounting
        ///
        /// $MF_RESERVED	= (1L<<30)	Reserved for future extensions
        ///
        /// $MF_NEWIMPL     = (1<<31)    If set, the new "C#" dialog boxes should be used.
        ///
        /// MF_TREAT_LLBS_AS_FOLDERS = (1L<<26)        On Mac Aliases to lvlibs will not be followed and will be treated as plain files. On windows lvlib files will behave as normal.
        /// </value>
        [HeapTagName(HeapTagName.ActiveMarker)]
        [TagDataType(TagDataType.Int32)]
        [Obsolete("You should use the Flags property instead of Mode.  See also PathBrowserOptions.ConvertModeToFlags")]
        [ExcludeFromCodeCoverage]
        public int Mode
        {
            // Mode is a plain int view of Flags; the two stay in sync because both read and write
            // the same storage.
            get
            {
                return ConvertFlagsToMode(Flags);
            }
            set
            {
                Flags = ConvertModeToFlags(value);
            }
        }

        /// <summary>
        /// Gets or sets the flags (the selection flags) for the PathBrowser.
        /// </summary>
        /// <remarks>
        /// \internal  This is misnamed but kept to avoid changing the C++.  It actually is the selection flags.  The internal 
        /// representation of the old Mode is maintained by ConvertFlagsToMode/ConvertModeToFlags
        /// </remarks>
        public FileSelectionFlags Flags { get; set; }

        /// <summary>
        /// This is not a path, it is a special "heap" type which is what the heap says it is.
        /// Note that the type in the heap is ObjLink but LogosTag type check stuff is not expecting an ObjLink
        /// in the heap and complains.  I figured since we are passing it along in a path we should not "count" it
        /// as a linked object and just put it's type as ptr.
        /// It may be that the ObjLink is unnecessary and I could just pass it along without it.  
        /// </summary>
        [HeapTagName(HeapTagName.ActivePlot)]
        [TagDataType(TagDataType.Path)]
        public LVPath StartPath { get; set; }

        /// <summary>
        /// The pattern defined by the MatchPattern.  On transform the "All files" part is
        /// taken from SatisfyWildcard property.
        /// </summary>
        [HeapTagName(HeapTagName.ActiveThumb)]
        [TagDataType(TagDataType.String)]
        public string PatternLabel { get; set; }

        /// <summary>
        /// The custom label for the OK button in the file browse dialog.
        /// </summary>
        [HeapTagName(HeapTagName.ActiveXScale)]
        [TagDataType(TagDataType.String)]
        public string ButtonLabel { get; set; }

        /// <summary>
        /// Converts the mode to file selection flags.
        /// </summary>
        /// <param name="mode">
        /// The mode (as found in the path browser class in classics).
        /// </param>
        /// <returns>
        /// The FileSelectionFlags for the Path browser.
        /// </returns>
        public static FileSelectionFlags ConvertModeToFlags(int mode)
        {
            // A direct cast: bits outside the named enum members are kept, not dropped.
            return (FileSelectionFlags)mode;
        }

        /// <summary>
        /// Converts the file selection flags to a mode.
        /// </summary>
        /// <param name="flags">
        /// The flags to convert
        /// </param>
        /// <returns>
        /// An int representing the flags.
        /// </returns>
        public static int ConvertFlagsToMode(FileSelectionFlags flags)
        {
            // Inverse of ConvertModeToFlags; a round trip returns the same int.
            return (int)flags;
        }

        /// <summary>
        /// Defines what the file selection class can do with files in path browser.
        /// </summary>
        [Flags]
        [ClassicSource("//labview/branches/Orion/dev/source/include/LabVIEW/ObjectFlags.h#33", Note = "grep for primFDSM")]
        public enum FileSelectionFlags
        {
            /// <summary>Allows selecting multiple files.</summary>
            AllowMultipleSelection = (1 << 16),

            /// <summary>Allow selecting a file (either existing or a new file).</summary>
            AllowFileSelection = (1 << 17),

            /// <summary>Allows selecting folders.</summary>
            AllowFolderSelection = (1 << 18),

            /// <summary>Allows selecting an existing file (assuming AllowFileSelection is set too).</summary>
            AllowExistingFiles = (1 << 24),

            /// <summary>Allows selecting a new file (assuming AllowFileSelection is set too).</summary>
            /// <remarks>
            /// If this is not set, user will be warned if they attempt to select a file that does not already exist.
            /// </remarks>
            AllowNewFiles = (1 << 25),

            /// <summary>Newer LV defaults to treating LLBs as actual files instead of folders.
            /// This flag will override that behavior</summary>
            TreatLLBsAsFolders = (1 << 26),
        }
    }

    /// <summary>
    /// Converts the classic "StdPath" values into an equivalent "PathSelectorModel".
    /// </summary>
    [ClassID(ClassID.StdPath)]
    public class StdPath : DataDisplay
    {
        /// <summary>
        /// Every converted path selector gets this height regardless of its classic height.
        /// </summary>
        private const float _defaultHeight = 24;

        /// <inheritdoc/>
        protected override Task<ControlCreationResult> CreateControlAsync(
            BasicObjectConversionContext context,
            IControlContext controlContext)
        {
            // Only path-typed controls become path selectors; other types go to the base
            // conversion.
            if (controlContext.ControlDataType.IsPath())
            {
                return Task.FromResult(new ControlCreationResult(PathSelectorModel.Create(ElementCreateInfo.ForNew)));
            }
            return base.CreateControlAsync(context, controlContext);
        }

        /// <inheritdoc/>
        protected override async Task ConfigureControlAsync(
            BasicObjectConversionContext context,
            VisualModel visualModel,
            IControlContext controlContext)
        {
            // The base configuration runs before the path-specific settings so they are applied
            // last.
            await base.ConfigureControlAsync(context, visualModel, controlContext);

            var pathSelectorModel = visualModel as PathSelectorModel;
            if (pathSelectorModel != null)
            {
                // The label of the Heap object is the only name for the path control.
                string browserName = Label.Text.Value;

                // Null browse options are skipped, leaving the model's own defaults in place.
                if (PathBrowseOptions.PatternLabel != null)
                {
                    pathSelectorModel.FilterLabel = PathBrowseOptions.PatternLabel;
                }
                if (PathBrowseOptions.MatchPattern != null)
                {
                    pathSelectorModel.Filter = PathBrowseOptions.MatchPattern;
                }
                // With the feature toggle on, the prompt and start path are carried over; with it
                // off, they are only reported as unsupported.
                if (ConversionFeatureToggles.IsPathControlBrowseOptionsConversionEnabled)
                {
                    if (PathBrowseOptions.Prompt!= null)
                    {
                        pathSelectorModel.BrowseDialogTitle = PathBrowseOptions.Prompt;
                    }
                    else
                    {
                        // Without a prompt, the dialog title falls back to the localized resource
                        // string.
                        pathSelectorModel.BrowseDialogTitle = String.Format(CultureInfo.CurrentCulture,
                            NationalInstruments.Restricted.Conversion.Classic.Resources.ClassicResources.OpenFileStringName);
                    }
                    if (PathBrowseOptions.StartPath != null)
                    {
                        pathSelectorModel.InitialDirectory = PathBrowseOptions.StartPath.ToString();
                    }
                }
                else
                {
                    if (PathBrowseOptions.Prompt != null)
                    {
                        context.ErrorLog.LogMessage(ConversionMessageFactory.ControlPropertyNotSupported(browserName, ClassicNodeResources.Prompt));
                    }
                    // When the toggle is off, a null or empty start path is not reported; only a
                    // real start path raises the warning.
                    if (!LVPathHelper.IsNullOrEmpty(PathBrowseOptions.StartPath))
                    {
                        context.ErrorLog.LogMessage(ConversionMessageFactory.ControlPropertyNotSupported(browserName, ClassicNodeResources.StartPath));
                    }
                }
                // does the heap item have visible scroll bars ... yep
                // time to log a warning message, display it and then drop on the floor
                var heapStrText = FindPart(PartID.StrText) as Label;
                // A vertical scroll bar on the text part is reported but not converted.
                if (heapStrText != null && (heapStrText.Text.Mode & TextModes.VerticalScrollBar) != 0)
                {
                    context.ErrorLog.LogMessage(ConversionMessageFactory.ControlPropertyNotSupported(browserName, ClassicNodeResources.ShowVerticalScrollBar));
                }

                // is the browse button of the heap item hidden ... yep
                // time to log a warning message, display it and then drop on the floor
                var browseButton = FindPart(PartID.BrowseButton) as StandardBoolean;
                // A hidden browse button is reported and not converted; the selector still shows
                // its button.
                if (browseButton != null && browseButton.Hidden)
                {
                    context.ErrorLog.LogMessage(ConversionMessageFactory.ControlPropertyNotSupported(browserName, ClassicNodeResources.ShowBrowseButton));
                }

                // A custom OK button label is reported and not converted.
                if (PathBrowseOptions.ButtonLabel != null)
                {
                    context.ErrorLog.LogMessage(ConversionMessageFactory.ControlPropertyNotSupported(browserName, ClassicNodeResources.ButtonText));
                }

                // CAR 160604 - "select LLB in browse dialog"feature only works for Mac users in LabVIEW. This is not supported in Next Gen.
                if ((PathBrowseOptions.Flags & PathBrowseOptions.FileSelectionFlags.TreatLLBsAsFolders)
                  != 0)
                {
                    context.ErrorLog.LogMessage(ConversionMessageFactory.ControlPropertyNotSupported(
                         browserName, ClassicNodeResources.SelectLLBFiles));
                }

                // File-and-folder selection has no equivalent, so it falls back to existing files
                // only and logs which mode was lost.
                if ((PathBrowseOptions.Flags & PathBrowseOptions.FileSelectionFlags.AllowFileSelection)
                  != 0
                    &&  (PathBrowseOptions.Flags & PathBrowseOptions.FileSelectionFlags.AllowFolderSelection)
                  != 0)
                {
                    pathSelectorModel.BrowseOptions = NationalInstruments.Controls.BrowseOption.ExistingFiles;
                    // The warning names the original mode precisely: whether new files were also
                    // allowed.
                    string optionString = ((PathBrowseOptions.Flags & PathBrowseOptions.FileSelectionFlags.AllowNewFiles)
                        != 0)
                        ? ClassicNodeResources.NewOrExistingFilesOrFolders
                        : ClassicNodeResources.ExistingFilesOrFolders;
                    context.ErrorLog.LogMessage(ConversionMessageFactory.PathSelectionModeNotSupported(browserName, optionString,
                       ClassicNodeResources.ExistingFiles));    
                }
                else if ((PathBrowseOptions.Flags & PathBrowseOptions.FileSelectionFlags.AllowFolderSelection)
                  != 0)
                {
                    // Folder-only selection maps directly with no warning.
                    pathSelectorModel.BrowseOptions = NationalInstruments.Controls.BrowseOption.ExistingFolders;
                }
                else if ((PathBrowseOptions.Flags & PathBrowseOptions.FileSelectionFlags.AllowFileSelection)
                  != 0)
                {
                    // Within file selection, order matters: both new and existing is tested before
                    // each alone, so the combined case is not taken as existing-only.
                    if ((PathBrowseOptions.Flags & PathBrowseOptions.FileSelectionFlags.AllowNewFiles)
                      != 0
                        && (PathBrowseOptions.Flags & PathBrowseOptions.FileSelectionFlags.AllowExistingFiles) != 0)
                    {
                        // New-or-existing files narrow to existing files, with a warning.
                        pathSelectorModel.BrowseOptions = NationalInstruments.Controls.BrowseOption.ExistingFiles;
                        context.ErrorLog.LogMessage(ConversionMessageFactory.PathSelectionModeNotSupported(browserName, ClassicNodeResources.NewOrExistingFiles,
                             ClassicNodeResources.ExistingFiles));  
                    }
                    else if ((PathBrowseOptions.Flags & PathBrowseOptions.FileSelectionFlags.AllowExistingFiles) 
                        != 0)
                    {
                        pathSelectorModel.BrowseOptions = NationalInstruments.Controls.BrowseOption.ExistingFiles;
                    }
                    else if ((PathBrowseOptions.Flags & PathBrowseOptions.FileSelectionFlags.AllowNewFiles)
                      != 0)
                    {
                        // New-file-only maps to a new-file browse, and the warning reports that
                        // the behavior becomes save-as.
                        pathSelectorModel.BrowseOptions = NationalInstruments.Controls.BrowseOption.NewFiles;
                        context.ErrorLog.LogMessage(ConversionMessageFactory.PathSelectionModeNotSupported(browserName, ClassicNodeResources.NewFiles, ClassicNodeResources.SaveAs));  
                    }
                }
            }
        }

        /// <inheritdoc />
        protected override SMRect CoerceBoundsToControlSizeLimits(SMRect currentGenBounds, VisualModel nextGenNode)
        {
            // path controls have a minimum height and a min width mirrored with numerics
            var width = Math.Max(currentGenBounds.Width, nextGenNode.MinWidth);
            // Example: a 30 x 40 path control with MinWidth 60 becomes 60 x 24; as with numerics,
            // width only grows and height is fixed.
            var height = _defaultHeight;

            return new SMRect(currentGenBounds.X, currentGenBounds.Y, width, height);
        }

        /// <summary>
        /// Describes the way to find the heap class that holds the corresponding property context.
        /// </summary>
        private const int PathBrowseOptionsHeapClass = 906;

        /// <summary>
        /// Gets/sets the value of the DataspaceOffset heap tag.
        /// </summary>
        [HeapTagName(HeapTagName.DataspaceOffset)]
        [TagDataType(TagDataType.IgnoredInt32)]
        public int DataspaceOffset { get; set; }

        /// <summary>
        /// Gets/sets the value of the DataspaceTypeIndex heap tag.
        /// </summary>
        [HeapTagName(HeapTagName.DataspaceTypeIndex)]
        [TagDataType(TagDataType.Int32)]
        public int DataspaceTypeIndex { get; set; }

        /// <summary>
        /// Gets/sets the value of the PathBrowseOptions heap tag.
        /// </summary>
        [HeapTagName(HeapTagName.PathBrowseOptions)]
        [TagDataType(TagDataType.ScopedObjectNoOwner)]
        [PropertyContextHeapClass(PathBrowseOptionsHeapClass, typeof(PathBrowseOptions))]
        public PathBrowseOptions PathBrowseOptions { get; set; }
        }
}
