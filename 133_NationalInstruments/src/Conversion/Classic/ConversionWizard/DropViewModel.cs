using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Conversion.Classic.ConversionWizard.Resources;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Conversion;

namespace NationalInstruments.Conversion.Classic.ConversionWizard
{
    /// <summary>
    /// ViewModel to use for the drop 
    /// scenario of the conversion wizard
    /// </summary>
    internal class DropViewModel : ViewModelBase, IChangeInputView<ChangeInputViewEventArgs>
    {
        /// <summary>
        /// Initializes a new DropViewModel.
        /// </summary>
        /// <param name="conversionInfo">The conversion data that is used for this view.</param>
        /// <param name="applicationViewModel">The application viewmodel.</param>
        public DropViewModel(ConversionInfo conversionInfo, ApplicationViewModel applicationViewModel)
        {
            // The same ConversionInfo is shared with the other wizard view models; DataList
            // mirrors its item list.
            ConversionData = conversionInfo;
            _applicationViewModel = applicationViewModel;
            UserInterfaceSettings = conversionInfo.UserInterfaceSettings;

            AddFilesCommand = new RelayCommand(AddFileCommandHandler);
            AddFolderCommand = new RelayCommand(AddFolderCommandHandler);
            DeleteItemCommand = new RelayCommand(DeleteItemCommandHandler);
            PreviewCommand = new RelayCommand(PreviewCommandHandler);
            BrowseOutputDirectoryCommand = new RelayCommand(BrowseOutputDirectoryCommandHandler);
            LoadedCommand = new RelayCommand(LoadedCommandHandler);

            // Settings Command
            var settingsCommand = new RelayCommandEx(SettingsCommandHandler)
            {
                LabelTitle = ConversionWizardResources.DropViewSettingsButtonText,
                SmallImageSource = (ImageSource)ResourceHelpers.LoadImage(typeof(DragAndDropViewModel),
                    ConversionWizardHelpers.SettingsButtonImage)
            };
            SettingsCommand = settingsCommand;
            // LoadedCommand is assigned a second time with the same handler, so only this instance
            // is bound.
            LoadedCommand = new RelayCommand(LoadedCommandHandler);
        }
        #region Public Properties

        /// <summary>
        /// A collection containing the information about all the files that are being converted.
        /// </summary>
        public ObservableCollection<ConversionItemInfo> DataList { get { return _dataList; } }

        /// <summary>
        /// An instance of the applicationViewModel.
        /// </summary>
        public ApplicationViewModel ApplicationViewModel => _applicationViewModel;

        /// <summary>
        /// Applies the conversion settings and shows the conversion view.
        /// </summary>
        public ICommand PreviewCommand { get; protected set; }

        /// <summary>
        /// Initiates an add files action. Launches a file browser dialog.
        /// </summary>
        public ICommand AddFilesCommand { get; protected set; }

        /// <summary>
        /// Initiates an add folders action. Launches a folder browser dialog.
        /// </summary>
        public ICommand AddFolderCommand { get; protected set; }

        /// <summary>
        /// Shows the settings pane.
        /// </summary>
        public ICommand SettingsCommand { get; protected set; }

        /// <summary>
        /// Deletes items from the existing file info collection.
        /// </summary>
        public ICommand DeleteItemCommand { get; protected set; }

        /// <summary>
        /// Call back method after all controls are loaded.
        /// </summary>
        public ICommand LoadedCommand { get; protected set; }

        /// <summary>
        /// The conversion data that is used for this view.
        /// </summary>
        public ConversionInfo ConversionData { get; set; }

        /// <summary>
        /// Gets/sets the UI settings.
        /// </summary>
        internal ConversionUISettings UserInterfaceSettings { get; set; }

        /// <summary>
        /// Browse output directory.
        /// </summary>
        public ICommand BrowseOutputDirectoryCommand { get; protected set; }

        /// <summary>
        /// About output directory.
        /// </summary>
        internal const string OutputDirectoryPropertyName = "OutputDirectory";
        private string _outputDirectory;
        public string OutputDirectory
        {
            get { return _outputDirectory; }
            set
            {
                // Raises change notice only on a real change, which stops a loop with the TwoWay
                // bound text box.
                if (value != _outputDirectory)
                {
                    _outputDirectory = value;
                    NotifyPropertyChanged(OutputDirectoryPropertyName);
                }
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Initiates an add folders action. Launches a folder browser dialog.
        /// </summary>
        /// <param name="value">Command parameter, not used.</param>
        public void AddFolderCommandHandler(object value)
        {
            // A cancelled dialog gives null and adds nothing; unlike drops, these additions are
            // not logged.
            string[] folderList = ConversionWizardHelpers.GetFolderPathsFromBrowseDialog();
            if (folderList != null)
            {
                foreach (string file in folderList)
                {
                    UpdateDataList(new ConversionItemInfo(file));
                }
            }
        }

        /// <summary>
        /// Initiates an add files action. Launches a file browser dialog.
        /// </summary>
        /// <param name="value">Command parameter, not used.</param>
        public void AddFileCommandHandler(object value)
        {
            string[] fileList = ConversionWizardHelpers.GetFilesFromBrowseDialog();
            if (fileList != null)
            {
                foreach (string file in fileList)
                {
                    UpdateDataList(new ConversionItemInfo(file));
                }
            }
        }

        /// <summary>
        /// Calls back after all controls are loaded.
        /// </summary>
        /// <param name="obj">Command parameter, not used.</param>
        private void LoadedCommandHandler(object obj)
        {
            // Loaded is raised before the output folder and list are read, so its handlers see the
            // values left from last time.
            OnLoaded(this);
            OutputDirectory = UserInterfaceSettings.OutputDirectory;
            // Kept as a baseline so ApplySettings persists the output folder only when the user
            // changed it.
            _outputDirectoryOnLoad = OutputDirectory;

            // Sync with the collection that gets changed from a different viewmodel.
            // While the initial collection gets populated.
            RefreshDataList();
        }

        /// <summary>
        /// Deletes the item from the existing file info collection.
        /// </summary>
        /// <param name="sender">The item to delete.</param>
        private void DeleteItemCommandHandler(object sender)
        {
            ConversionItemInfo convertiemItemInfo = sender as ConversionItemInfo;
            if (convertiemItemInfo != null)
            {
                // Removes from both lists so the view and the shared conversion data stay in step.
                _dataList.Remove(convertiemItemInfo);
                ConversionData.ConversionItemInfoList.Remove(convertiemItemInfo);
                // With no items left the wizard goes back to the empty drag and drop view.
                if (ConversionData.ConversionItemInfoList.Count == 0)
                {
                    ChangeViewToDragAndDropView();
                }
            }
        }

        /// <summary>
        /// Makes sure that the correct view is shown in the event of not having any items
        /// </summary>
        private void ChangeViewToDragAndDropView()
        {
            // Apply settings so if the user removes one item, and then presses
            // the preview button (instead of deleting all items), we still
            // get the right settings.
            ApplySettings();

            // Settings are applied first so a changed output folder is kept even though the
            // preview is never pressed.
            ChangeInputViewEventArgs args = new ChangeInputViewEventArgs();
            args.ViewStage = InputViewStage.DragAndDropView;
            this.OnChangeInputView(this, args);
        }

        /// <summary>
        /// Method is called to handle the ChangeInputView event.
        /// </summary>
        /// <param name="sender">The object that is initiating the call.</param>
        /// <param name="eventArgs">The event arguments that will be used to change the input view.</param>
        protected virtual void OnChangeInputView(Object sender, ChangeInputViewEventArgs eventArgs)
        {
            if (this.ChangeInputView != null)
            {
                this.ChangeInputView(sender, eventArgs);
            }
        }


        /// <summary>
        /// Shows the settings input view
        /// </summary>
        /// <param name="obj">Settings command parameter.</param>
        private void SettingsCommandHandler(ICommandParameter obj)
        {
            // Settings are shown by the application view model, not by the input view switcher.
            _applicationViewModel.ShowSettings();
        }
        #endregion

        #region Protected Events
        /// <summary>
        /// Event that is raised after all controls are loaded.
        /// </summary>
        public event EventHandler Loaded;

        /// <summary>
        /// Event that is called when the application changes the input view.
        /// </summary>
        public event EventHandler<ChangeInputViewEventArgs> ChangeInputView;

        /// <summary>
        /// Raises the Loaded event.
        /// </summary>
        /// <param name="sender">The object that is initiating the call.</param>
        protected virtual void OnLoaded(Object sender)
        {
            if (this.Loaded != null)
            {
                this.Loaded(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Input Parameters are ignored because this is being triggered from the click event.
        /// </summary>
        /// <param name="obj">Command parameter, not used.</param>
        private void PreviewCommandHandler(object obj)
        {
            ApplySettingsAndShowConversionView();
        }

        /// <summary>
        /// Applies all the settings to the conversion engine and launches conversion view viewmodel
        /// </summary>
        private void ApplySettingsAndShowConversionView()
        {
            ApplySettings();
            // Settings must be applied before the conversion view opens, or it would read the old
            // output folder.
            _applicationViewModel.ShowConversionView();
        }

        /// <summary>
        /// Browse output directory.
        /// </summary>
        private void BrowseOutputDirectoryCommandHandler(object obj)
        {
            string outputLocation = ConversionWizardHelpers.GetFolderPathFromBrowseDialog();
            // A cancelled dialog gives an empty string and keeps the current output folder.
            if (!string.IsNullOrEmpty(outputLocation))
            {
                OutputDirectory = outputLocation;
            }
        }

        /// <summary>
        /// Updates the visible list item if the user has gone back to the drag and dropview and
        /// is loading again into the dropview via changing to another view or FromRoster from Conversion settings. 
        /// </summary>
        public void RefreshDataList()
        {
            // Rebuilds the view list from the shared list, which is the source of truth; order
            // follows that list.
            DataList.Clear();
            foreach (ConversionItemInfo fileInfo in ConversionData.ConversionItemInfoList)
            {
                DataList.Add(fileInfo);
            }
        }
        #endregion

        #region Private Variables

        private readonly ObservableCollection<ConversionItemInfo> _dataList = new ObservableCollection<ConversionItemInfo>();
        private ApplicationViewModel _applicationViewModel;

        private string _outputDirectoryOnLoad;
        #endregion

        /// <summary>
        /// Update the datalist.
        /// </summary>
        /// <param name="conversionItemInfo">The item to add.</param>
        public void UpdateDataList(ConversionItemInfo conversionItemInfo)
        {
            // Duplicates are checked only against the view list, so both lists must be kept in
            // step; null is ignored.
            if (conversionItemInfo != null && !_dataList.Contains(conversionItemInfo))
            {
                ConversionData.ConversionItemInfoList.Add(conversionItemInfo);
                _dataList.Add(conversionItemInfo);
            }
        }

        /// <summary>
        /// Apply the settings.
        /// </summary>
        private void ApplySettings()
        {
            // Output directory
            if (OutputDirectory != _outputDirectoryOnLoad)
            {
                // A changed output folder is stored for later sessions as well as this one.
                var lifeTime = Restricted.Conversion.SettingsLifetime.PersistAcrossSessions;
                UserInterfaceSettings.SetOutputDirectory(OutputDirectory, lifeTime);
            }
        }
    }
}
