using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Core.Platform;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Common;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.Composition;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Define the class <c>_identifier_</c>.
    /// </summary>
    public partial class MultipleSaveDirtyDialog : BaseWindow
    {
        /// <summary>
        /// Define the dependency property <c>_identifier_</c>.
        /// </summary>
        /// <seealso cref="GetValue(DependencyProperty)"/>
        /// <seealso cref="SetValue(DependencyProperty, Object)"/>
        public static readonly DependencyProperty UnsavedItemsProperty = DependencyProperty.Register("UnsavedItems", typeof(ObservableCollection<SaveDocumentItem>), typeof(MultipleSaveDirtyDialog), new PropertyMetadata(null));
        private ICompositionHost _host;

        /// <summary>
        /// Gets or sets the <c>_identifier_</c>.
        /// </summary>
        public bool Canceled { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="MultipleSaveDirtyDialog" /> class.
        /// </summary>
        /// <param name="project">Project.</param>
        /// <param name="items">Items.</param>
        /// <param name="host">Host.</param>
        public MultipleSaveDirtyDialog(Project project, IEnumerable<IReferencedFileProjectItem> items, ICompositionHost host)
        {
            _host = host;
            Canceled = true;
            Project = project;
            IDocumentManager documentManager = _host.CompositionContainer.GetExportedValue<IDocumentManager>();
            UnsavedItems = SaveDocumentItem.InitializeItems(items, documentManager);

            // All named elements in the InitializeComponent tree are available as members 
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the <c>_identifier_</c>.
        /// </summary>
        public Project Project { get; set; }

        /// <summary>
        /// Gets the <c>_identifier_</c>.
        /// </summary>
        public string ProjectName
        {
            get
            {
                // If project has been saved, use its storage path
                if (!String.IsNullOrEmpty(Project.StoragePath))
                {
                    return Project.StoragePath;
                }

                // Project has not yet been saved
                return Project.UntitledProjectName;
            }
        }

        /// <summary>
        /// Gets the <c>_identifier_</c>.
        /// </summary>
        public Visibility ProjectNameVisibility
        {
            get
            {
                IApplicationFeatureSet applicationFeatureSet = _host.GetExportedValueOrDefault<IApplicationFeatureSet>();

                // Hide the project name when the application does not show projects
                if (applicationFeatureSet != null && !applicationFeatureSet.ShowProjectRibbonTab)
                {
                    return Visibility.Collapsed;
                }

                if (Project.TransactionManager.IsDirty)
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Gets or sets the <c>_identifier_</c>.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
        public ObservableCollection<SaveDocumentItem> UnsavedItems
        {
            get
            {
                return GetValue(UnsavedItemsProperty) as ObservableCollection<SaveDocumentItem>;
            }
            set
            {
                SetValue(UnsavedItemsProperty, value);
            }
        }

        private void OnSaveAll(object sender, RoutedEventArgs e)
        {
            SaveAll();
        }

        internal void SaveAll()
        {
            // Close this dialog and unset the canceled property
            // indicating to the caller that they should proceed with
            // normal operation
            IDocumentManager documentManager = _host.CompositionContainer.GetExportedValue<IDocumentManager>();
            documentManager.SaveAll(success =>
            {
                if (success)
                {
                    Canceled = false;
                    Close();
                }
            });
        }

        private void OnDiscardAll(object sender, RoutedEventArgs e)
        {
            Canceled = false;
            Close();
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            Canceled = true;
            Close();
        }
    }
}
