using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using System.Windows.Threading;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.SilverlightSupport;
using NationalInstruments.X3.Localization;

namespace NationalInstruments.Shell
{
	/// <summary>
	/// Interaction logic for LoadingDocumentsDialog.xaml
	/// </summary>
    public partial class LoadingDocumentsDialog : NationalInstruments.Core.BaseWindow
    {
	    private IStorageManager _storageManager;

        /// <summary>
        /// Gets a value indicating whether the dialog returned with 'OK'
        /// </summary>
        /// <value>
        /// <c>true</c> if the dialog returned with 'OK'; otherwise, <c>false</c> if <c>Cancel</c>.
        /// </value>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "OK", Justification = "TODO")]
        public bool DialogOK
        {
            get;
            private set;
        }

	    /// <summary>
        /// Gets the storage manager.
        /// </summary>
        /// <value>The storage manager.</value>
        public IStorageManager StorageManager
	    {
	        get
	        {
	            return _storageManager;
	        }
	    }

	    /// <summary>
		/// Initializes a new instance of the <see cref="LoadingDocumentsDialog"/> class.
		/// </summary>
		public LoadingDocumentsDialog(IStorageManager storageManager)
		{
			this.InitializeComponent();
            _storageManager = storageManager;
			
			((BindingHelper)this.FindResource("self")).Value = this;

		    // The dialog listens to the storage manager until it closes; OnClosing detaches this
		    // handler so the manager does not keep the closed dialog alive.
		    _storageManager.PropertyChanged += OnStorageManagerPropertyChanged;
		    Closing += OnClosing;
		}

		private void OnClosing(object sender, CancelEventArgs e)
		{
		    // Closing unsubscribes and drops the manager, so StorageManager returns null after the
		    // dialog has closed.
		    _storageManager.PropertyChanged -= OnStorageManagerPropertyChanged;
            this._storageManager = null;
            // Stops the indeterminate animation that the markup starts.
            this._progressBar.IsIndeterminate = false;
        }

		private void OnStorageManagerPropertyChanged(object sender, PropertyChangedEventArgs e)
		{

            // Only closes once the queue count reaches zero; if the queue is already empty when
            // the dialog opens, no change is raised and the dialog waits for Cancel.
            if (e.PropertyName == "OpenReadStreamQueueCount" && _storageManager.OpenReadStreamQueueCount == 0)
            {
                // Closing is posted to the dispatcher, because PropertyChanged may be raised off
                // the UI thread or in the middle of the manager's own update.
                Dispatcher.BeginInvokeBackground(() =>
                    {
                        // DialogOK is set only on this path; Cancel leaves it false.
                        DialogOK = true;
                        Close();
                    });
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        private void OnCancel(object sender, System.Windows.RoutedEventArgs e)
        {
            // Wired to the Cancel button in markup; closes without setting DialogOK.
            Close();
        }
	}
}
