/*
 * Asks the user for a project name and revalidates it on every edit. Each text change runs
 * `ValidateName`, which appends the project file extension from the host's file-name pattern and
 * asks the storage manager to validate that path. It then sets `HasInvalidName`, `HasTooLongName`
 * and `CanSubmit`, each raising `PropertyChanged` for the XAML bindings. OK, from the button or
 * the Enter key, closes the window with `DialogOK` true only while `CanSubmit` holds; closing any
 * other way leaves it false. Afterwards the caller reads `ProjectFileName`, which builds the
 * extended name again from the current text.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.ComponentModel;

using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.Platform;

namespace NationalInstruments.Web.Projects
{
    /// <summary>
    /// Simple dialog letting the user rename a project
    /// </summary>
    public partial class RenameProjectDialog : BaseWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// Supplies the file-name pattern used both by validation and by `ProjectFileName`, so the
        /// name that was checked and the name returned are built the same way.
        /// </summary>
        private ICompositionHost _host;
        private IStorageManager _storageManager;
        /// <summary>
        /// Bound submit state; false until a validation passes or when the dialog starts with an
        /// empty name.
        /// </summary>
        private bool _canSubmit;
        private bool _hasInvalidName;
        private bool _hasTooLongName;

        /// <summary>
        /// Indicates if the user chose OK or Cancel.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "OK",
            Justification = "OK is the correct case for this")]
        public bool DialogOK
        {
            get;
            private set;
        }

		/// <summary>
		/// Indicates that a property value has changed.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods",
			Justification = "L: the event is public")]
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Notifies all listeners attached to <see cref="PropertyChanged"/> that a property has changed.
		/// </summary>
		/// <param name="propertyName">The name of the property whose value has changed.</param>
		private void NotifyPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

        #region Bind Properties
        public bool CanSubmit
        {
            get
            {
                return _canSubmit;
            }
            set
            {
                _canSubmit = value;
                NotifyPropertyChanged("CanSubmit");
            }
        }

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
        #endregion

        /// <summary>
        /// Gets the project file name chosen by the user.
        /// </summary>
        public string ProjectFileName
        {
            get
            {
                // Computed on every read from the current text with the same helper and pattern
                // that `ValidateName` uses, so it names exactly the path that was last validated.
                return StringUtilities.AddPathExtensionIfNeeded(_ProjectName.Text, Project.GetFileNamePattern(_host));
            }
        }

        /// <summary>
        /// Gets the storage manager.
        /// </summary>
        public IStorageManager StorageManager
        {
            get
            {
                return _storageManager;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="projectName">Project name from storage type</param>
        /// <param name="storageManager">The storage manager</param>
        /// <param name="host">Composition host</param>
        public RenameProjectDialog(string projectName, IStorageManager storageManager, ICompositionHost host)
        {
            InitializeComponent();
            _host = host;
            _storageManager = storageManager;
            
            // Enter goes through `OnOK`, which still refuses to close while the name is invalid.
            KeyUp += new System.Windows.Input.KeyEventHandler(RenameProjectDialog_KeyUp);

            // Subscribed before the initial text is assigned, so that assignment raises
            // `TextChanged` and validates; the explicit `ValidateName` call below repeats the same
            // check.
            _ProjectName.TextChanged += new TextChangedEventHandler(_ProjectName_TextChanged);

            ((NationalInstruments.SourceModel.SilverlightSupport.BindingHelper)this.FindResource("self")).Value = this;

            _ProjectName.Focus();
            if (!string.IsNullOrEmpty(projectName))
            {
                _ProjectName.Text = projectName;
                // Selecting the suggested name lets the first keystroke replace it.
                _ProjectName.SelectAll();
                ValidateName();
            }
            else
            {
                // With no initial name no validation runs, so both error flags keep their default
                // false and only submission is blocked until the user types.
                CanSubmit = false;
            }
        }

        #region Validation
        /// <summary>
        /// This does the projectName validation
        /// </summary>
        private void ValidateName()
        {
            string projectName = _ProjectName.Text;
            // Validation sees the full file name with its extension, not the bare text shown in
            // the box.
            projectName = StringUtilities.AddPathExtensionIfNeeded(projectName, Project.GetFileNamePattern(_host));
            StoragePathValidationResult result = _storageManager.ValidateStoragePath(projectName);

            // Only these two results raise an error flag; every other result from the storage
            // manager counts as acceptable.
            HasInvalidName = (result == StoragePathValidationResult.InvalidPath);
            HasTooLongName = (result == StoragePathValidationResult.PathTooLong);

            // `CanSubmit` depends only on the two flags just set, so it is recomputed in the same
            // order on every edit.
            CanSubmit = (!HasInvalidName && !HasTooLongName);
        }
        #endregion

        #region Event Handlers
        private void _ProjectName_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            ValidateName();
        }

        private void RenameProjectDialog_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                // Marking the key handled keeps the Enter press from being processed further up
                // the tree.
                e.Handled = true;
                OnOK(sender, e);
            }
        }

        private void OnOK(object sender, RoutedEventArgs e)
        {
            // An invalid name leaves the window open and shows nothing new; the bound flags
            // already show the reason.
            if (CanSubmit)
            {
                DialogOK = true;
                Close();
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode",
            Justification = "_OKButton is used with XAML")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode",
            Justification = "_CloseButton is used with XAML")]
        private void OnClose(object sender, RoutedEventArgs e)
        {
            // `DialogOK` is set true only in `OnOK`, so closing here leaves it false.
            Close();
        }
        #endregion
    }
}
