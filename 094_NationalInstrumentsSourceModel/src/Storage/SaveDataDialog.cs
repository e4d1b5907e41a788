using NationalInstruments.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using NationalInstruments.Composition.Localization.Restricted;
using NationalInstruments.Core.Platform;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.SilverlightSupport;


namespace NationalInstruments.SourceModel.Storage
{
    /// <summary>
    /// Dialog that prompts for a file name and file type to save to
    /// </summary>
    public partial class SaveDataDialog : BaseWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// Fired when a property (or public member variable) changes
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            // The handler is copied to a local so that a subscriber removed between the null check
            // and the call cannot cause a null reference.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Callback for the caller to use once the prompt has completed.
        /// </summary>
        public Action<bool, string> PromptComplete { get; set; }

        /// <summary>
        /// Callback for the caller to use once the save has completed.
        /// </summary>
        public SaveComplete SaveComplete { get; set; }

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
        private Project _project = null;
        private IStorageManager _storageManager = null;
        private bool _canSubmit = false;
        private bool _hasInvalidName = false;
        private bool _hasTooLongName = false;

        /// <summary>
        /// List of FileTypePattern objects for drop-down
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
        public List<FileTypePattern> FileTypes { get; set; }

        /// <summary>
        /// True when the dialog was closed with the OK action
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "OK", Justification = "TODO")]
        public bool DialogOK { get; private set; }

        /// <summary>
        /// True when the interface is valid and the OK button is enabled.
        /// </summary>
        public bool CanSubmit
        {
            get
            {
                return _canSubmit;
            }
            set
            {
                _canSubmit = value;
                // This raises the event on every set, even when the value is unchanged, so bound
                // controls always re-read it.
                NotifyPropertyChanged("CanSubmit");
            }
        }

        /// <summary>
        /// True when the storage manager reports the full file name as an invalid path
        /// </summary>
        public bool HasInvalidName
        {
            get
            {
                return _hasInvalidName;
            }
            set
            {
                _hasInvalidName = value;
                NotifyPropertyChanged("HasInvalidName");
            }
        }

        /// <summary>
        /// True when _Name+_FileType.Extension would result in an unacceptably long name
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
            }
        }

        /// <summary>
        /// The file name (_Name) with ._FileType extension (if ._FileType.Extension is not *)
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Filename", Justification = "TODO")]
        public string FullFilename
        {
            get
            {
                // The extension is appended only if the name does not already end with it,
                // ignoring case. With extension "txt", "report" becomes "report.txt" and
                // "Report.TXT" stays as it is. With "*" or no selection, the bare name is
                // returned.
                string retValue = _Name.Text;
                FileTypePattern pattern = _FileType.SelectedItem as FileTypePattern;
                if (pattern != null && pattern.Extension != "*")
                {
                    string dotExtension = "." + pattern.Extension;
                    if (!retValue.EndsWith(dotExtension, StringComparison.CurrentCultureIgnoreCase))
                    {
                        retValue += dotExtension;
                    }
                }
                return retValue;
            }
        }

        /// <summary>
        /// Creates a dialog to prompt for a save filename
        /// </summary>
        /// <param name="name">Default file name</param>
        /// <param name="pattern">Default file type pattern (i.e. "Executable (*.exe;*.dll)|*.exe;*.dll|All Files (*.*)|*.*")</param>
        /// <param name="storageManager">Storage manager</param>
        /// <param name="project">Project requesting save</param>
        public SaveDataDialog(string name, string pattern, IStorageManager storageManager, Project project)
        {
            InitializeComponent();

            _project = project;
            // The storage manager must be assigned before the TextChanged hook below, because that
            // handler validates through it.
            _storageManager = storageManager;

            // Hook eventss
            KeyUp += new System.Windows.Input.KeyEventHandler(SaveDataDialog_KeyUp);
            // TextChanged is hooked before the default name is set, so setting the name can
            // trigger validation.
            _Name.TextChanged += new System.Windows.Controls.TextChangedEventHandler(_Name_TextChanged);

            // Set the namecontrol to the default name
            _Name.Text = name;

            // This will be ("self") bound in the XAML to expose public properties and functioins
            ((BindingHelper)this.FindResource("self")).Value = this;

            // Set the File Type pattern list objects.  Also set the SelectedIndex to 0
            FileTypes = FileTypePattern.CreateList(pattern, true);
            _FileType.ItemsSource = FileTypes;
            // SelectionChanged is hooked before SelectedIndex is set, so choosing the first type
            // revalidates with its extension.
            _FileType.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(_FileType_SelectionChanged);
            // With an empty list nothing is selected, and FullFilename is just the typed name.
            if (FileTypes.Count > 0)
            {
                _FileType.SelectedIndex = 0;
            }

            // Set initial control focus
            _Name.Focus();
            _Name.SelectAll();
            // This validates explicitly so that CanSubmit matches the initial name and type even
            // if no change event ran.
            ValidateName();
        }

        #region UIControl Event Handling

        private void _FileType_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            ValidateName();
        }

        private void ValidateName()
        {
            string validationName = FullFilename;
            StoragePathValidationResult result = _storageManager.ValidateStoragePath(validationName);
            // Only InvalidPath and PathTooLong block submission. Every other result enables OK.
            HasInvalidName = (result == StoragePathValidationResult.InvalidPath);
            HasTooLongName = (result == StoragePathValidationResult.PathTooLong);
            CanSubmit = !HasInvalidName && !HasTooLongName;
        }

        private void _Name_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            ValidateName();
        }

        private void SaveDataDialog_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Enter)
            {
                // Enter is marked handled so it does not also reach other handlers.
                e.Handled = true;
                // OnOK checks CanSubmit itself, so Enter does nothing while the name is rejected.
                OnOK(this, e);
            }
        }

        private void OnOK(object sender, System.Windows.RoutedEventArgs e)
        {
            // Only allow this when all OK conditions are met
            if (CanSubmit)
            {
                // DialogOK is set before Close so that code reacting to the close can already see
                // the OK result.
                DialogOK = true;
                Close();
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        private void OnClose(object sender, System.Windows.RoutedEventArgs e)
        {
            // DialogOK is not set here, so it stays false when closing through this path.
            Close();
        }

        #endregion

    }

    /// <summary>
    /// OpenReadStream was called, but because the Open process may be async (i.e sl remote connections), we can't return streams
    /// as we process them.  Instead this structure is pushed onto a queue that can be asynchronously popped when the stream is opened.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class OpenReadStreamQueueItem
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name"></param>
        /// <param name="dispatcher"></param>
        /// <param name="openComplete"></param>
        internal OpenReadStreamQueueItem(string name, System.Windows.Threading.Dispatcher dispatcher, OpenStreamComplete openComplete)
        {
            Name = name;
            Dispatcher = dispatcher;
            OpenComplete = openComplete;
        }

        internal string Name { get; set; }
        internal System.Windows.Threading.Dispatcher Dispatcher { get; set; }
        internal OpenStreamComplete OpenComplete { get; set; }

        /// <summary>
        /// The callback is delivered on the dispatcher at background priority when one is given.
        /// Otherwise it runs synchronously on the calling thread. With no callback, the stream and
        /// exception are not passed anywhere.
        /// </summary>
        internal void Post(System.IO.Stream stream, Exception e)
        {
            if (OpenComplete != null)
            {
                if (Dispatcher != null)
                {
                    Dispatcher.BeginInvokeBackground(() => OpenComplete(stream, e));
                }
                else
                {
                    OpenComplete(stream, e);
                }
            }
        }
    }
}
