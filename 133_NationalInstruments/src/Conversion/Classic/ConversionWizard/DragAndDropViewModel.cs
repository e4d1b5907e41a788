/*
 * Backs the wizard's first input page, where the user adds files or folders and picks an output
 * folder. Browse commands and a drag entering the view raise ChangeInputView to switch pages, then
 * add one ConversionItemInfo per chosen path to the shared ConversionInfo. The output folder is
 * read from the UI settings when the view's Loaded command runs, and that value is remembered.
 * Switching views or opening settings writes the folder back to the settings only if it differs
 * from the remembered value.
 */
using System;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Conversion.Classic.ConversionWizard.Resources;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Conversion;

namespace NationalInstruments.Conversion.Classic.ConversionWizard
{
    public class DragAndDropViewModel : ViewModelBase, IChangeInputView<ChangeInputViewEventArgs>
    {
        readonly ApplicationViewModel _applicationViewModel;
        /// <summary>
        /// Holds the output folder as it was when the Loaded command ran; ApplySettings compares
        /// against it to decide whether to persist. It stays null until Loaded runs.
        /// </summary>
        private string _outputDirectoryOnLoad;

        public ICommand ChooseFilesCommand { get; protected set; }
        public ICommand ChooseFoldersCommand { get; protected set; }
        public ICommandEx SettingsCommand { get; protected set; }
        public ICommand LoadedCommand { get; protected set; }
        public ICommand BrowseOutputDirectoryCommand { get; protected set; }

        internal ConversionUISettings UserInterfaceSettings { get; set; }
        internal ApplicationViewModel ApplicationViewModel => _applicationViewModel;

        private string _outputDirectory;
        public string OutputDirectory
        {
            get => _outputDirectory;
            set
            {
                // Only a real change raises a notification, so setting the same path again
                // triggers no binding update.
                if (value != _outputDirectory)
                {
                    _outputDirectory = value;
                    NotifyPropertyChanged(OutputDirectoryPropertyName);
                }
            }
        }

        internal DragAndDropViewModel(ConversionInfo conversionInfo, ApplicationViewModel applicationViewModel)
        {
            LoadedCommand = new RelayCommand(LoadedCommandHandler);
            ChooseFilesCommand = new RelayCommand(ChooseFilesCommandHandler);
            ChooseFoldersCommand = new RelayCommand(ChooseFolderCommandHandler);
            BrowseOutputDirectoryCommand = new RelayCommand(BrowseOutputDirectoryCommandHandler);
            SettingsCommand = new RelayCommandEx(SettingsCommandHandler)
            {
                LabelTitle = ConversionWizardResources.DropViewSettingsButtonText,
                SmallImageSource = (ImageSource)ResourceHelpers.LoadImage(typeof(DragAndDropViewModel), ConversionWizardHelpers.SettingsButtonImage)
            };
            // ConversionData and UserInterfaceSettings come from the same ConversionInfo, so the
            // settings written back by ApplySettings are the ones this conversion carries.
            ConversionData = conversionInfo;
            UserInterfaceSettings = conversionInfo.UserInterfaceSettings;
            _applicationViewModel = applicationViewModel;
        }

        #region Command Handlers
        public void ChooseFolderCommandHandler(object value)
        {
            ChooseFolder();
            ConversionUsageMessage.LogAddFiles("HomeButton");
        }

        public void ChooseFolder()
        {
            // A null result leaves both the view and the item list unchanged.
            string[] selectedFolderPaths = ConversionWizardHelpers.GetFolderPathsFromBrowseDialog();
            if (selectedFolderPaths != null)
            {
                // The view switch happens before the paths are added, and through
                // OnChangeInputView it also persists a changed output folder.
                ChangeViewToDropView();
                UpdateConversionItemInfoList(selectedFolderPaths);
            }
        }

        private void LoadedCommandHandler(object obj)
        {
            CopySettingsIntoProperties();
            // Taken after CopySettingsIntoProperties, so this is the folder from the settings or
            // the computed default, not whatever the field held before.
            _outputDirectoryOnLoad = OutputDirectory;
        }

        private void SettingsCommandHandler(ICommandParameter parameter)
        {
            // The folder is saved before the settings page opens, so an edit made on this page is
            // not lost.
            ApplySettings();
            _applicationViewModel.ShowSettings();
        }

        #endregion

        /// <summary>
        /// Must match the OutputDirectory property name exactly, or bindings to that property will
        /// not refresh.
        /// </summary>
        internal const string OutputDirectoryPropertyName = "OutputDirectory";

        internal void ChangeViewToDropView()
        {
            var changeViewArgs = new ChangeInputViewEventArgs();
            changeViewArgs.ViewStage = InputViewStage.DropView;
            OnChangeInputView(this, changeViewArgs);
        }

        protected virtual void OnChangeInputView(object sender, ChangeInputViewEventArgs args)
        {
            // With no subscriber, neither the settings write nor the view switch happens.
            if (ChangeInputView != null)
            {
                ApplySettings();
                ChangeInputView(sender, args);
            }
        }

        private void UpdateConversionItemInfoList(string[] files)
        {
            // Each path becomes its own item, repeats included; this loop does no filtering of its
            // own.
            foreach (var path in files)
            {
                var newObject = new ConversionItemInfo(path);
                ConversionData.AddFileInfo(newObject);
            }
        }

        private void BrowseOutputDirectoryCommandHandler(object obj)
        {
            var selectedOutputPath = ConversionWizardHelpers.GetFolderPathFromBrowseDialog();

            // A null or empty result leaves the current folder unchanged.
            if (!String.IsNullOrEmpty(selectedOutputPath))
            {
                OutputDirectory = selectedOutputPath;
            }
        }

        public ConversionInfo ConversionData { get; set; }

        public void ChooseFilesCommandHandler(object value)
        {
            ChooseFiles();
            ConversionUsageMessage.LogAddFiles("HomeButton");
        }

        public void ChooseFiles()
        {
            string[] selectedFilePaths = ConversionWizardHelpers.GetFilesFromBrowseDialog();
            if (selectedFilePaths != null)
            {
                ChangeViewToDropView();
                UpdateConversionItemInfoList(selectedFilePaths);
            }
        }

        #region "on drop events from DDView"
        /// <summary>
        /// Called by DragAndDropView when a drag enters it, asking for the drag-hover page instead
        /// of the drop page.
        /// </summary>
        internal void ChangeViewOnDragEnter()
        {
            var changeViewArgs = new ChangeInputViewEventArgs();
            changeViewArgs.ViewStage = InputViewStage.DragHoverView;
            OnChangeInputView(this, changeViewArgs);
        }
        #endregion

        #region Private methods
        public event EventHandler<ChangeInputViewEventArgs> ChangeInputView;

        /// <summary>
        /// An empty stored setting gives the computed default, while a non-empty one is used as
        /// the folder.
        /// </summary>
        private void CopySettingsIntoProperties()
        {
            OutputDirectory = String.IsNullOrEmpty(UserInterfaceSettings.OutputDirectory) ? LVPathHelper.LVPathToString(ConversionHelper.ComputeDefaultOutputDirectory()) : UserInterfaceSettings.OutputDirectory;
        }

        private void ApplySettings()
        {
            // For example, if Loaded read a folder and the user later browsed to another one, the
            // new folder is stored to persist across sessions; if the user picked the same folder
            // again, nothing is written.
            if (OutputDirectory != _outputDirectoryOnLoad)
            {
                UserInterfaceSettings.SetOutputDirectory(OutputDirectory, SettingsLifetime.PersistAcrossSessions);
            }
        }

        #endregion
    }
}
