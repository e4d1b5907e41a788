/*
 * Lets the user pick a web project through the embedded `_projectViewer` control and reports the
 * choice back to the caller. MEF fills `ErrorHelper`, `SessionState` and `Host`, and
 * `OnImportsSatisfied` then uses `Host`'s container to satisfy the viewer's own imports, so the
 * viewer is composed only after the dialog itself is. The constructor listens to the viewer in two
 * ways: for property changes, which append the selected storage type's name to the title, and for
 * a committed selection, which closes the window as if OK were pressed. After the window closes,
 * callers check `DialogOK` and then read `SelectedProject` and `Client`, which both come straight
 * from the viewer.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel.Composition;
using System.ComponentModel;
using NationalInstruments.Web.RalmeMex;
using NationalInstruments.Web.StorageServices;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.Platform;

namespace NationalInstruments.Web.Projects
{
    /// <summary>
    /// Dialog class for opening a web project.
    /// </summary>
    public partial class OpenWebProjectDialog : BaseWindow, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// Title as loaded from the XAML, so each storage-type change builds "base - name" from it
        /// rather than adding a second suffix to an already-suffixed title.
        /// </summary>
        private string _baseTitle;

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

        #region MEF Imports
        [Import]
        public WebProjectErrorHelper ErrorHelper { get; set; }

        [Import(AllowDefault = true)]
        public NationalInstruments.Web.RalmeMex.ServiceState SessionState { get; set; }

        [Import]
        public ICompositionHost Host { get; set; }
        #endregion

        #region Public Properties
        public ProjectMetadata SelectedProject
        {
            get 
            { 
                return _projectViewer.SelectedProject;
            }
        }

        public ProjectServicesClient Client
        {
            get
            {
                return _projectViewer.Client;
            }
        }
        #endregion

        #region Construction
        public OpenWebProjectDialog()
            : base()
        {
            InitializeComponent();
            // Must follow `InitializeComponent` so the markup title is what gets captured; with a
            // base title "Open" and a storage type named "Cloud" the title becomes "Open - Cloud".
            _baseTitle = Title;
            _projectViewer.PropertyChanged += new PropertyChangedEventHandler(_projectViewer_PropertyChanged);
            _projectViewer.ProjectSelectionCommitted += new EventHandler<EventArgs>(_projectViewer_ProjectSelectionCommitted);
        }

        private void _projectViewer_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // All other property names are ignored, and the title stays unchanged when the new
            // storage type or its metadata is null.
            if (e.PropertyName == "SelectedStorageType")
            {
                StorageTypeData storageType = _projectViewer.SelectedStorageType;
                if (storageType != null && storageType.Metadata != null)
                {
                    // Update the UI
                    Title = _baseTitle + " - " + storageType.Metadata.Name;
                }
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Initialize the wizard to show the given storage type.
        /// </summary>
        /// <param name="storageType">Storage type to initialize the wizard to.</param>
        public void Initialize(IStorageType storageType)
        {
            _projectViewer.Initialize(storageType);
        }

        /// <summary>
        /// Called by MEF when imports are satisfied in order to satisfy imports on child controls
        /// </summary>
        public void OnImportsSatisfied()
        {
            // Requires `Host` to be imported already; without this call the viewer's own imports
            // stay unfilled, because it is a child control rather than a part MEF composes
            // directly.
            AttributedModelServices.SatisfyImportsOnce(Host.CompositionContainer, _projectViewer);
        }
        #endregion

        #region Event Handlers
        void _projectViewer_ProjectSelectionCommitted(object sender, EventArgs e)
        {
            // A committed selection in the viewer ends the dialog exactly as the OK button does,
            // with `DialogOK` set to true.
            OnOK(null, null);
        }

        private void OnOK(object sender, RoutedEventArgs e)
        {
            // Set before `Close` so anything that runs as the window closes already sees the
            // result.
            DialogOK = true;
            Close();
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode",
            Justification = "_OKButton is used with XAML")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode",
            Justification = "_CloseButton is used with XAML")]
        private void OnClose(object sender, RoutedEventArgs e)
        {
            // Any close other than OK leaves the caller with `DialogOK` false.
            DialogOK = false;
            Close();
        }
        #endregion
    }
}
