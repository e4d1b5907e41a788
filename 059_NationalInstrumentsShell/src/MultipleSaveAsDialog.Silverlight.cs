using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.Platform;
using NationalInstruments.Restricted;
using NationalInstruments.Shell.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Common;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.SourceModel.SilverlightSupport;
using NationalInstruments.SourceModel.Storage;

namespace NationalInstruments.Shell
{
	/// <summary>
	/// Provides an interface to Save As/Save As New
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
    public partial class MultipleSaveAsDialog : BaseWindow, INotifyPropertyChanged
    {
        private Project _project;
        private IStorageManager _tempStorageManager;
        private bool _hasInvalidName;
        private bool _hasTooLongName;
        private bool _hasDuplicateName;
        private bool _invalidSaveLocation;
        private bool _saveInProgress;

        private List<Lazy<IStorageType, IStorageTypeInfo>> _filteredStorageTypes;

		/// <summary>
		/// Gets or sets the CompositionHost
		/// </summary>
		[Import]
        public ICompositionHost Host { get; set; }

		/// <summary>
		/// Null when no feature set is exported. Every storage type and both formats are then
		/// allowed.
		/// </summary>
		[Import(AllowDefault = true)]
        public IApplicationFeatureSet AppPersonality { get; set; }

        [ImportMany]
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        public IEnumerable<Lazy<IStorageType, IStorageTypeInfo>> StorageTypes { get; set; }

        private DocumentManager DocumentManager
        {
            // Resolved from Host on every access. The cast requires the exported IDocumentManager
            // to be a DocumentManager.
            get { return (DocumentManager)Host.GetExportedValue<IDocumentManager>(); }
        }

		/// <summary>
		/// Default constructor for dialog
		/// </summary>
        public MultipleSaveAsDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The document text boxes exist only after the ItemsControl has generated its containers
        /// during layout. Validation and initial focus wait for the first layout pass that yields
        /// them. The handler stays attached and reruns on every layout update until at least one
        /// text box is found.
        /// </summary>
        private void HandleLayoutUpdated(object sender, EventArgs e)
        {
            InitializeUnsavedItemsTextBoxes();
            var textBoxes = UnsavedItemsTextBoxes;
            if (textBoxes != null)
            {
                ValidateNames();
                
                // When the project is named, the project name box is disabled, so focus goes to
                // the first document name instead. For an unnamed project, Initialize has already
                // focused the project name box.
                if (IsProjectNamed)
                {
                    textBoxes.First().Focus();
                    textBoxes.First().SelectAll();
                }

                LayoutUpdated -= HandleLayoutUpdated;
            }
        }

        /// <summary>
        /// Enter runs the same path as the Save button, including validation, CanSubmit and the
        /// overwrite prompt.
        /// </summary>
        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            if(e.Key == Key.Enter)
            {
                DoSave();
            }
        }

		/// <summary>
		/// Intialize the dialog
		/// </summary>
		/// <param name="project">the project</param>
		/// <param name="items">collection of items in the project</param>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
        public void Initialize(Project project, IEnumerable<IReferencedFileProjectItem> items)
        {
            _project = project;
            HasInvalidSaveLocation = false;

            // The filtered list is built only on the first call and reused afterwards. Without an
            // IApplicationFeatureSet, every imported storage type is allowed.
            if (FilteredStorageTypes == null)
            {
                FilteredStorageTypes = new List<Lazy<IStorageType, IStorageTypeInfo>>();
                bool allowStorageType = true;
                foreach (var storageType in StorageTypes)
                {
                    allowStorageType = true;
                    if (AppPersonality != null)
                    {
                        allowStorageType = AppPersonality.AllowStorageManager(storageType.Metadata);
                    }

                    if (allowStorageType)
                    {
                        FilteredStorageTypes.Add(storageType);
                    }
                }
            }

            //Make sure the storage locations are sorted by weight
            FilteredStorageTypes.Sort((x, y) => x.Metadata.Weight.CompareTo(y.Metadata.Weight));

            // Sorting happens on every call, so index 0 is always the lowest Weight. That entry
            // becomes the default location for an unnamed project.
            _projectStorageLocation.ItemsSource = FilteredStorageTypes;
            if(FilteredStorageTypes.Count > 0 && IsProjectUnNamed)
            {
                // Selecting an index raises OnProjectStorageLocationChanged, which creates the
                // dialog's own storage manager. A named project keeps the project's manager
                // instead.
                _projectStorageLocation.SelectedIndex = 0;
            }

            // Items that already have a path, used by the duplicate check. The query is lazy and
            // is re-evaluated on every enumeration.
            SavedProjectItems = _project.GetDescendantsDepthFirst(null).OfType<IReferencedFileProjectItem>().Where(item => !string.IsNullOrEmpty(item.StoragePath));
            // Assigned before the project name text is set, because changing that text raises
            // OnProjectNameChanged, which validates against UnsavedItems.
            UnsavedItems = SaveDocumentItem.InitializeItems(items, this.DocumentManager);
            _projectStorageName.Text = Project.UntitledProjectName;
            UpdateProjectStoragePathWithFileExtension();

            KeyboardNavigation.SetTabNavigation(this, KeyboardNavigationMode.Cycle);

            ((BindingHelper)this.FindResource("self")).Value = this;
            // Canceled stays true unless FinishOnSave completes without an exception, so closing
            // through Cancel reports a cancel.
            Canceled = true;
            // Clears the cached text boxes so they are collected again for the new item list on
            // the next layout pass.
            UnsavedItemsTextBoxes = null;

            foreach (SaveDocumentItem item in UnsavedItems)
            {
                UpdateStoragePathWithFileExtension(item);
                item.PropertyChanged += OnUnsavedItemPropertyChanged;
            }

            if (IsProjectUnNamed)
            {
                UpdateProjectStoragePathWithFileExtension();
                // The extension is appended when the user leaves a box, not on every keystroke, so
                // typing is not disturbed.
                _projectStorageName.GotFocus += OnTextBoxGotFocus;
                _projectStorageName.LostFocus += OnProjectStorageNameLostFocus;
                _projectStorageZipName.LostFocus += OnProjectStorageZipNameLostFocus;
            }

            if (IsProjectUnNamed)
            {
                _projectStorageName.Focus();
                _projectStorageName.SelectAll();
            }

            // With documents present, validation waits for layout to create their text boxes.
            // Otherwise the document section is hidden and validation runs now, so CanSubmit
            // reflects the project name alone.
            if (UnsavedItems != null && UnsavedItems.Count() > 0)
            {
                LayoutUpdated += HandleLayoutUpdated;
            }
            else
            {
                _documentsHeader.Visibility = Visibility.Collapsed;
                _documentsViewer.Visibility = Visibility.Collapsed;
                ValidateNames();
            }

            KeyDown += HandleKeyDown;
        }

        /// <summary>
        /// When focus is set on a text box in the documents list, select
        /// the text so that the user can start typing a new name immediately.
        /// </summary>
        private void OnTextBoxGotFocus(object sender, RoutedEventArgs e)
        {
            var textbox = e.OriginalSource as TextBox;
            if (textbox != null)
            {
                textbox.SelectAll();
            }
        }

        private string ProjectStorageDirectory
        {
            get
            {
                // Used as the browse start and for overwrite checks. For an unnamed project the
                // typed name stands in, because _project.StoragePath is set only during the save.
                // A path that fails validation is returned as is, possibly null.
                string path = null;
                if (IsProjectNamed)
                {
                    path = (_project.StoragePath);
                }
                else if (!string.IsNullOrEmpty(GetTextBoxText(_projectStorageName)))
                {
                    //_project.StoragePath is not set until the save succeeds
                    //So the path is not set when validating with the StorageLoc unnamed
                    path = GetTextBoxText(_projectStorageName);
                }

                if (StorageManager.ValidateStoragePath(path) == StoragePathValidationResult.NoError)
                {
                    path = StorageManager.GetDirectory(path);
                }

                return path;
            }
        }


        private Brush StandardTextboxBrush { get; set; }
        private Brush StandardErrorTextboxBrush { get; set; }
        private IEnumerable<TextBox> UnsavedItemsTextBoxes{ get; set; }
        private IEnumerable<IReferencedFileProjectItem> SavedProjectItems { get; set; }

        /// <summary>
        /// Collects the TextBox of each generated item container in item order. The cache is set
        /// only when at least one box is found, so callers retry until the containers exist.
        /// </summary>
        private void InitializeUnsavedItemsTextBoxes()
        {
            if (UnsavedItemsTextBoxes == null)
            {

                TextBox border = _listBox.ItemContainerGenerator.ContainerFromIndex(0).FindVisualChild<TextBox>();
                if(border == null)
                {
                    border = _projectStorageName;
                }
                // The first box's brush, or the project name box's when there is none, is kept as
                // the normal border so clearing an error restores the original look.
                StandardTextboxBrush = border.BorderBrush;
                StandardErrorTextboxBrush = new SolidColorBrush(Colors.Red);
                List<TextBox> items = new List<TextBox>(UnsavedItems.Count);
                for (int i = 0; i < UnsavedItems.Count; i++)
                {
                    TextBox box = _listBox.ItemContainerGenerator.ContainerFromIndex(i).FindVisualChild<TextBox>();
                    if (box != null)
                    {
                        items.Add(box);
                    }
                }

                if (items.Count > 0)
                {
                    UnsavedItemsTextBoxes = items;
                }
            }
        }

        /// <summary>
        /// Gets or sets the list of storage types
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
        public List<Lazy<IStorageType, IStorageTypeInfo>> FilteredStorageTypes
        {
            get
            {
                return _filteredStorageTypes;
            }

            set
            {
                _filteredStorageTypes = value;
            }
        }

        /// <summary>
        /// Gets the ProjectStoragePath property
        /// </summary>
        public string ProjectStoragePath
        {
            get { return _project.StoragePath; }
        }

        /// <summary>
        /// Gets or Sets the storage manager being used. Can be called only when the project is still unnamed and changes all the 
        /// un named document items too
        /// </summary>
        public IStorageManager StorageManager
        {
            // While the project is unnamed, the dialog holds its own manager, chosen through the
            // location and format boxes. Once a path is set, the project's manager takes
            // precedence.
            get
            {
                if (!string.IsNullOrEmpty(_project.StoragePath))
                {
                    return _project.StorageManager;
                }

                return _tempStorageManager;

            }

            set
            {
                // DoSave sets the project path before storage initialization. From then until a
                // failure clears it, the boxes cannot replace the manager.
                if (string.IsNullOrEmpty(_project.StoragePath))
                {
                    _tempStorageManager = value;
                }
                else
                {
                    throw new InvalidOperationException(NationalInstruments.Shell.Resources.MultipleSaveAsDialog.Error_CannotChangeStorageTypes);
                }
            }
        }

        /// <summary>
        /// Gets the project storage location name.
        /// </summary>
        public string ProjectStorageLocationName
        {
            get
            {
                string storageLocationName = string.Empty;

                IStorageType storageType = StorageManager.StorageType;
                // A zip manager wraps another manager, so the location shown is that of the
                // backing manager's storage type.
                if (StorageManager is ZipStorageManager)
                {
                    storageType = (StorageManager as ZipStorageManager).BackingStorageManager.StorageType;
                }

                // Matches by reference on Lazy.Value, which creates the storage type if it has not
                // been created yet. The result is empty when nothing matches.
                var storageTypeInfo = StorageTypes.Where(pair => pair.Value == storageType).FirstOrDefault();

                if (storageTypeInfo != null)
                {
                    storageLocationName = storageTypeInfo.Metadata.Name;
                }

                return storageLocationName;
            }
        }

        /// <summary>
        /// Gets the project save format name.
        /// </summary>
        public string ProjectSaveFormatName
        {
            get
            {
                string saveFormatName = string.Empty;
                ProjectSaveFormatOption saveFormat = null;
                if (StorageManager is ZipStorageManager)
                {
                    saveFormat = (from o in ProjectSaveFormatOption.SaveFormats
                                  where o.SaveFormat == ProjectSaveFormat.Zip
                                  select o).FirstOrDefault();
                }
                else
                {
                    saveFormat = (from o in ProjectSaveFormatOption.SaveFormats
                                  where o.SaveFormat == ProjectSaveFormat.IndividualFiles
                                  select o).FirstOrDefault();
                }

                if (saveFormat != null)
                {
                    saveFormatName = saveFormat.Description;
                }

                return saveFormatName;
            }
        }

        /// <summary>
        /// Gets if the zip backing storage support file browsing
        /// </summary>
        public bool ZipBackingStorageSupportsFileBrowsing
        {
            get
            {
                ZipStorageManager sm = StorageManager as ZipStorageManager;
                return (sm != null && sm.BackingStorageManager != null && sm.BackingStorageManager.SupportsFileBrowsing);
            }
        }

        /// <summary>
        /// Gets the zip backing storage filename
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Filename", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Filename", Justification = "TODO")]
        public string ZipBackingStorageFilename
        {
            get
            {
                ZipStorageManager sm = StorageManager as ZipStorageManager;
                if (sm != null)
                {
                    return sm.BackingStorageFilename;
                }

                return string.Empty;
            }
        }
        /// <summary>
        /// Gets if the current storage manager is a Single file zip
        /// </summary>
        public bool SingleFileZip
        {
            get
            {
                return StorageManager is ZipStorageManager;
            }
        }

        /// <summary>
        /// Gets if the current storage manager should be a non forced single file zip
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Filename", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Filename", Justification = "TODO")]
        public bool SingleFileZipNonForcedFilename
        {
            get
            {
                ZipStorageManager sm = StorageManager as ZipStorageManager;
                // True when the backing manager does not dictate a zip name, so the user may type
                // one. InitZipStorageManager locks the zip box when it does dictate one.
                return (sm != null && (sm.BackingStorageManager == null || string.IsNullOrEmpty(sm.BackingStorageManager.SingleFileZipFilename)));
            }
        }

        /// <summary>
        /// Gets if the current storage manager is a single zip and has 'save format' options 
        /// </summary>
        public bool SingleFileZipWithOptions
        {
            get
            {
                return SingleFileZip && _projectStorageType != null && _projectStorageType.Items.Count > 1;
            }
        }

        /// <summary>
        /// Gets if the current storage manager has 'save format' options 
        /// </summary>
        public bool HasSaveOptions
        {
            get
            {
                // The format box is enabled only when there is more than one format to choose
                // from.
                return _projectStorageType != null && _projectStorageType.Items.Count > 1;
            }
        }

        /// <summary>
        /// Gets if the current storage manager does not support file browsing
        /// </summary>
        public bool SupportsFileBrowsing
        {
            get
            {
                if (StorageManager == null)
                {
                    return false;
                }
                else
                {
                    return StorageManager.SupportsFileBrowsing;
                }
            }
        }

        /// <summary>
        /// Gets if the project is named
        /// </summary>
        public bool IsProjectNamed
        {
            get { return !String.IsNullOrEmpty(_project.StoragePath); }
        }

        /// <summary>
        /// Gets if the project name is empty
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "UnNamed", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "UnNamed", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Un", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Un", Justification = "TODO")]
        public bool IsProjectUnNamed
        { 
            get { return String.IsNullOrEmpty(_project.StoragePath); } 
        }

        /// <summary>
        /// Gets if the project should be visible
        /// </summary>
        public bool ShowNamedProjectPanel
        {
            get { return DocumentManager.EnableProjectSupport && this.IsProjectNamed; }
        }

        /// <summary>
        /// Gets if the project should be visible
        /// </summary>
        public bool ShowUnnamedProjectPanel
        {
            get { return DocumentManager.EnableProjectSupport && this.IsProjectUnNamed; }
        }

        /// <summary>
        /// Gets the error string
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                // Only one message is shown. Precedence is location, then too long, then invalid,
                // then duplicate.
                if (this.HasInvalidSaveLocation)
                {
                    return NationalInstruments.Shell.Resources.MultipleSaveAsDialog.Error_MustSaveInMyDocuments;
                }
                else if (this.HasTooLongName)
                {
                    return NationalInstruments.Shell.Resources.MultipleSaveAsDialog.Error_NameTooLong;
                }
                else if (this.HasInvalidName)
                {
                    return NationalInstruments.Shell.Resources.MultipleSaveAsDialog.Error_InvalidName;
                }
                else if (this.HasDuplicateName)
                {
                    return NationalInstruments.Shell.Resources.MultipleSaveAsDialog.Error_DuplicateName;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets if the 'save' operation is in progress
        /// </summary>
        public bool SaveInProgress
        {
            get { return _saveInProgress; }
            private set 
            { 
                // CanSubmit depends on this value, so it is notified alongside it.
                _saveInProgress = value;
                NotifyPropertyChanged("SaveInProgress");
                NotifyPropertyChanged("CanSubmit");
            }
        }

        /// <summary>
        /// Gets if the save option should be enabled
        /// </summary>
        public bool CanSubmit 
        {
            get
            {
                // SaveInProgress always blocks a second save until FinishOnSave runs. Validation
                // errors block only when project support is enabled.
                return (!HasError || !DocumentManager.EnableProjectSupport) && !SaveInProgress;
            }
        }

        /// <summary>
        /// Gets if there is an error in the dialog
        /// </summary>
        public bool HasError 
        { 
            get 
            { 
                return this.HasDuplicateName || this.HasInvalidName || this.HasTooLongName || this.HasInvalidSaveLocation; 
            } 
        }

        /// <summary>
        /// Gets or sets the HasInvalidName property
        /// </summary>
        public bool HasInvalidName
        {
            get
            {
                return _hasInvalidName;
            }

            set
            {
                // HasError, CanSubmit and ErrorMessage are computed from the flags and have no
                // setters, so each flag setter raises their notifications as well.
                _hasInvalidName = value;
                NotifyPropertyChanged("HasInvalidName");
                NotifyPropertyChanged("HasError");
                NotifyPropertyChanged("CanSubmit");
                NotifyPropertyChanged("ErrorMessage");
            }
        }
        /// <summary>
        /// Gets or sets the HasTooLongName property
        /// </summary>
        public bool HasTooLongName
        {
            get
            {
                return _hasTooLongName;
            }

            set
            {
                _hasTooLongName = value;
                NotifyPropertyChanged("HasTooLongName");
                NotifyPropertyChanged("HasError");
                NotifyPropertyChanged("CanSubmit");
                NotifyPropertyChanged("ErrorMessage");
            }
        }
        
        /// <summary>
        /// Gets or sets the HasDuplicateName property
        /// </summary>
        public bool HasDuplicateName
        {
            get
            {
                return _hasDuplicateName;
            }

            set
            {
                _hasDuplicateName = value;
                NotifyPropertyChanged("HasDuplicateName");
                NotifyPropertyChanged("HasError");
                NotifyPropertyChanged("CanSubmit");
                NotifyPropertyChanged("ErrorMessage");
            }
        }
        
        /// <summary>
        /// Gets or sets the HasInvalidSaveLocation
        /// </summary>
        public bool HasInvalidSaveLocation
        {
            get
            {
                return _invalidSaveLocation;
            }

            set
            {
                _invalidSaveLocation = value;
                NotifyPropertyChanged("HasInvalidSaveLocation");
                NotifyPropertyChanged("HasError");
                NotifyPropertyChanged("CanSubmit");
                NotifyPropertyChanged("ErrorMessage");
            }
        }

        /// <summary>
        /// Called when the project filename text box loses focus
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The RoutedEventArgs associated with the KeyDown event.</param>
        private void OnProjectStorageNameLostFocus(object sender, RoutedEventArgs e)
        {
            UpdateProjectStoragePathWithFileExtension();
        }

        /// <summary>
        /// Called when the zip filename text box loses focus
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The RoutedEventArgs associated with the KeyDown event.</param>
        private void OnProjectStorageZipNameLostFocus(object sender, RoutedEventArgs e)
        {
            UpdateProjectStorageZipPathWithFileExtension();
        }

        /// <summary>
        /// Validate if any of the names entered in the dialog is a problem
        /// </summary>
        private void ValidateNames()
        {
            // All four flags are cleared first and the checks below can only set them. The flags
            // therefore describe every box in the dialog, not just the one that was edited.
            HasInvalidName = false;
            HasTooLongName = false;
            HasDuplicateName = false;
            HasInvalidSaveLocation = false;
            // Without project support nothing is checked and the borders keep their previous
            // colors. CanSubmit also ignores errors in that mode.
            if(!DocumentManager.EnableProjectSupport)
            {
                return;
            }
            InitializeUnsavedItemsTextBoxes();
            
            string filename;
            if (IsProjectUnNamed)
            {
                // The zip file lives in the backing manager, so its name is validated there. The
                // project name inside it is validated against the zip manager.
                if (SingleFileZip)
                {
                    // The extension is added before validation, so a name typed without one is
                    // judged exactly as it will be saved.
                    filename = GetTextBoxText(_projectStorageZipName).AddPathExtensionIfNeeded(Project.GetSingleFileZipFileNamePattern(Host));
                    ValidateTextBoxPath((StorageManager as ZipStorageManager).BackingStorageManager, _projectStorageZipName, filename);
                }

                filename = GetTextBoxText(_projectStorageName).AddPathExtensionIfNeeded(Project.GetFileNamePattern(Host));
                ValidateTextBoxPath(StorageManager, _projectStorageName, filename);
            }

            if (UnsavedItemsTextBoxes != null)
            {
                foreach (var box in UnsavedItemsTextBoxes)
                {
                    var item = box.DataContext as SaveDocumentItem;
                    filename = GetTextBoxText(box).AddPathExtensionIfNeeded(item.FileFilter);
                    ValidateTextBoxPath(StorageManager, box, filename);
                }
            }

            //If the validation above hasn't turned on an error flag, check the dupes
            if (!HasError && UnsavedItemsTextBoxes != null)
            {
                // HasDuplicateName is set only in this pass, which runs only when no other error
                // was found. It therefore stays false while any other error is present.
                bool duplicateError = false;
                List<string> filenames = new List<string>(UnsavedItems.Count);
                foreach (var box in UnsavedItemsTextBoxes)
                {
                    var item = box.DataContext as SaveDocumentItem;
                    filename = GetTextBoxText(box).AddPathExtensionIfNeeded(item.FileFilter);
                    // Only the file name is compared, with directories ignored and
                    // case-insensitive. For example, "Docs\A.x" and "Other\a.x" count as
                    // duplicates.
                    filename = StorageManager.GetFileName(filename);
                    // The first occurrence of a name is not flagged, only its later repeats. With
                    // boxes "a", "b", "a", only the third is marked unless "a" also matches an
                    // already saved item.
                    bool hasError = filenames.Contains(filename, StringComparer.OrdinalIgnoreCase);
                    filenames.Add(filename);

                    //If we don't have a dupe among the unsaved items, check the saved items
                    if (!hasError)
                    {
                        foreach (var projItem in SavedProjectItems)
                        {
                            string existingName = StorageManager.GetFileName(projItem.StoragePath);
                            if (String.Compare(existingName, filename, StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                hasError = true;
                                break;
                            }
                        }
                    }

                    // This overwrites the border set by ValidateTextBoxPath, which is consistent
                    // because this pass only runs when every box was otherwise valid.
                    SetClearTextBoxErrorBorder(box, hasError);
                    duplicateError |= hasError;
                }

                HasDuplicateName = duplicateError;
            }
        }

        private void SetClearTextBoxErrorBorder(TextBox textBox, bool hasError)
        {
            Brush brush = hasError ? StandardErrorTextboxBrush : StandardTextboxBrush;
            if(textBox.BorderBrush != brush)
            {
                textBox.BorderBrush = brush;
            }
        }

        /// <summary>
        /// Safe means for getting a text box's text
        /// </summary>
        /// <param name="textBox">the textbox to get text from</param>
        /// <returns>the textbox's text</returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private string GetTextBoxText(TextBox textBox)
        {
            // Null is treated as empty and surrounding whitespace is trimmed. " a " and "a"
            // therefore validate alike, and DoSave stores the trimmed text.
            string text = textBox.Text;
            if (text == null)
            {
                text = string.Empty;
            }

            return text.Trim();
        }

        /// <summary>
        /// Validates a path based on the storage managers knowledge of what
        /// path is valid.
        /// </summary>
        /// <param name="storageManager">The storage manager to use for 
        /// validation.</param>
        /// <param name="box">The box containing the name/path.</param>
        /// <param name="path">The path to validate.</param>
        private void ValidateTextBoxPath(IStorageManager storageManager, 
            TextBox box, string path)
        {
            // A Valid result leaves the flags untouched, since another box in the same pass may
            // already have set one. Any result not listed sets no flag but still marks the box
            // red.
            var validationResult = storageManager.ValidateStoragePath(path);

            switch (validationResult)
            {
            case StoragePathValidationResult.InvalidLocation:
                //Detect change in value
                if (HasInvalidSaveLocation!= true)
                {
                    HasInvalidSaveLocation= true;
                }
                else
                {
                    HasInvalidSaveLocation = true;
                }
                break;
            case StoragePathValidationResult.InvalidPath:
                //Detect change in value
                if (HasInvalidName != true)
                {
                    HasInvalidName = true;
                }
                else
                {
                    HasInvalidName = true;
                }
                break;
            case StoragePathValidationResult.PathTooLong:
                if (HasTooLongName != true)
                {
                    HasTooLongName = true;
                }
                else
                {
                    HasTooLongName = true;
                }
                break;
            case StoragePathValidationResult.NoError:
                break;//Leave the HasXXXName values alone
            }

            // The border reflects this box's path only, while the flags are shared by the whole
            // dialog.
            SetClearTextBoxErrorBorder(box, validationResult != StoragePathValidationResult.NoError);
        }

        /// <summary>
        /// Update the dialog with the name of the current zip file
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The TextChangedEventArgs associated with the TextChanged event.</param>
        private void OnProjectZipNameChanged(object sender, TextChangedEventArgs e)
        {
            ValidateNames();
        }

        /// <summary>
        /// Update the dialog towards the name of the project being saved
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The TextChangedEventArgs associated with the TextChanged event.</param>
        private void OnProjectNameChanged(object sender, TextChangedEventArgs e)
        {
            ValidateNames();
        }

        /// <summary>
        /// Update the dialog towards the names of the unsaved documents/items
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The TextChangedEventArgs associated with the TextChanged event.</param>
        private void OnUnnamedItemsNameChanged(object sender, TextChangedEventArgs e)
        {
            ValidateNames();
        }

        /// <summary>
        /// Update the ui based on the project storage type change
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The SelectionChangedEventArgs associated with the SelectionChanged event.</param>
        private void OnProjectStorageTypeChanged(object sender, SelectionChangedEventArgs e)
        {
            _projectStorageName.Focus();
            ProjectSaveFormatOption selectedSaveFormat = _projectStorageType.SelectedItem as ProjectSaveFormatOption;
            if (selectedSaveFormat != null)
            {
                // Choosing individual files unwraps a zip manager back to its backing manager.
                // Choosing zip wraps the current manager. Choosing individual files for a manager
                // that is not a zip keeps it unchanged.
                if (selectedSaveFormat.SaveFormat == ProjectSaveFormat.IndividualFiles &&
                        StorageManager is ZipStorageManager)
                {
                    StorageManager = (StorageManager as ZipStorageManager).BackingStorageManager;
                }
                else if (selectedSaveFormat.SaveFormat == ProjectSaveFormat.Zip)
                {
                    StorageManager = InitZipStorageManager(StorageManager);
                }
            }

            // These properties are computed from StorageManager, which raises no change
            // notification, so the bindings are refreshed here.
            NotifyPropertyChanged("SupportsFileBrowsing");
            NotifyPropertyChanged("SingleFileZip");
            NotifyPropertyChanged("SingleFileZipNonForcedFilename");
            NotifyPropertyChanged("SingleFileZipWithOptions");
            NotifyPropertyChanged("ZipBackingStorageSupportsFileBrowsing");
        }

        private ZipStorageManager InitZipStorageManager(IStorageManager backingStorageManager)
        {
            // When the backing manager dictates a zip file name, that name is used and the box is
            // locked. Otherwise the box stays editable.
            var sm = Host.CreateInstance<ZipStorageManager>();
            if (backingStorageManager != null)
            {
                sm.BackingStorageManager = backingStorageManager;

                if (!String.IsNullOrEmpty(sm.BackingStorageManager.SingleFileZipFilename))
                {
                    _projectStorageZipName.Text = sm.BackingStorageManager.SingleFileZipFilename;
                    _projectStorageZipName.IsEnabled = false; //Don't show the specified name.
                    return sm;
                }
            }

            // A zip name typed earlier is kept when switching back to zip. Only an empty box gets
            // the untitled default.
            if (String.IsNullOrEmpty(_projectStorageZipName.Text))
            {
                _projectStorageZipName.Text = Project.UntitledProjectName;
                UpdateProjectStorageZipPathWithFileExtension();
            }

            _projectStorageZipName.IsEnabled = true;
            return sm;
        }

        /// <summary>
        /// Update the list of valid ProjectSaveFormatOption objects based on the storage type selected
        /// </summary>
        /// <param name="storageManager">The storage manager of the storage type selected in the previous combobox.</param>
        private void UpdateValidStorageTypes(IStorageManager storageManager)
        {
            //Save selected item so we can restore it after refreshing the items source
            var currentSelectedItem = _projectStorageType.SelectedItem as ProjectSaveFormatOption;
            // Both formats are offered when there is no feature set or the storage type is not
            // found.
            ProjectSaveFormat formats = ProjectSaveFormat.IndividualFiles | ProjectSaveFormat.Zip;

            var storageType = StorageTypes.Where(pair => pair.Value == storageManager.StorageType).FirstOrDefault();
            if(storageType != null)
            {
                if (AppPersonality != null)
                {
                    formats = AppPersonality.GetProjectSaveFormats(storageType.Metadata);
                }
            }

            // An option is kept only if all of its bits are in formats. For example, formats equal
            // to IndividualFiles leaves just that option.
            var options = from option in ProjectSaveFormatOption.SaveFormats
                          where ((formats & option.SaveFormat) == option.SaveFormat)
                          select option;

            // Replacing ItemsSource drops the selection, which is why it was saved above.
            _projectStorageType.ItemsSource = options;

            NotifyPropertyChanged("HasSaveOptions");
            NotifyPropertyChanged("SingleFileZipWithOptions");

            //Restore previous selection 
            _projectStorageType.SelectedItem = currentSelectedItem;
            // If the previous format is no longer allowed, the first allowed one is selected.
            if (_projectStorageType.SelectedItem == null && _projectStorageType.Items.Count > 0)
            {
                _projectStorageType.SelectedItem = _projectStorageType.Items[0];
            }
        }

        /// <summary>
        /// Update the UI for project storage location changes
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The SelectionChangedEventArgs associated with the SelectionChanged event.</param>
        private void OnProjectStorageLocationChanged(object sender, SelectionChangedEventArgs e)
        {
            _projectStorageName.Focus();
            Lazy<IStorageType, IStorageTypeInfo> selectedStorageTypePair = (sender as ComboBox).SelectedItem as Lazy<IStorageType, IStorageTypeInfo>;
            if (selectedStorageTypePair != null)
            {
                // Each selection creates a fresh manager, so nothing carries over from the
                // previously selected location.
                IStorageManager newStorageManager = selectedStorageTypePair.Value.CreateStorageManager();
                // UpdateValidStorageTypes runs before the new manager is assigned, and resetting
                // the format selection can raise OnProjectStorageTypeChanged. That handler may
                // replace StorageManager with a zip wrapper around the old manager. SingleFileZip
                // then reads that result to decide whether to wrap newStorageManager, and the
                // assignment below replaces it either way.
                UpdateValidStorageTypes(newStorageManager);
                // Keeps the format the user already chose: if the current manager is a zip, the
                // new location's manager is wrapped in a fresh zip manager as well.
                if (SingleFileZip)
                {
                    var sm = InitZipStorageManager(newStorageManager);
                    // Both the backing manager and its zip wrapper are initialized with the
                    // project.
                    newStorageManager.Initialize(_project);
                    sm.Initialize(_project);
                    StorageManager = sm;
                }
                else
                {
                    StorageManager = newStorageManager;
                    StorageManager.Initialize(_project);
                }

                NotifyPropertyChanged("SupportsFileBrowsing");
                NotifyPropertyChanged("SingleFileZip");
                NotifyPropertyChanged("SingleFileZipNonForcedFilename");
                NotifyPropertyChanged("SingleFileZipWithOptions");
                NotifyPropertyChanged("ZipBackingStorageSupportsFileBrowsing");
            }
        }

        /// <summary>
        /// Gets or sets the UnsavedItems property of the SaveAsDialog.
        /// </summary>
		public static readonly DependencyProperty UnsavedItemsProperty =
			DependencyProperty.Register("UnsavedItems", typeof(ObservableCollection<SaveDocumentItem>), typeof(MultipleSaveAsDialog), new PropertyMetadata(null));

        /// <summary>
        /// Gets or Sets the Unsaved Items as an ObservableCollection of SaveDocumentItem
        /// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
		public ObservableCollection<SaveDocumentItem> UnsavedItems
        {
            get { return GetValue(UnsavedItemsProperty) as ObservableCollection<SaveDocumentItem>; }
            set { SetValue(UnsavedItemsProperty, value); }
        }

        /// <summary>
        /// True if the user canceled the save, or if the save failed.
        /// </summary>
        public bool Canceled
        {
            get;
            set;
        }

        /// <summary>
        /// Called when the project save button is clicked
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The RoutedEventArgs associated with the Click event.</param>
        private void OnSave(object sender, RoutedEventArgs e)
        {
            DoSave();
        }

        /// <remarks>
        /// Called by the platform when Save is executed (by clicking the save button
        /// or pressing enter in the dialog).
        /// </remarks>
        internal void DoSave()
        {
            // A TwoWay binding on a Silverlight TextBox updates its source only on lost focus. A
            // name typed just before pressing Enter is therefore not yet in StoragePath, so the
            // text is copied into the items here before anything is validated or saved.
            InitializeUnsavedItemsTextBoxes();
            if (UnsavedItemsTextBoxes != null)
            {
                foreach (var box in UnsavedItemsTextBoxes)
                {
                    var item = box.DataContext as SaveDocumentItem;
                    if (item.StoragePath != GetTextBoxText(box))
                    {
                        item.StoragePath = GetTextBoxText(box);
                    }

                    UpdateStoragePathWithFileExtension(item);
                }
            }
            if (IsProjectUnNamed)
            {
                UpdateProjectStoragePathWithFileExtension();
            }
            if (SingleFileZip)
            {
                UpdateProjectStorageZipPathWithFileExtension();
            }

            // Validation runs again after the extensions were appended, because adding an
            // extension can change both validity and the duplicate result.
            ValidateNames();
            if (!this.CanSubmit)
            {
                return;
            }

            // The prompt comes before SaveInProgress is set. Choosing Cancel leaves the dialog
            // open with its state unchanged.
            if (!PromptToOverwriteExisting())
            {
                // The user has canceled the save
                return;
            }

            SaveInProgress = true;

            //If the project is unnamed, we have to pretend that it has the given name,
            //so the documents that we are saving can be initialized with the right paths and storage managers
            if (IsProjectUnNamed)
            {
                var sm = StorageManager;
                _project.UpdateStorageManager(sm, true);
                // The name is set before storage initialization so the documents get paths
                // relative to the project. FinishOnSave clears it again on failure.
                _project.StoragePath = GetTextBoxText(_projectStorageName);

                if (SingleFileZip)
                {
                    ZipStorageManager zsm = (ZipStorageManager)StorageManager;
                    zsm.BackingStorageFilename = GetTextBoxText(_projectStorageZipName);
                    //Important : FinishOnSave is SM.Save is called during initialization
                    zsm.SetZipStorage(null);
                    // For a zip, storage is initialized through the backing manager, which holds
                    // the zip file. FinishOnSave is the completion callback in both branches.
                    zsm.BackingStorageManager.InitializeStorage(Dispatcher, FinishOnSave);
                }
                else
                {
                    //Important : FinishOnSave is SM.Save is called during initialization
                    _project.StorageManager.InitializeStorage(Dispatcher, FinishOnSave);
                }

            }
            else
            {
                // A named project already has its storage, so the save finishes directly on this
                // call.
                FinishOnSave(null);
            }
        }

        /// <summary>
        /// Show a prompt if the documents being saved with this action will overwrite exisitng ones.
        /// </summary>
        /// <returns>False if the user wants to cancel/stop the save action</returns>
        internal bool PromptToOverwriteExisting()
        {
            bool okToOverwrite = true;
            // Only managers that support file browsing are checked. For any other manager the save
            // proceeds without a prompt.
            if (StorageManager.SupportsFileBrowsing)
            {
                string filenameList = string.Empty;
                bool overflow = false;
                int count = 0;
                if (IsProjectUnNamed)
                {
                    // The project file and every document are checked relative to the project
                    // directory, whatever their own names say.
                    if (StorageManager.FileExists(GetTextBoxText(_projectStorageName),
                        ProjectStorageDirectory))
                    {
                        filenameList += GetTextBoxText(_projectStorageName) + "\n";
                        count++;
                    }
                }

                foreach (SaveDocumentItem item in UnsavedItems)
                {
                    if (StorageManager.FileExists(item.StoragePath,
                        ProjectStorageDirectory))
                    {
                        // The check comes before the increment, so at most eleven names are
                        // listed, including the project file. Any further matches collapse into a
                        // single "..." line.
                        if (count > 10)
                        {
                            if (!overflow) //only need '...' once
                            {
                                filenameList += "...\n";
                                overflow = true;
                            }

                        }
                        else
                        {
                            filenameList += item.StoragePath + "\n";
                        }
                        count++;
                    }
                }

                if (!String.IsNullOrEmpty(filenameList))
                {
                    string message = string.Format(CultureInfo.CurrentCulture, NationalInstruments.Shell.Resources.MultipleSaveAsDialog.ConfirmOverwriteMessage, filenameList);
                    // Only Cancel stops the save; any other result lets it proceed.
                    if (NIMessageBox.Show(message, NationalInstruments.Shell.Resources.MultipleSaveAsDialog.ConfirmSaveAsTitle, MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
                    {
                        okToOverwrite = false;
                    }
                }
            }

            return okToOverwrite;
        }

        /// <summary>
        /// Finish the save process and close the dialog
        /// </summary>
        /// <param name="e">the exception that occurred during save</param>
        private void FinishOnSave(Exception e)
        {
            // Document paths are copied only on success, so a failed save leaves each document
            // with its earlier path.
            if (e == null)
            {
                foreach (SaveDocumentItem item in UnsavedItems)
                {
                    item.Document.StoragePath = item.StoragePath;
                }

                // Canceled is set before Close so that code reacting to the close sees the save as
                // completed.
                this.Canceled = false;
                this.Close();
            }
            else
            {
                // Returns the project to the unnamed state so StorageManager can be changed again
                // and the user can retry. The dialog stays open.
                _project.StoragePath = null;
            }

            // Runs on both outcomes, so Save is re-enabled after a failure.
            SaveInProgress = false;
        }

        /// <summary>
        /// Detect the change in path and update the name with the proper extension
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The PropertyChangedEventArgs associated with the PropertyChanged event.</param>
        private void OnUnsavedItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "StoragePath")
            {
                UpdateStoragePathWithFileExtension((SaveDocumentItem)sender);
            }
        }

        /// <summary>
        /// Update the given item's path with the proper file extension
        /// </summary>
        /// <param name="item">the <see cref="SaveDocumentItem"/>.</param>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private void UpdateStoragePathWithFileExtension(SaveDocumentItem item)
        {
            var path = item.StoragePath.AddPathExtensionIfNeeded(item.FileFilter);
            // Assigning StoragePath raises PropertyChanged, which calls this method again. The
            // second time the extension is already present, so no assignment happens and the
            // recursion ends.
            if (path != item.StoragePath)
            {
                item.StoragePath = path;
            }
        }

        /// <summary>
        /// Update the project's path with .lvproj extension
        /// </summary>
        private void UpdateProjectStoragePathWithFileExtension()
        {
            var path = GetTextBoxText(_projectStorageName);
            path = path.AddPathExtensionIfNeeded(Project.GetFileNamePattern(Host));

            // Assigning Text raises OnProjectNameChanged and revalidation, so it is assigned only
            // when the extension actually changes it.
            if (path != GetTextBoxText(_projectStorageName))
            {
                _projectStorageName.Text = path;
            }
        }

        /// <summary>
        /// Update the project zip's path with .lvprojz extension
        /// </summary>
        private void UpdateProjectStorageZipPathWithFileExtension()
        {
            var path = GetTextBoxText(_projectStorageZipName);
            path = path.AddPathExtensionIfNeeded(Project.GetSingleFileZipFileNamePattern(Host));

            if (path != GetTextBoxText(_projectStorageZipName))
            {
                _projectStorageZipName.Text = path;
            }
        }

        /// <summary>
        /// Called when the cancel button is clicked. Close the dialog
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The ExecutedRoutedEventArgs associated with the ExecutedRoutedEventHandler delegate.</param>
        private void OnCancel(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Called when any of the 'browse' buttons are clicked
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The RoutedEventArgs that provides information about the routed event.</param>
        private void OnBrowse(object sender, RoutedEventArgs e)
        {
            // The row's Browse button shares the item as its DataContext.
            SaveDocumentItem saveItem = (SaveDocumentItem)((FrameworkElement)sender).DataContext;
            // Browsing starts in the project directory, so an unnamed project starts from the
            // typed project name.
            var newOptions = new PromptForStorageNameOptions(saveItem.Document as Element)
            {
                InitialDirectory = ProjectStorageDirectory,
                OpenStream = false,
                MultiSelect = false,
                Title = NationalInstruments.Shell.Resources.MultipleSaveAsDialog.Title,
                PromptForOpen = false,
                Pattern = DocumentManager.GetDocumentFilenameFilter(DocumentManager.GetDocumentTypeInfo(saveItem.Document.DocumentTypeIdentifier)),
            };

            StorageManager.PromptForStorageName(
                newOptions,
                Dispatcher,
                (fileInfo, errorInfo) =>
                {
                    if (errorInfo == null
                            && fileInfo != null)
                    {
                        // Only the first name is used, since MultiSelect is off. Through the
                        // TwoWay binding and the item handler, this also appends the extension and
                        // revalidates.
                        saveItem.StoragePath = fileInfo.First().StorageName;
                    }
                });
        }

        /// <summary>
        /// Called when the 'browse' buttons on the bottom of the dialog are clicked
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The RoutedEventArgs that provides information about the routed event.</param>
        private void OnProjectBrowse(object sender, RoutedEventArgs e)
        {
            var newOptions = new PromptForStorageNameOptions(_project)
            {
                OpenStream = false,
                MultiSelect = false,
                Title = NationalInstruments.Shell.Resources.MultipleSaveAsDialog.Title,
                PromptForOpen = false,
                Pattern = Project.GetFileNamePattern(Host),
				ForProject = true
            };

            StorageManager.PromptForStorageName(
                newOptions,
                Dispatcher,
                (fileInfo, errorInfo) =>
                {
                    if (errorInfo == null
                            && fileInfo != null)
                    {
                        // The extension is appended on lost focus or at save. TextChanged
                        // revalidates right away.
                        _projectStorageName.Text = fileInfo.First().StorageName;
                    }
                });
        }


        /// <summary>
        /// Called when the 'browse' buttons on the bottom of the dialog are clicked
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The RoutedEventArgs that provides information about the routed event.</param>
        private void OnProjectZipBrowse(object sender, RoutedEventArgs e)
        {
            // The zip file lives in the backing manager, so browsing happens there. The button is
            // enabled only when that manager supports browsing.
            var newOptions = new PromptForStorageNameOptions(null)
            {
				OpenStream = false,
				MultiSelect = false,
				Title = "Save As",
				PromptForOpen = false,
				Pattern = Project.GetSingleFileZipFileNamePattern(Host),
            };

            (StorageManager as ZipStorageManager).BackingStorageManager.PromptForStorageName(
                newOptions,
				Dispatcher,
				(fileInfo, errorInfo) =>
				{
				    if (errorInfo == null
				            && fileInfo != null)
                        {
                            _projectStorageZipName.Text = fileInfo.First().StorageName;
                        }
                });
        }

		/// <summary>
		/// Called when a property changes
		/// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
