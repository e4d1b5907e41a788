/*
 * View model for a MatlabDefinition. It builds and populates the source data source when
 * constructed, and creates the table view model lazily on first access. It observes the
 * definition's icon and turns model changes into property notifications. It also adds entry points
 * in user transactions and shows alerts on the document during MATLAB calls, using a single fixed
 * alert id.
 */
using System;
using System.Windows.Media;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ExternalCode.Design;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Restricted.Matlab.SourceModel;
using NationalInstruments.SourceModel;
using Res = NationalInstruments.Restricted.Matlab.Resources.LocalizedStrings;

namespace NationalInstruments.Restricted.Matlab.Design
{
    /// <summary>
    /// MatlabViewModel
    /// </summary>
    public class MatlabViewModel : ElementViewModel
    {
        #region Constructor

        /// <summary>
        /// Constructor for MatlabViewModel.
        /// </summary>
        /// <param name="definition">LibraryDefinition this vm derives from. </param>
        public MatlabViewModel(ExternalLibraryDefinition definition) : base(definition)
        {
            var dataSource = new MatlabDataSource(definition);
            // The data source is populated eagerly, so its rows already exist when the lazy table
            // view model is built.
            dataSource.PopulateSourceTable();

            // The lambda captures the populated dataSource; the MatlabTableViewModel is created
            // only on the first read of TableViewModel.
            _sourceTableViewModel = new Lazy<ExternalLibraryTableViewModel>(() => new MatlabTableViewModel(dataSource));

            // Registering as an observer of the icon is what lets ModelPropertyChanged receive
            // changes made on the icon element.
            NotificationManager.AddObserver(MatlabDefinition.Icon, this);
        }

        #endregion

        #region Delegate Handlers and Callbacks
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // A path change raises notifications for PlatformSpecificPathToLibrary and
            // MatlabFunctionName, so bindings re-read both from MatlabDefinition.
            if (propertyName == "PlatformAgnosticPathToLibrary")
            {
                NotifyPropertyChanged(nameof(PlatformSpecificPathToLibrary));
                NotifyPropertyChanged(nameof(MatlabFunctionName));

            }
            // Compares against the current Icon instance, so only changes on that element raise
            // the Icon notification.
            if (modelElement == MatlabDefinition.Icon)
            {
                NotifyPropertyChanged(nameof(Icon));
            }
        }

        #endregion

        #region Commands to add new functions

        public void AddMatlabEntryPoint(string userFacingName)
        {
            // Falls back to userFacingName when the function name is null or empty; for example,
            // with an empty name and "foo", the entry point is added as "foo".
            string matlabFunctionName = MatlabFunctionName;
            if (string.IsNullOrEmpty(matlabFunctionName))
            {
                matlabFunctionName = userFacingName;
            }
            // The transaction label is not localized, and the entry point is added only if Commit
            // is reached.
            using (var transaction = MatlabDefinition.TransactionManager.BeginTransaction("Add matlab entry point: ".NotLocalized() + matlabFunctionName, TransactionPurpose.User))
            {
                MatlabDefinition.AddMatlabEntryPoint(matlabFunctionName);
                transaction.Commit();
            }
            
        }

        #endregion

        #region Public Member Properties

        #region ViewTable

        public ExternalLibraryTableViewModel TableViewModel => _sourceTableViewModel?.Value;

        /// <summary>
        /// Property to give us to access the underlying MatlabDefinition.
        /// </summary>
        public MatlabDefinition MatlabDefinition => (MatlabDefinition)Element;

        public string MatlabFunctionName => MatlabDefinition.MatlabFunctionName;

        public Icon Icon => MatlabDefinition.Icon;
        #endregion

        #region Definiton Properties

        /// <summary>
        /// Disambiguates the underlying definition so that the Definition editor may display a title with
        /// the type of the definition and its path.
        /// </summary>
        public string PlatformSpecificPathToLibrary
        {
            get
            {
                // An empty path shows a localized placeholder wrapped in angle brackets instead of
                // an empty string.
                if (string.IsNullOrEmpty(MatlabDefinition.PlatformSpecificPathToLibrary))
                {
                    return "<" + Res.MatlabViewModel_DefaultFilePath + ">";
                }
                return MatlabDefinition.PlatformSpecificPathToLibrary;
            }
            set
            {
                // The setter compares against the stored definition value, not the placeholder,
                // and skips the transaction when the value is unchanged.
                if (MatlabDefinition.PlatformSpecificPathToLibrary != value)
                {
                    MatlabDefinition.TransactionManager.TransactUser("Changing the MATLAB file path", // don't localize
                        () => MatlabDefinition.PlatformSpecificPathToLibrary = value);
                }
            }
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Exposes access to the activity manager scheduler.
        /// </summary>
        internal IScheduledActivityManager ActivityManager
        {
            get
            {
                // Fetched from the host once and cached in _activityManager, so later reads reuse
                // it.
                if (_activityManager == null)
                {
                    _activityManager = Host.GetSharedExportedValue<IScheduledActivityManager>();
                }
                return _activityManager;
            }
        }
        #endregion

        internal void OnMatlabCallBegin()
            => ShowMatlabAlert(icon: null, message: Res.MatlabDocumentAlert_Opening, details: null);

        private void ShowMatlabAlert(ImageSource icon, string message, string details)
        {
            // The old alert is removed before the new one is added, so at most one alert with
            // MatlabAlertId is shown at a time.
            DocumentEditor.Document.RemoveAlert(MatlabAlertId);
            DocumentEditor.Document.AddAlert(
                a_icon: icon,
                a_message: message,
                a_details: details,
                a_id: MatlabAlertId,
                a_helpUri: null,
                a_closeBehavior: AlertCloseBehavior.Close
            );
        }

        internal void OnMatlabCallComplete(string message, string details)
        {
            // An empty or null message clears the alert and returns; any other message replaces it
            // with a warning alert that carries the details.
            if (string.IsNullOrEmpty(message)) {
                DocumentEditor.Document.RemoveAlert(MatlabAlertId);
                return;
            }

            ShowMatlabAlert(
                icon: DocumentAlertIcons.Warning,
                message: message,
                details: details
            );
        }

        #endregion

        #region Member Variables
        private readonly Lazy<ExternalLibraryTableViewModel> _sourceTableViewModel;
        /// <summary>
        /// A fixed id, so that alerts added by separate calls can be found and replaced.
        /// </summary>
        static private readonly Guid MatlabAlertId = new Guid("{219E1C64-F3E1-46E6-ABA3-88D92A23996B}");
        private IScheduledActivityManager _activityManager;
        #endregion
    }
}
