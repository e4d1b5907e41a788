using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.SourceModel.Common;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.SilverlightSupport;
using NationalInstruments.Web.StorageServices;
using NationalInstruments.Web.StorageServices.Project;
using NationalInstruments.Web.StorageServices.Quota;

namespace NationalInstruments.Web.Projects
{
    /// <summary>
    /// Represents the web project viewer user control.
    /// </summary>
    public partial class WebProjectViewer : UserControl, INotifyPropertyChanged
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="NationalInstruments.Web.Projects.WebProjectViewer"/> class.
        /// </summary>
        public WebProjectViewer()
        {
            InitializeComponent();
            Unloaded += new RoutedEventHandler(WebProjectViewer_Unloaded);
        }

        // Don't animate loading on close of the dialog quickly
        private void WebProjectViewer_Unloaded(object sender, RoutedEventArgs e)
        {
            // The indeterminate progress animation is stopped when the control is unloaded, in
            // case a load is still pending.
            _progressBar.IsIndeterminate = false;
        }

        #endregion

        #region Fields

        private bool _canChangeStorageType;
        private bool _showStorageTypes;
        private ProjectServicesClient _client;
        private ObservableCollection<ProjectMetadata> _projectCollection;
        private QuotaData _quota;
        #endregion

        #region Properties

        /// <summary>
        /// Gets the currently selected or dragged project's <see cref="ProjectServicesClient"/>.
        /// </summary>
        public ProjectServicesClient Client
        {
            get { return _client; }
        }

        /// <summary>
        /// Gets the currently displayed collection of projects.
        /// </summary>
        public ObservableCollection<ProjectMetadata> ProjectCollection
        {
            get { return _projectCollection; }
        }

        /// <summary>
        /// Gets the data for overall, used and available quota for <see cref="Client"/>.
        /// </summary>
        public QuotaData Quota
        {
            get { return _quota; }
        }

        /// <summary>
        /// Gets or sets the currently selected project metadata object in terms of <see cref="StorageServices.ProjectMetadata"/>.
        /// </summary>
        public ProjectMetadata SelectedProject
        {
            get { return _Projects.SelectedItem as ProjectMetadata; }
            set
            {
                // A null value is ignored, so the grid selection cannot be cleared through this
                // property.
                if (value != null)
                {
                    _Projects.SelectedItem = value;
                }
            }
        }

        /// <summary>
        /// Gets the currently selected storage type object.
        /// </summary>
        public StorageTypeData SelectedStorageType
        {
            get { return _projectStorageLocation.SelectedItem as StorageTypeData; }
        }

        /// <summary>
        /// Gets or sets whether to show the storage managers list.
        /// </summary>
        public bool ShowStorageTypes
        {
            get { return _showStorageTypes; }
            set
            {
                _showStorageTypes = value;
                NotifyPropertyChanged("ShowStorageTypes");
            }
        }

        /// <summary>
        /// Gets or sets whether to allow changing of storage managers.
        /// </summary>
        public bool CanChangeStorageType
        {
            get { return _canChangeStorageType; }
            set
            {
                _canChangeStorageType = value;
                NotifyPropertyChanged("CanChangeStorageType");
            }
        }

        /// <summary>
        /// Gets or sets an error helper to use for error display.
        /// </summary>
        [Import]
        public WebProjectErrorHelper ErrorHelper { get; set; }

        /// <summary>
        /// Gets or sets the current application personality.
        /// </summary>
        [Import(AllowDefault = true)]
        public IApplicationFeatureSet AppPersonality { get; set; }

        /// <summary>
        /// Gets or sets a filtered collection of all discovered storage managers.
        /// </summary>
        [ImportMany]
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        public IEnumerable<Lazy<IStorageType, IStorageTypeInfo>> StorageTypes { get; set; }

        /// <summary>
        /// Gets a collection of display information for all the storage types.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<StorageTypeData> FilteredStorageTypes { get; private set; }

        /// <summary>
        /// Gets whether the dialog was closed by the user clicking OK, or by canceling or closing it.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "OK", Justification = "TODO")]
        public bool DialogOK { get; private set; }

        /// <summary>
        /// This event is fired when the user has committed to opening their project.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event EventHandler<EventArgs> ProjectSelectionCommitted;

        /// <summary>
        /// This event is fired when the selected project changes.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event EventHandler<EventArgs> ProjectSelectionChanged;

        /// <summary>
        /// Called when a property changes value.  This should only be used internally.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #endregion

        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Initializes this control.
        /// </summary>
        /// <param name="storageType">The storage type to be used or <c>null</c> to allow user selection from all available storage types.</param>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "StorageService", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "StorageService", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "IStorageType", Justification = "TODO")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "IStorageType", Justification = "TODO")]
        public void Initialize(IStorageType storageType)
        {
            ((BindingHelper)this.FindResource("self")).Value = this;

            // Enter on the dialog, Enter inside the grid, and a double-click on a row all commit
            // the current selection.
            KeyDown += new KeyEventHandler(OpenWebProjectDialog_KeyDown);
            _Projects.KeyEnterDown += new EventHandler<KeyEventArgs>(_Projects_KeyEnterDown);
            _Projects.MouseDoubleClickRow += new EventHandler<MouseButtonEventArgs>(_Projects_MouseDoubleClickRow);

            // The collection must exist before any reload, because ReloadProjectPanel clears and
            // fills it. Initialize must therefore run before ReloadProjectPanel.
            _projectCollection = new ObservableCollection<ProjectMetadata>();
            ((System.Windows.Data.CollectionViewSource)FindResource("_ProjectCollectionView")).Source = ProjectCollection;
            _Projects.SelectionChanged += new SelectionChangedEventHandler(_Projects_SelectionChanged);

            FilteredStorageTypes = new List<StorageTypeData>();
            // With no storage type given, every imported type allowed by the application
            // personality is offered. Types whose manager is not StorageService based are skipped
            // silently.
            if (storageType == null)
            {
                // StorageTypes and ErrorHelper are imports and must be composed before Initialize
                // is called.
                foreach (var pair in StorageTypes)
                {
                    var allowed = true;
                    if (AppPersonality != null)
                    {
                        allowed = AppPersonality.AllowStorageManager(pair.Metadata);
                    }
                    if (allowed)
                    {
                        var manager = pair.Value.CreateStorageManager() as StorageServiceStorageManager;
                        if (manager != null)
                        {
                            FilteredStorageTypes.Add(new StorageTypeData(pair.Value, pair.Metadata, manager.CreateProjectServicesClient()));
                        }
                    }
                }
                // Ascending weight puts the lowest-weight type first, and that first entry is
                // selected at the end of Initialize.
                FilteredStorageTypes.Sort((x, y) => x.Metadata.Weight.CompareTo(y.Metadata.Weight));
            }
            else
            {
                IStorageTypeInfo metadata = null;
                // The given type is matched against the imports by reference. When it is not among
                // them, metadata stays null.
                var matching = StorageTypes.Where(pair => pair.Value == storageType);
                if (matching.Count() > 0)
                {
                    metadata = matching.First().Metadata;
                }
                var manager = storageType.CreateStorageManager() as StorageServiceStorageManager;
                if (manager != null)
                {
                    FilteredStorageTypes.Add(new StorageTypeData(storageType, metadata, manager.CreateProjectServicesClient()));
                }
                else
                {
                    // A single explicit storage type must be StorageService based. Unlike the open
                    // case, it is not skipped.
                    throw new InvalidOperationException("IStorageType must be StorageService based");
                }
            }
            _projectStorageLocation.ItemsSource = FilteredStorageTypes;

            // The location list can be changed only when there is more than one choice. It is
            // still shown for a single type that reports quota.
            CanChangeStorageType = FilteredStorageTypes.Count > 1;
            ShowStorageTypes = CanChangeStorageType || FilteredStorageTypes.Count == 1 && FilteredStorageTypes[0].Client is IQuota;

            if (_projectStorageLocation.Items.Count > 0)
            {
                _projectStorageLocation.SelectedIndex = 0;
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        private void OnProjectStorageSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedStorageType is derived from the location list's selection, so bindings are
            // told here that it changed.
            NotifyPropertyChanged("SelectedStorageType");
            // Passing null selects the first project, if there is one, once the list loads.
            ReloadProjectPanel(null/*projectToSelect*/);
        }

        private void _Projects_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Trigger property changed event whenever the selection is changed from any source
            if (ProjectSelectionChanged != null)
            {
                ProjectSelectionChanged(this, EventArgs.Empty);
            }

            NotifyPropertyChanged("SelectedProject");
        }

        /// <summary>
        /// The original sender and arguments are passed on unchanged.
        /// </summary>
        private void OnProjectSelectionCommited(object sender, EventArgs e)
        {
            if (ProjectSelectionCommitted != null)
            {
                ProjectSelectionCommitted(sender, e);
            }
        }

        private void OpenWebProjectDialog_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                e.Handled = true;
                OnProjectSelectionCommited(this, EventArgs.Empty);
            }
        }

        private void _Projects_KeyEnterDown(object sender, KeyEventArgs e)
        {
            // This event is required to properly handle the enter key while the grid is focused
            e.Handled = true;
            OnProjectSelectionCommited(this, EventArgs.Empty);
        }

        private void _Projects_MouseDoubleClickRow(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            OnProjectSelectionCommited(this, EventArgs.Empty);
        }

        private class DeleteProjectState
        {
            public DeleteProjectState(IProjectProvider projectProvider, ProjectMetadata projectMetadata)
            {
                ProjectProvider = projectProvider;
                ProjectMetadata = projectMetadata;
            }

            public IProjectProvider ProjectProvider { get; private set; }

            public ProjectMetadata ProjectMetadata { get; private set; }
        }

        /// <summary>
        /// Reloads the project panel, trying to select a specific project first.
        /// </summary>
        /// <param name="projectToSelect">The project to try to select first.</param>
        public void ReloadProjectPanel(ProjectMetadata projectToSelect)
        {
            // Nothing happens when no storage type is selected.
            StorageTypeData typeData = _projectStorageLocation.SelectedItem as StorageTypeData;
            if (typeData != null)
            {
                // The current client is switched before the request is issued, and it is passed as
                // the user state, so the check inside the callback can match a response to the
                // client that made it.
                if (_client is IQuota)
                {
                    ((IQuota)_client).GetQuotaCompleted -= new EventHandler<GetQuotaCompletedEventArgs>(_client_GetQuotaCompleted);
                }
                _client = typeData.Client;

                _ProjectsPanel.Visibility = Visibility.Collapsed;
                _ProjectsLoadingPanel.Visibility = Visibility.Visible;
                _progressBar.IsIndeterminate = true;
                _ProjectsErrorPanel.Visibility = Visibility.Collapsed;

                // Quota values arrive only through this event, and _client_GetQuotaCompleted
                // writes them into whatever _quota is current at that time.
                if (_client is IQuota)
                {
                    ((IQuota)_client).GetQuotaCompleted += new EventHandler<GetQuotaCompletedEventArgs>(_client_GetQuotaCompleted);
                }

                ReloadQuotaInfo();
                _client.GetProjectsForCurrentUserAsync(
                    _client,
                    (e) =>
                    {
                        // Results are kept only if they belong to the client that is current now.
                        // If the user switched storage type while a request was pending, the older
                        // response is dropped, so it cannot overwrite the list for the newer
                        // selection.
                        if (e.UserState == _client)
                        {
                            // The list is cleared on both success and error, so a failed load
                            // never shows projects from a previous storage type.
                            _projectCollection.Clear();
                            _ProjectsLoadingPanel.Visibility = Visibility.Collapsed;
                            _progressBar.IsIndeterminate = false;
                            if (e.Error == null)
                            {
                                _ProjectsPanel.Visibility = Visibility.Visible;
                                _ProjectsErrorPanel.Visibility = Visibility.Collapsed;
                                var projectList = e.GetProjects();
                                _projectCollection.AddRange(projectList);

                                // Quota is fetched again after the project list loads, in addition
                                // to the fetch made before the request.
                                ReloadQuotaInfo();

                                // A requested project is matched by Id, not by reference. If it is
                                // absent, nothing is selected: the first row is picked only when
                                // no project was requested.
                                if (projectToSelect != null)
                                {
                                    var toSelect = projectList.Where(proj => proj.Id == projectToSelect.Id).FirstOrDefault();
                                    if (toSelect != null)
                                    {
                                        SelectedProject = toSelect;
                                        // This assumes the grid has at least one column.
                                        _Projects.ScrollIntoView(toSelect, _Projects.Columns[0]);
                                    }
                                }
                                else if (_projectCollection.Count > 0)
                                {
                                    _Projects.SelectedIndex = 0;
                                }

                                // Focus moves to the grid so the Enter key commits the selection
                                // without an extra click.
                                _Projects.Focus();
                            }
                            else
                            {
                                _ProjectsPanel.Visibility = Visibility.Collapsed;
                                _ProjectsErrorPanel.Visibility = Visibility.Visible;
                                var errorInfo = ErrorHelper.GetErrorMessage(e.Error);
                                _ProjectsErrorPanel.DataContext = errorInfo;
                                _ProjectsErrorPanel.Focus();
                            }
                        }
                    }
                    );
            }
        }

        /// <summary>
        /// Reloads the quota information.
        /// </summary>
        public void ReloadQuotaInfo()
        {
            if (_client is IQuota)
            {
                IQuota client = (IQuota)_client;
                _ProjectsQuotaPanel.Visibility = Visibility.Visible;

                // A fresh QuotaData is created on every reload and rebound through the "quota"
                // resource. The flag records whether the client also supports increasing quota.
                _quota = new QuotaData(_client is IQuotaIncrease);
                ((BindingHelper)this.FindResource("quota")).Value = _quota;

                // The result is delivered to _client_GetQuotaCompleted through the
                // GetQuotaCompleted event.
                client.GetQuotaAsync(null);
            }
            else
            {
                // Clients without quota support hide the quota panel.
                _ProjectsQuotaPanel.Visibility = Visibility.Collapsed;
            }
        }

        private void _client_GetQuotaCompleted(object sender, GetQuotaCompletedEventArgs e)
        {
            // On error the values are left as they are in the QuotaData created by the last
            // ReloadQuotaInfo.
            if (e.Error == null)
            {
                // Byte counts are shown as fractional megabytes. For example, 5767168 bytes /
                // 1048576 = 5.5 MB.
                _quota.AvailableQuotaMB = e.AvailableQuotaBytes / (1024 * 1024.0);
                _quota.TotalQuotaMB = e.TotalQuotaBytes / (1024 * 1024.0);
                _quota.UsedQuotaMB = e.UsedQuotaBytes / (1024 * 1024.0);
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        private void IncreaseQuota_Click(object sender, RoutedEventArgs e)
        {
            IQuotaIncrease client = _client as IQuotaIncrease;
            if (client != null && _quota != null)
            {
                long quota;
                // The new quota is requested in bytes. Below 20 MB total, a flat 20 MB (20971520
                // bytes) is asked for. Otherwise the current total is doubled: for example, 50 MB
                // becomes 100 * 1048576 = 104857600 bytes.
                if (_quota.TotalQuotaMB < 20)
                {
                    quota = 20 * 1024 * 1024;
                }
                else if (_quota.TotalQuotaMB < 562949953421312.0)
                {
                    quota = Convert.ToInt64(_quota.TotalQuotaMB * 2 * 1024 * 1024);
                }
                else
                {
                    // Totals at or above the threshold request a fixed 1024 * 1024 * 1024 =
                    // 1073741824 bytes instead of doubling.
                    quota = 1024 * 1024 * 1024;
                }

                client.IncreaseQuota(quota);
                ((IQuota)client).GetQuotaAsync(null);
            }
        }
    }

    /// <summary>
    /// Provides additional storage manager IDs for standalone tasks.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "IDs", Justification = "TODO")]
    public static class WebStorageTypeIDs
    {
        /// <summary>
        /// The RalneLor storage service back end identifier.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Ni", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        public static readonly Guid RalneLorStorageID = new Guid("{4C3BB88A-4DF2-46EA-AFF4-A2070281AA03}");

        /// <summary>
        /// The Silverlight isolated storage back end identifier.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        public static readonly Guid IsolatedStorageID = new Guid("{7A3B8D2F-BF21-46E8-A9F4-41C38C3474B9}");
    }

    /// <summary>
    /// Error message resources used for displaying errors.
    /// </summary>
    public static class WebProjectResources
    {
        /// <summary>
        /// An internal storage server error occurred.
        /// </summary>
        public const string InternalError = "InternalError";

        /// <summary>
        /// There was a project compilation error.
        /// </summary>
        public const string CompilationError = "CompilationError";

        /// <summary>
        /// The user is not authorized to view or edit the project.
        /// </summary>
        public const string NotAuthorized = "NotAuthorized";

        /// <summary>
        /// The desktop cannot connect to the storage server.
        /// </summary>
        public const string ConnectionError = "ConnectionError";

        /// <summary>
        /// The user does not have beta access.
        /// </summary>
        public const string NoBetaAccess = "NoBetaAccess";
    }
}
