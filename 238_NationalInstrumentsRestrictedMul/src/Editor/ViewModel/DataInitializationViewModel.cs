using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel;
using ViewModelBase = NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel.ViewModelBase;
using NationalInstruments.Restricted.MultirateDiagram.Editor.Controls;
using NationalInstruments.Restricted.MultirateDiagram.Editor.Core;
using NationalInstruments.Restricted.MultirateDiagram.Editor.Dialogs;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System.Linq.Expressions;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel
{
	/// <summary>
	/// View model for data initialization. Allows the user to populate the optional initial values
	/// of a signal through the configuration pane, either through manual data entry or from a data file.
	/// </summary>
	public class DataInitializationViewModel : ViewModelBase
	{
		private DataPreviewToolTipControl _dataPreviewToolTip;
		private PlotFormat _plotFormat = PlotFormat.Undefined;
		private ShellButton _editManualDataButton;

		/// <summary>
		/// The command for editing data
		/// </summary>
		public ShellRelayCommand EditManualDataCommand { get; }

        /// <summary>
        /// Constructor for data initialization view model
        /// </summary>
        /// <param name="dataInitialization">associated data initialization</param>
        public DataInitializationViewModel(IDataInitialization dataInitialization)
            : this(dataInitialization, false)
        {
        }

        /// <summary>
        /// Constructor for data initialization view model
        /// </summary>
        /// <param name="dataInitialization">associated data initialization</param>
        /// <param name="requiresTransactionsOnSet">Whether or not to set the data initialization inside a transactions</param>
        public DataInitializationViewModel(IDataInitialization dataInitialization, bool requiresTransactionsOnSet)
            : this(dataInitialization.ToEnumerable(), requiresTransactionsOnSet)
        {
        }

        /// <summary>
        /// Constructor for data initialization view model
        /// </summary>
        /// <param name="dataInitializations">associated data initializations</param>
        /// <param name="requiresTransactionsOnSet">Whether or not to set the data initialization inside a transactions</param>
        public DataInitializationViewModel(IEnumerable<IDataInitialization> dataInitializations, bool requiresTransactionsOnSet)
        {
            DataInitializations = dataInitializations.ToArray();
            // First() throws on an empty sequence, so at least one initialization is required. The
            // master alone drives visibility, preview, plot format and the edit dialog.
            MasterDataInitialization = DataInitializations.First();
            RequiresTransactionsOnSet = requiresTransactionsOnSet;
            EditManualDataCommand = new ShellRelayCommand(OnEditManualData)
            {
                LabelTitle = LocalizedStrings.DataInitializationViewModel_DataInitializationViewModel_EditManuaData
            };
            // Change notifications are bound to the master only, so edits made directly on the
            // other initializations raise nothing here.
            PropertyBinder.BindPropertyChange(MasterDataInitialization, dataInitialization => dataInitialization.Data, nameof(ManualData));
            PropertyBinder.BindPropertyChange(MasterDataInitialization, dataInitialization => dataInitialization.PreviewData, nameof(PreviewData));
            PropertyBinder.BindPropertyChange(MasterDataInitialization, dataInitialization => dataInitialization.DataFile, SharedPropertyNames.DataFilePropertyName);
            PropertyBinder.AddPropertyChangeAction(MasterDataInitialization, dataInitialization => dataInitialization.DataSource, OnDataSourceChanged);
            PropertyBinder.AddPropertyChangeAction(MasterDataInitialization, dataInitialization => dataInitialization.DataType, OnDataTypeChanged);
            PropertyBinder.AddPropertyChangeAction(MasterDataInitialization, dataInitialization => dataInitialization.PreviewData, OnPreviewDataChanged);
        }

		/// <summary>
		/// Binds the ShellButton to the proper command and sets the content
		/// </summary>
		/// <param name="editManualDataButton">edit manual data ShellButton</param>
		public void BindEditManualDataButton(ShellButton editManualDataButton)
		{
			editManualDataButton.Command = EditManualDataCommand;
			// The button is kept because it is passed as the first argument to the numeric data
			// editor dialog.
			editManualDataButton.Content = "...";
            _editManualDataButton = editManualDataButton;
		}

		/// <summary>
		/// Property for the data source
		/// </summary>
		public DataSourceType DataSource
		{
			get
			{
                DataSourceType? commonValue = DataInitializations.GetCommonValue(dataInitialization => dataInitialization.DataSource);
                // A null common value is shown as Invalid rather than as a real source.
                return !commonValue .HasValue ? DataSourceType.Invalid : commonValue.GetValueOrDefault();
			}
            set
            {
                SetPropertyValue(value, (dataInitialization, propertyValue) => dataInitialization.DataSource = propertyValue, dataInitialization => dataInitialization.DataSource);
            }
		}

		/// <summary>
		/// Property used to give hints on the appropriate plot format to use for the data preview tool tip.
		/// </summary>
		public PlotFormat PlotFormat
		{
            get { return _plotFormat; }
            private set
		    {
		        // Repeated sets of the same format skip the tooltip resize and the notification.
		        if (value == _plotFormat)
                    return;

		        _plotFormat = value;
                _dataPreviewToolTip?.UpdateSize(_plotFormat);
                NotifyPropertyChanged(nameof(PlotFormat));
		    }
		}

		/// <summary>
		/// Property for the manual data
		/// </summary>
		public string ManualData
		{
            // A null common item is shown as an empty string, so the editor and dialog always get
            // non-null text.
            get { return EnumerableHelper.GetCommonItem(DataInitializations, dataInitialization => dataInitialization.Data) ?? string.Empty; }
			set
			{
                SetPropertyValue(value, 
                    (dataInitialization, propertyValue) =>
                    {
                        // Setting data also switches every initialization to the Manual source,
                        // data first, then source.
                        dataInitialization.Data = propertyValue;
                        dataInitialization.DataSource = DataSourceType.Manual; 
                    }, 
                    dataInitialization => dataInitialization.Data);
			}
		}

        /// <summary>
        /// Property for the data file
        /// </summary>
        public QualifiedName DataFile
        {
            get { return QualifiedName.Parse(EnumerableHelper.GetCommonItem(DataInitializations, dataInitialization => dataInitialization.DataFile)); }
            set
            {
                // An unchanged value does not start file selection, which reports the chosen file
                // back through OnFileSelected.
                if (value != DataFile)
                {
                    ProjectRelativeFiles.ProcessFileSelection(this, DataFiles, value, Host, OnFileSelected,
                        SharedPropertyNames.DataFilePropertyName,
                        LocalizedStrings.DataInitializationViewModel_BrowseFile_Title,
                        CsvConstants.FileNameFilterDescription);
                }
            }
        }

        private void OnFileSelected(QualifiedName csvFile)
        {
            // The file is stored in its encoded form, and that encoded string is what
            // SetPropertyValue compares against.
            SetPropertyValue(csvFile.ToEncodedString(), 
                (dataInitialization, propertyValue) =>
                {
                    dataInitialization.DataFile = propertyValue;
                    dataInitialization.DataSource = DataSourceType.DataFile; 
                }, 
                dataInitialization => dataInitialization.DataFile);
        }

        /// <summary>
        /// Property to hide the manual data control visibility when not in use
        /// </summary>
        public Visibility ManualDataVisibility
        {
            // Both visibilities follow the master's source, not the common value shown by
            // DataSource.
            get { return GeneralUtilities.ToVisibility(MasterDataInitialization.DataSource == DataSourceType.Manual); }
        }

        /// <summary>
        /// Property to hide the data file control visibility when not in use
        /// </summary>
        public Visibility DataFileVisibility
        {
            get { return GeneralUtilities.ToVisibility(MasterDataInitialization.DataSource == DataSourceType.DataFile); }
        }

		/// <summary>
		/// Property used to dispay a view of the initial data as a graph
		/// </summary>
		public object ToolTip
		{
			get
			{
				var populatedData = false;
			    // The tooltip appears only when every initialization matches the master. For a
			    // file source each must also name a non-empty file. An Invalid (mixed) source
			    // never shows one.
			    switch (DataSource)
				{
				    case DataSourceType.Manual:
                        populatedData = AllValuesEqual(MasterDataInitialization.Data, di => di.Data);
                        break;
                    case DataSourceType.DataFile:
                        populatedData = AllValuesEqual(MasterDataInitialization.DataFile, di => di.DataFile, di => !string.IsNullOrEmpty(di.DataFile));
                        break;
				}

			    return populatedData 
                    ? _dataPreviewToolTip 
                    : null;
            }
		}

        /// <summary>
        /// Returns the data used for preview purposes
        /// </summary>
        public IMultipleFormatPlotData PreviewData
        {
            get { return MasterDataInitialization.PreviewData; }
        }

        /// <summary>
        /// Returns the list of data files in project
        /// </summary>
        public ProjectFilesListLookupCollection DataFiles => ProjectRelativeFiles.ListOfFilesInProject(
            MasterDataInitialization.AsElement, 
            CsvConstants.DefaultFileExtension);

        private IDataInitialization MasterDataInitialization { get; }
        private IEnumerable<IDataInitialization> DataInitializations { get; }
        private bool RequiresTransactionsOnSet { get; }
        private ICompositionHost Host => MasterDataInitialization.AsElement.Host;

        /// <summary>
        /// Set an arbitrary property and transact if modified and needed
        /// </summary>
        /// <typeparam name="T">The type of the property</typeparam>
        /// <param name="newValue">The new value for the property</param>
        /// <param name="propertySetter">The property setter delegate</param>
        /// <param name="propertyGetter">The property getter delegate</param>
        private void SetPropertyValue<T>(T newValue, Action<IDataInitialization, T> propertySetter, Func<IDataInitialization, T> propertyGetter)
        {
            // When all initializations already hold the value, nothing is set, so no empty
            // transaction or redundant notifications occur.
            if (!AllValuesEqual(newValue, propertyGetter))
            {
                // Without RequiresTransactionsOnSet the setters run with no transaction of their
                // own.
                var transaction = RequiresTransactionsOnSet 
                    ? MasterDataInitialization.TransactionManager.BeginTransaction("Set Data Initialization Property", TransactionPurpose.User) 
                    : null;
                // All initializations are set inside the one transaction, so the change is a
                // single commit.
                DataInitializations.SafeForEach(dataInitialization => propertySetter(dataInitialization, newValue));
                transaction?.Commit();
            }
        }

        /// <summary>
        /// Check if all data initializations have the specified value
        /// </summary>
        /// <typeparam name="T">The property type of the value to check</typeparam>
        /// <param name="compareValue">The value to compare to</param>
        /// <param name="propertyGetter">The property getter delegate</param>
        /// <returns></returns>
        private bool AllValuesEqual<T>(T compareValue, Func<IDataInitialization, T> propertyGetter)
        {
            return DataInitializations.All(dataInitialization => EqualityComparer<T>.Default.Equals(propertyGetter(dataInitialization), compareValue));
        }

        /// <summary>
        /// Check if all data initializations have the specified value,
        /// Only consider initializations that have a valid condition specified
        /// </summary>
        /// <typeparam name="T">The property type of the value to check</typeparam>
        /// <param name="compareValue">The value to compare to</param>
        /// <param name="propertyGetter">The property getter delegate</param>
        /// <param name="isValid">Delegate that must evaluate to Valid before property has value comparison</param>
        private bool AllValuesEqual<T>(T compareValue, Func<IDataInitialization, T> propertyGetter, Func<IDataInitialization, bool> isValid)
        {
            // Validity is tested before comparing, and one invalid initialization makes the result
            // false.
            return DataInitializations.All(dataInitialization => isValid(dataInitialization) && propertyGetter(dataInitialization).Equals(compareValue));
        }

        private void OnDataSourceChanged(DataSourceType dataSource)
        {
            NotifyPropertyChanged(nameof(DataFileVisibility));
            NotifyPropertyChanged(nameof(ManualDataVisibility));
            NotifyPropertyChanged(SharedPropertyNames.DataSourcePropertyName);
        }

        private void OnDataTypeChanged(ValriTor type)
        {
            // Unset is checked before IsComplex. Unset and every non-complex type both give Real.
            PlotFormat = type != ValriTor.Unset && type.IsComplex() ? PlotFormat.Complex : PlotFormat.Cartesian;
        }

        private void OnPreviewDataChanged(IMultipleFormatPlotData previewData)
        {
            // A new tooltip is built for each preview change. Raising ToolTip makes bindings fetch
            // this latest instance.
            _dataPreviewToolTip = new DataPreviewToolTipControl(previewData);
            NotifyPropertyChanged(SharedPropertyNames.ToolTipPropertyName);
        }

        private void OnEditManualData(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // A fixed-size signal is edited at exactly NumberOfElements. Otherwise
            // MaxNumberOfElements is passed as the upper bound.
            var dataLength = MasterDataInitialization.FixedSize
                ? MasterDataInitialization.NumberOfElements
                : MasterDataInitialization.MaxNumberOfElements;
            var newData = NumericDataEditorDialog.EditNumericData(_editManualDataButton, MasterDataInitialization.DataType, ManualData, dataLength, MasterDataInitialization.FixedSize);
            // A null result leaves the data untouched. A non-null one also switches the source to
            // Manual through the setter.
            if (newData != null)
            {
                ManualData = newData;
            }
        }
	}
}
