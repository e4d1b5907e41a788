using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.SourceModel;
using System.ComponentModel.Composition;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.SourceModel;
using System.Collections.Specialized;
using System.ComponentModel;
using NumericPointerViewModel = NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer.NumericPointerViewModel;

namespace NationalInstruments.Controls.Design
{
	/// <summary>
	/// Implements INotifyPropertyChanged.
	/// </summary>
	public sealed class NumericPointerTextLabelsEditorDataModel : INotifyPropertyChanged, IModelObserver
	{
		#region Private member

		private static readonly Tuple<CustomDivisionError, CustomDivision> _noErrorInfo = new Tuple<CustomDivisionError, CustomDivision>(CustomDivisionError.NoError, null);
		private readonly NumericPointerModel _numericPointerModel;
		private readonly NumericPointerViewModel _numericPointerViewModel;
		private readonly ISelectorNumericOperations _ops;
		private readonly List<DependencyPropertyListener> _listeners = new List<DependencyPropertyListener>();
		private ObservableCollection<CustomDivision> _editableLabelInfoItems;
		private string _error;
		private Visibility _editorVisibility;
		private System.ComponentModel.ICollectionView _dataModelCollectionView;
		private SortDescriptionCollection _valueSortDescriptions;
		private ICommand _deleteItemCommand;
		private ICommand _addItemCommand;
		private ICommand _updateModelElementsCommand;

		/// <summary>
		/// Attached property to get the data model from a <see cref="T:System.Windows.Controls.TextBox"/> instance
		/// used to track the Index by <see cref="T:NationalInstruments.Controls.NumericPointer"/> custom divisions.
		/// </summary>
		public static readonly DependencyProperty NumericTextLabelItemsIndexerProperty =
			DependencyProperty.RegisterAttached("NumericTextLabelItemsIndexer", typeof(NumericPointerTextLabelsEditorDataModel), typeof(NumericPointerTextLabelsEditorDataModel),
			new PropertyMetadata(OnNumericTextLabelItemsIndexerChanged));

		#endregion

		/// <summary>
		/// Overloaded. Initializes a new instance of the <see cref="T:NumericPointerTextLabelsEditorDataModel"/> class.
		/// </summary>
		/// <param name="viewModel">The view model to create the instance with.</param>
		public NumericPointerTextLabelsEditorDataModel(NumericPointerViewModel viewModel)
		{
			_numericPointerViewModel = viewModel;
			_numericPointerModel = (NumericPointerModel)viewModel.Model;
			_ops = SelectorHelpers.GetSelectorControlOperations(_numericPointerModel.ValueType);

			// Initialize the custom column visibility using the EnableTextLabels property.
			_editorVisibility = _numericPointerModel.EnableTextLabels ? Visibility.Visible : Visibility.Collapsed;

			_numericPointerModel.GetModelNotificationManager().AddObserver(_numericPointerModel, this);
			_numericPointerViewModel.BackingCustomDivisions.CollectionChanged += OnViewModelBackingCustomDivisionsChanged;
		}

		#region Indexer Support Methods

		/// <summary>
		/// Returns a <see cref="T:NationalInstruments.Controls.Design.NumericPointerTextLabelsEditorDataModel"/>
		/// used to track the Index values for <see cref="T:NationalInstruments.Controls.NumericPointer"/> custom divisions.
		/// </summary>
		/// <param name="element">The <see cref="System.Windows.Controls.TextBox"/> instance to query.</param>
		/// <returns>The <see cref="NumericPointerTextLabelsEditorDataModel"/> used to track the Index values for <see cref="T:NationalInstruments.Controls.NumericPointer"/> custom divisions.</returns>
		public static NumericPointerTextLabelsEditorDataModel GetNumericTextLabelItemsIndexer(TextBox element)
		{
			return (NumericPointerTextLabelsEditorDataModel)element.GetValue(NumericTextLabelItemsIndexerProperty);
		}

		/// <summary>
		/// Sets the NumericTextLabelItemsIndexer attached property for a <see cref="T:System.Windows.Controls.TextBox"/> used
		/// to track the Index values corresponding to a custom divisions  in a <see cref="T:NationalInstruments.Controls.NumericPointer"/>.
		/// </summary>
		/// <param name="element">The <see cref="System.Windows.Controls.TextBox"/> instance to set.</param>
		/// <param name="value">The value of the attached property.</param>
		public static void SetNumericTextLabelItemsIndexer(TextBox element, NumericPointerTextLabelsEditorDataModel value)
		{
			element.SetValue(NumericTextLabelItemsIndexerProperty, value);
		}

		/// <summary>
		/// The <see cref="T:DependencyPropertyChangedEventHandler"/> for when the NumericTextLabelItemsIndexer property has changed.
		/// </summary>
		/// <param name="d">Object on which the property has changed.</param>
		/// <param name="e">Event arguments for the event.</param>
		private static void OnNumericTextLabelItemsIndexerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			TextBox element = (TextBox)d;
			NumericPointerTextLabelsEditorDataModel dataModel = (NumericPointerTextLabelsEditorDataModel)e.NewValue;
			// The handler is always removed first, so setting the property again never adds it
			// twice, and clearing it leaves no handler attached.
			element.DataContextChanged -= OnIndexDataContextChanged;
			if (dataModel != null)
			{
				element.DataContextChanged += OnIndexDataContextChanged;
				UpdateIndexTextBoxValue(element, dataModel);
			}
		}

		private static void OnIndexDataContextChanged(object sender, DependencyPropertyChangedEventArgs args)
		{
			TextBox element = (TextBox)sender;
			UpdateIndexTextBoxValue(element, GetNumericTextLabelItemsIndexer(element));
		}

		private static void UpdateIndexTextBoxValue(TextBox textBox, NumericPointerTextLabelsEditorDataModel dataModel)
		{
			CustomDivision division = textBox.DataContext as CustomDivision;
			if (dataModel != null && division != null)
			{
				// The row index comes from the sorted view, so the number in the text box follows
				// the displayed order rather than the order of the underlying collection.
				var collectionView = dataModel.SortedValueCollectionView as System.Windows.Data.ListCollectionView;
				int indexValue = collectionView.IndexOf(division);
				textBox.Text = indexValue.ToString(CultureInfo.CurrentCulture);
			}
		}

		#endregion Indexer Support Methods

		#region Properties

		/// <summary>
		/// Gets the <see cref="T:System.ComponentModel.SortDescription"/> to be used when sorting the data prior to editing.
		/// </summary>
		public SortDescriptionCollection ValueSortDescriptions
		{
			get
			{
				if (_valueSortDescriptions == null)
				{
					// Always sort the data model by the x-values when displaying the data.
					_valueSortDescriptions = new SortDescriptionCollection();
					// Sort descending when a linear scale is inverted or a radial arc has a
					// positive sweep angle, so the rows follow the order the labels appear along
					// the scale; otherwise sort ascending.
					var descendingScaleArc =
						(_numericPointerModel is LinearNumericPointerModel linearModel && linearModel.IsInverted)
						|| (_numericPointerModel is RadialNumericPointerModel radialModel && radialModel.ScaleArc.SweepAngle > 0);
					_valueSortDescriptions.Add(new SortDescription("Value", descendingScaleArc ? ListSortDirection.Descending : ListSortDirection.Ascending));
				}
				return _valueSortDescriptions;
			}
		}

		/// <summary>
		/// Gets the <see cref="T:System.Windows.Data.CollectionViewSource"/> to be used when showing the 
		/// <see cref="T:NumericPointer"/> custom divisions.  The view is used to control the sorting/filtering of the
		/// NumericPointer custom divisions that are to be shown.
		/// </summary>
		public System.ComponentModel.ICollectionView SortedValueCollectionView
		{
			get
			{
				if (_dataModelCollectionView == null)
				{
					// Setup the collection view for sorting.
					_dataModelCollectionView = System.Windows.Data.CollectionViewSource.GetDefaultView(EditableLabelInfoItems);
					// The default view is shared by everything bound to this collection, so its
					// existing sort is replaced with the one computed here.
					_dataModelCollectionView.SortDescriptions.Clear();
					_dataModelCollectionView.SortDescriptions.AddRange(ValueSortDescriptions);
				}
				return _dataModelCollectionView;
			}
		}

		/// <summary>
		/// Gets the collection of custom divisions that can be edited.
		/// </summary>
		public ObservableCollection<CustomDivision> EditableLabelInfoItems
		{
			get
			{
				// Built lazily and only once the model has an owner; until then this property
				// returns null.
				if (_editableLabelInfoItems == null && _numericPointerModel != null && _numericPointerModel.Owner != null)
				{
					_editableLabelInfoItems = new ObservableCollection<CustomDivision>();
					foreach (CustomDivision division in _numericPointerViewModel.BackingCustomDivisions)
					{
						_editableLabelInfoItems.Add(division);

						// register corresponding LabeledDivisions.LabelPresenter changing to track the
						// change of custom division label
						var propertyListener = new DependencyPropertyListener(division, CustomDivision.ValueProperty);
						propertyListener.Changed += OnCustomDivisionPropertyChanged;
						_listeners.Add(propertyListener);

						var propertyListener2 = new DependencyPropertyListener(division, ScaleLabeledDivisions.LabelPresenterProperty);
						propertyListener2.Changed += OnCustomDivisionPropertyChanged;
						_listeners.Add(propertyListener2);
					}
					ValidateData();
				}
				return _editableLabelInfoItems;
			}
		}

		/// <summary>
		/// Gets the error tooltip for the data grid/text box pair.
		/// </summary>
		public string Error
		{
			get { return _error; }

			private set
			{
				if (_error != value)
				{
					_error = value;
					RaisePropertyChanged("Error");
				}
			}
		}

		/// <summary>
		/// Gets the Boolean value that indicates whether the pointer editor controls should be shown.
		/// </summary>
		public Visibility EditorVisibility
		{
			get { return _editorVisibility; }

			private set
			{
				if (_editorVisibility != value)
				{
					_editorVisibility = value;
					RaisePropertyChanged("EditorVisibility");
				}
			}
		}

		#endregion

		#region Methods

		// Clears the observers.
		public void RemoveObservers()
		{
			var element = _numericPointerModel;
			var manager = element.GetModelNotificationManager();
			// The manager may be null, so only this call is guarded.
			manager?.RemoveObserver(element, this);
			foreach (var listener in _listeners)
			{
				listener.Changed -= OnCustomDivisionPropertyChanged;
			}
			_listeners.Clear();
			if (_numericPointerViewModel != null)
			{
				_numericPointerViewModel.BackingCustomDivisions.CollectionChanged -= OnViewModelBackingCustomDivisionsChanged;
			}
		}

		/// <summary>
		/// Did we already hit the edge of the value domain by adding one
		/// more item above/below?
		/// </summary>
		public bool CanAddMoreItems(int lastIndex)
		{
			lastIndex++; // Check for what the new last index will be.
			// The index is taken one past the last and converted to the value type and back. If
			// the round trip changes the number, the type cannot hold another index; for a byte
			// type the index 256 comes back as a different number.
			var conversionResult = Convert.ToInt32(ConvertIndexValue(_numericPointerModel.ValueType, lastIndex), CultureInfo.CurrentCulture);
			var addAllowed = lastIndex == conversionResult;
			if (!addAllowed)
			{
				Error = LocalizedStrings.NumericPointerTextLabelsEditorDataModel_UnableToAddMoreItemsError;
			}
			return addAllowed;
		}

		/// <summary>
		/// Performs explict data validation to see if this object's data is in a valid state.
		/// </summary>
		/// <returns>A Tuple containing the <see cref="CustomDivisionError"/> indicating if we 
		/// have any customdivision issue.  If an issue exists, then the second parameter of the 
		/// tuple is the offending item.</returns>
		public Tuple<CustomDivisionError, CustomDivision> ValidateData()
		{
			var errorInfo = ValidateDataCore();
			// Refresh the error message tooltip.
			switch (errorInfo.Item1)
			{
				case CustomDivisionError.DuplicatedLabel:
					Error = LocalizedStrings.NumericPointerTextLabelsEditorDataModel_DuplicatedItemsNotAllowedError;
					break;
				case CustomDivisionError.DuplicatedValue:
					Error = LocalizedStrings.NumericPointerTextLabelsEditorDataModel_DuplicatedValuesNotAllowedError;
					break;
				case CustomDivisionError.CannotParseValue:
					Error = LocalizedStrings.NumericPointerTextLabelsEditorDataModel_OneOrMoreInvalidValuesError;
					break;
				default:
					Error = null;
					break;
			}
			return errorInfo;
		}

		#region IModelObserver

		/// <summary>
		/// Notify the manager that a model has changed.
		/// </summary>
		/// <param name="modelElement">The element that has changed.</param>
		/// <param name="propertyName">The property name that has changed.</param>
		/// <param name="transactionItem">The transaction item.</param>
		public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
		{
			switch (propertyName)
			{
				case "EnableTextLabels":
					// Changes raised while a transaction is still open or during undo are ignored;
					// the visibility is updated on the other states.
					if (transactionItem.State == TransactionState.Pending || transactionItem.State == TransactionState.RolledBack)
					{
						return;
					}
					if (modelElement is NumericPointerModel npnModel)
					{
						// Control the visibility of the editor.
						EditorVisibility = npnModel.EnableTextLabels ? Visibility.Visible : Visibility.Collapsed;
					}
					break;
				case "IsInverted":
				case "ScaleArc":
					// Refresh the list sorted order
					_valueSortDescriptions = null;
					RaisePropertyChanged("ValueSortDescriptions");

					_dataModelCollectionView = null;
					RaisePropertyChanged("SortedValueCollectionView");
					break;
			}

		}

		/// <summary>
		/// Notify the manager that a component has been added.
		/// </summary>
		/// <param name="owner">The owner.</param>
		/// <param name="newComponent">The component being added.</param>
		/// <param name="insertedAtIndex">The insert index.</param>
		/// <param name="transactionItem">The transaction item.</param>
		public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
		{
		}

		/// <summary>
		/// Notify the manager that a component has been removed.
		/// </summary>
		/// <param name="owner">The owner.</param>
		/// <param name="oldComponent">The old component.</param>
		/// <param name="transactionItem">The transaction item.</param>
		public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
		{
		}

		/// <summary>
		/// Notifies the manager that a model has been detached.
		/// </summary>
		/// <param name="modelElement">The old model element.</param>
		/// <returns><c>true</c> if the detach was processed successfully; otherwise - return <c>false</c>.</returns>
		public bool ModelDetached(Element modelElement)
		{
			return true;
		}

		#endregion
		#endregion

		#region Commands

		/// <summary>
		/// DeleteItem command.
		/// </summary>
		public ICommand DeleteItemCommand
		{
			get
			{
				return _deleteItemCommand ?? (_deleteItemCommand = new RelayCommand((object selection) =>
				{
					DeleteItem(selection);
				},
				 CanDeleteItem));
			}
		}

		/// <summary>
		/// Check the validity of DeleteItem command.
		/// </summary>
		/// <param name="selection">The selection.</param>
		/// <returns><c>true</c> if the DeleteItem command can be executed; otherwise - return <c>false</c>.</returns>
		private bool CanDeleteItem(object selection)
		{
			// Don't allow the last tuple to be deleted if the list count is 2
			return !(EditableLabelInfoItems.Count <= 2);
		}

		/// <summary>
		/// Delete a row in <see cref="T:NumericPointerTextLabelsEditor"/>.
		/// </summary>
		/// <param name="selection">The selection.</param>
		public void DeleteItem(object selection)
		{
			CustomDivision info = (CustomDivision)selection;
			int index = EditableLabelInfoItems.IndexOf(info);
			UpdateModelElementsForDeleteOperation(index);
		}

		/// <summary>
		/// AddItem command.
		/// </summary>
		public ICommand AddItemCommand
		{
			get
			{
				return _addItemCommand ?? (_addItemCommand = new RelayCommand(_ => AddItem()));
			}
		}

		/// <summary>
		/// Add a row in <see cref="T:NumericPointerTextLabelsEditor"/>.
		/// </summary>
		private void AddItem()
		{
			var valueType = _numericPointerModel.ValueType;
			var division = GetNextDivision(valueType);
			UpdateModelElementsForAddOperation(division);
		}

		/// <summary>
		/// UpdateModelElements command.
		/// </summary>
		public ICommand UpdateModelElementsCommand => _updateModelElementsCommand ?? (_updateModelElementsCommand = new RelayCommand(_ => UpdateModelElements()));

		/// <summary>
		/// Update model elements to take effect of user's new inputs.
		/// </summary>
		private void UpdateModelElements()
		{
			using (var transactionManager = _numericPointerModel.TransactionManager.BeginTransaction("Update custom divisions", TransactionPurpose.User))
			{
				// Clears and rebuilds every division inside one transaction, so the whole update
				// is undone as a single step.
				_numericPointerModel.ClearCustomDivisions();
				foreach (var division in EditableLabelInfoItems)
				{
					var currentModel = _numericPointerModel.CreateCustomDivision();
					currentModel.Label = division.LabelPresenter.ToString();
					currentModel.Value = ConvertCustomDivisionValue(_numericPointerModel.ValueType, division);
					_numericPointerModel.AddCustomDivision(currentModel); 
				}
				var sortedItems = EditableLabelInfoItems.ToList();
				sortedItems.Sort(CompareCustomDivisionByValue);

				// Minimum and Maximum are taken from the smallest and largest values, but only
				// when they differ, so the range never shrinks to a single point.
				var min = sortedItems.First().Value;
				var max = sortedItems.Last().Value;

				if (_ops.Compare(min, max) != 0)
				{
					_numericPointerModel.Minimum = min;
					_numericPointerModel.Maximum = max;
				}
				transactionManager.Commit();
			}
		}

		/// <summary>
		/// Update model elements to take effect of user's delete
		/// operation in the DataGrid.
		/// </summary>
		/// <param name="deleteIndex">The delete index.</param>
		private void UpdateModelElementsForDeleteOperation(int deleteIndex)
		{
			using (var transactionManager = _numericPointerModel.TransactionManager.BeginTransaction("Delete one custom division and update remaining divisions", TransactionPurpose.User))
			{
				// The delete index is the position in the grid collection, so this relies on the
				// model's divisions being in the same order as the grid rows.
				var divisionModel = _numericPointerModel.CustomDivisions.ToList()[deleteIndex];
				_numericPointerModel.RemoveCustomDivision(divisionModel);
				// The sorted list still holds the deleted row, so the next smallest value is the
				// second element and the next largest is the second to last.
				var sortedItems = EditableLabelInfoItems.ToList();
				sortedItems.Sort(CompareCustomDivisionByValue);
				var min = sortedItems.First().Value;
				var max = sortedItems.Last().Value;
				if (_ops.Compare(divisionModel.Value, min) == 0) // Deleting the minimum item
				{
					// At least three rows are present here, because deleting is refused at two
					// rows, so both neighbour indices exist.
					var updateMinimum = sortedItems.ElementAt(1).Value;
					if (_ops.Compare(updateMinimum, max) != 0)
					{
						_numericPointerModel.Minimum = updateMinimum;
					}
				}
				if (_ops.Compare(divisionModel.Value, max) == 0) // Deleting the maximum item
				{
					// With four rows this is index 2, the value just below the current maximum.
					var updateMaximum = sortedItems.ElementAt(EditableLabelInfoItems.Count() - 2).Value;
					if (_ops.Compare(min, updateMaximum) != 0)
					{
						_numericPointerModel.Maximum = updateMaximum;
					}
				}
				transactionManager.Commit();
			}
		}

		/// <summary>
		/// Update model elements to take effect of user's add
		/// operation in the DataGrid.
		/// </summary>
		/// <param name="division">The division.</param>
		private void UpdateModelElementsForAddOperation(CustomDivision division)
		{
			using (var transactionManager = _numericPointerModel.TransactionManager.BeginTransaction("Add a custom division", TransactionPurpose.User))
			{
				var divisionModel = _numericPointerModel.CreateCustomDivision();
				divisionModel.Label = division.LabelPresenter.ToString();
				divisionModel.Value = ConvertCustomDivisionValue(_numericPointerModel.ValueType, division);
				_numericPointerModel.AddCustomDivision(divisionModel);

				// Update ranges if necessary
				if (_ops.Compare(divisionModel.Value, _numericPointerModel.Maximum) > 0)
				{
					_numericPointerModel.Maximum = divisionModel.Value;
				}
				else if (_ops.Compare(divisionModel.Value, _numericPointerModel.Minimum) < 0)
				{
					_numericPointerModel.Minimum = divisionModel.Value;
				}
				transactionManager.Commit();
			}
		}

		#endregion

		#region INotifyPropertyChanged

		/// <summary>
		/// The PropertyChanged event of the INotifyPropertyChanged.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		///<summary>
		/// Raises the PropertyChanged event.
		/// </summary>
		/// <param name="propertyName">The name of the property.</param>
		private void RaisePropertyChanged(string propertyName)
		{
			var handler = PropertyChanged;
			handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion

		#region Handlers

		private void OnViewModelBackingCustomDivisionsChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			foreach (var propertyListener in _listeners)
			{
				propertyListener.Changed -= OnCustomDivisionPropertyChanged;
			}
			_listeners.Clear();
			// Any change to the backing collection throws away the editable copy and its
			// listeners; the next read of EditableLabelInfoItems rebuilds both from the view
			// model.
			_editableLabelInfoItems = null;
			RaisePropertyChanged("EditableLabelInfoItems");

			// Refresh the data model view
			_dataModelCollectionView = null;
			RaisePropertyChanged("SortedValueCollectionView");
		}

		/// <summary>
		/// Respond on custom division's value or label change and check validity
		/// and take appropriate action.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="NationalInstruments.Controls.Internal.DependencyPropertyListenerChangedEventArgs"/> instance containing the event data.</param>
		private void OnCustomDivisionPropertyChanged(object sender, DependencyPropertyListenerChangedEventArgs e)
		{
			// Changes that arrive while a transaction is open come from the model updates of this
			// editor or from undo and redo, so they are not committed a second time.
			if (_numericPointerModel.TransactionManager.IsTransacting)
			{
				return; // Leave if we are in the middle of doing something else.
			}

			var info = (CustomDivision)e.Source;
			var errorInfo = ValidateData();
			if (errorInfo.Item1 == CustomDivisionError.NoError)
			{
				Error = null;
			}

			if (e.PropertyName == CustomDivision.ValueProperty.Name)
			{
				var undoOldValue = e.OldValue;
				if (errorInfo.Item1 == CustomDivisionError.DuplicatedValue)
				{
					// If the information doesn't change, then we don't have to do any thing.
					if (errorInfo.Item2.Value.Equals(info.Value))
					{
						// The row with the duplicated value is the one just edited. If the old
						// value is unknown or is still held by another row, step to the next free
						// value; otherwise restore the old value.
						if (undoOldValue == null || _editableLabelInfoItems.Find(infoItem => infoItem.Value.Equals(undoOldValue)) != null)
						{
							var uniqueValue = GetNextUniqueValue(info.Value);
							// GetNextUniqueValue hands back the base value only when every value
							// of the type is taken, so the duplicate stays and the error is shown.
							if (uniqueValue.Equals(info.Value))
							{
								Error = LocalizedStrings.NumericPointerTextLabelsEditorDataModel_DuplicatedValuesNotAllowedError;
							}
							else
							{
								// Change the changed value to unique value
								info.Value = uniqueValue;
							}
						}
						else
						{
							// Change back to old value.
							info.Value = undoOldValue;
						}
					}
				}
				// Commits even when the value was replaced or restored above, so the model and the
				// Minimum and Maximum range follow what the grid now shows.
				CommitTextBoxValue(info, info.Value);

				// Refresh the sorted list order
				_dataModelCollectionView = null;
				RaisePropertyChanged("SortedValueCollectionView");
			}
			else if (e.PropertyName == ScaleLabeledDivisions.LabelPresenterProperty.Name)
			{
				var undoOldValue = e.OldValue.ToString();
				string commitLabel = info.LabelPresenter.ToString();
				if (errorInfo.Item1 == CustomDivisionError.DuplicatedLabel)
				{
					if (errorInfo.Item2.LabelPresenter.ToString().Equals(info.LabelPresenter.ToString()))
					{
						// Change the changed value to unique value
						var newName = string.IsNullOrEmpty(undoOldValue) ? GetNextUniqueLabel(info.LabelPresenter.ToString()) : undoOldValue;
						var presenter = new CustomDivisionLabelPresenter(newName);
						// The presenter is frozen before it is assigned.
						presenter.Freeze();
						info.LabelPresenter = presenter;
						commitLabel = newName;
					}
				}
				// We commit the property change unconditionally because a valid change might mean that the
				// columns will change (if one row goes from having a duplicate label to having a unique one)
				CommitTextBoxLabel(info, commitLabel);
			}
		}

		/// <summary>
		/// Get the next unique value for duplicated value.
		/// </summary>
		/// <param name="baseValue">The base value.</param>
		/// <returns>The next unique value. If no more unique value available, it will return the baseValue instead.</returns>
		private object GetNextUniqueValue(object baseValue)
		{
			// Built from the model's divisions rather than from the grid rows.
			var uniqueValues = new object[_numericPointerModel.CustomDivisions.Count()];
			var index = 0;
			_numericPointerModel.CustomDivisions.ForEach(division => uniqueValues[index++] = division.Value);
			var uniqueValue = baseValue;
			bool needCheckNext = true;
			var minMaxInfo = NumericRangeHelpers.GetMaximumRange(_numericPointerModel.ValueType, false);
			var maximum = minMaxInfo.GetMaximum();
			while (needCheckNext)
			{
				needCheckNext = false;
				if (uniqueValues.Any(value => _ops.Compare(uniqueValue, value) == 0))
				{
					needCheckNext = true;
					// increment by 1
					if (uniqueValue.Equals(maximum))
					{
						uniqueValue = minMaxInfo.GetMinimum();
					}
					else
					{
						uniqueValue = _ops.Increment(uniqueValue);
					}

					// back to confliction base value, which means we exhausted all possible combination for this data type, just
					// leave the info.Value as base value, and show the error tooltip for duplicated value
					if (uniqueValue.Equals(baseValue))
					{
						return baseValue;
					}
				}
			}
			return uniqueValue;
		}

		/// <summary>
		/// Get the next unique label for duplicated label.
		/// </summary>
		/// <param name="baseValue">The base value.</param>
		/// <returns>The next unique value. If no more unique value available, it will return the baseValue instead.</returns>
		private string GetNextUniqueLabel(string baseValue)
		{
			var uniqueNames = new List<string>();
			_numericPointerModel.CustomDivisions.ForEach(item => uniqueNames.Add(item.Label));
			return NationalInstruments.Core.UniqueNameHelpers.CreateUniqueName(uniqueNames, baseValue);
		}

		#endregion

		#region Commit changes

		/// <summary>
		/// Commit the label change to model.
		/// </summary>
		/// <param name="info">The custom division infomation.</param>
		/// <param name="label">The new label.</param>
		private void CommitTextBoxLabel(CustomDivision info, string label)
		{
			// The grid row and the model division are matched by position, so both collections
			// must stay in the same order.
			var index = EditableLabelInfoItems.IndexOf(info);
			var divisionModel = _numericPointerModel.CustomDivisions.ElementAt(index);
			using (var transactionManager = _numericPointerModel.TransactionManager.BeginTransaction("Update custom division's Label", TransactionPurpose.User))
			{
				divisionModel.Label = label;
				transactionManager.Commit();
			}
		}

		/// <summary>
		/// Commit the value change to model.
		/// </summary>
		/// <param name="info">The custom division infomation.</param>
		/// <param name="value">The new value.</param>
		private void CommitTextBoxValue(CustomDivision info, object value)
		{
			var index = EditableLabelInfoItems.IndexOf(info);
			var divisionModel = _numericPointerModel.CustomDivisions.ElementAt(index);
			using (var transactionManager = _numericPointerModel.TransactionManager.BeginTransaction("Update custom division's Value", TransactionPurpose.User))
			{
				divisionModel.Value = value;
				// check if divisions order is changed after changed
				// if yes update maximum and minimum
				var sortedItems = EditableLabelInfoItems.ToList();
				sortedItems.Sort(CompareCustomDivisionByValue);
				var min = sortedItems.First().Value;
				var max = sortedItems.Last().Value;

				if (_ops.Compare(min, max) != 0)
				{
					_numericPointerModel.Minimum = min;
					_numericPointerModel.Maximum = max;
				}
				transactionManager.Commit();
			}
		}
		#endregion

		/// <summary>
		/// Compare custom division by value.
		/// </summary>
		/// <param name="left">The left custom division.</param>
		/// <param name="right">The right custom division.</param>
		/// <returns>Compare results.</returns>
		private int CompareCustomDivisionByValue(CustomDivision left, CustomDivision right)
		{
			if (left != null && right != null)
			{
				return _ops.Compare(left.Value, right.Value);
			}
			return 0;
		}

		/// <summary>
		/// Get the next <see cref="CustomDivision"/> taking into account a starting value and the range of the pointer value
		/// bounds in the case where the next index, value combination is not available because of a duplicate index or a
		/// value outside of the bounds.
		/// </summary>
		/// <param name="valueType">The value. pointer value type.</param>
		/// <returns>The next label, value combination to add as a soon as it is available.</returns>
		private CustomDivision GetNextDivision(ValriTor valueType)
		{
			int currentDivisionCount = EditableLabelInfoItems.Count;
			// Since current count of items is not the same as the actual count
			// of the divisions (int index), use the current count to search over a range
			// for the next valid value in the model.  Take advantage of LINQ lazy style
			// evaluation.
			return Enumerable.Range(currentDivisionCount, currentDivisionCount * 2 + 1)
				.Select(index => CreateCustomDivision(valueType, index))
				.First(IsCustomDivisionUnique);
		}

		/// <summary>
		/// Creates the <see cref="CustomDivision"/> from the specified <paramref name="index"/> and <paramref name="valueType"/>.
		/// </summary>
		/// <param name="valueType">Type of the value.</param>
		/// <param name="index">The index.</param>
		private CustomDivision CreateCustomDivision(ValriTor valueType, int index)
		{
			var item = new CustomDivision(ConvertIndexValue(valueType, index));
			item.LabelPresenter = new CustomDivisionLabelPresenter(string.Empty);
			return item;
		}

		/// <summary>
		/// Convert index value to given value type.
		/// The given index value could be out of range of given value type's range.
		/// </summary>
		/// <param name="valueType">The pointer value type.</param>
		/// <param name="index">The given index, it can be negative.</param>
		/// <returns>The converted index value.</returns>
		private object ConvertIndexValue(ValriTor valueType, int index)
		{
			object value;
			// The conversion result is not checked; a failed conversion leaves the out value as
			// the runtime sets it.
			_ops.TryConvert(index, out value);
			return DataServices.ConvertData(value, valueType);
		}

		/// <summary>
		/// Verifies if a new <see cref="CustomDivision"/> value pair is unique or not in the values.
		/// Does not ignore case in the Label otherwise the two labels could wind up being equal at runtime.
		/// </summary>
		/// <param name="newDivision">The new custom division to check.</param>
		private bool IsCustomDivisionUnique(CustomDivision newDivision)
		{
			var labelStr = newDivision.LabelPresenter?.ToString();
			var isDuplicated = false;
			for (var i = 0; !isDuplicated && i < EditableLabelInfoItems.Count; ++i)
			{
				var division = EditableLabelInfoItems.ElementAt(i);
				// When the label matches, the value comparison in the else branch is skipped for
				// that row.
				if (labelStr == division.LabelPresenter.ToString())
				{
					// Two empty labels do not count as duplicates, because new rows are created
					// with an empty label; only a matching non-empty label blocks the candidate.
					isDuplicated = !string.IsNullOrEmpty(labelStr);
				}
				else if (_ops.Compare(division.Value, newDivision.Value) == 0)
				{
					isDuplicated = true;
				}
			}
			return !isDuplicated;
		}

		/// <summary>
		/// Convert custom division's Value to the given valueType.
		/// </summary>
		/// <param name="valueType">The custom division value type.</param>
		/// <param name="division">The custom division.</param>
		/// <returns>The converted value.</returns>
		private static object ConvertCustomDivisionValue(ValriTor valueType, CustomDivision division)
		{
			return DataServices.ConvertData(division.Value, valueType);
		}

		/// <summary>
		/// Perform explict data validation to see if this object's data is in a valid state.
		/// Use a HashSet for efficient validation performance.
		/// </summary>
		/// <returns>A Tuple containing the CustomDivisionError indicating if we 
		/// have any customdivision issue.  If an issue exists, then the second parameter of the 
		/// tuple is the offending item.</returns>
		private Tuple<CustomDivisionError, CustomDivision> ValidateDataCore()
		{
			var hashSetLabel = new HashSet<string>();
			var hashSetValue = new HashSet<object>(new ValueComparer(_ops));

			// Refer to the data used by the DataGrid in a locallly scoped HashSet
			if (_editableLabelInfoItems != null)
			{
				foreach (var division in _editableLabelInfoItems)
				{
					// Handle race condition when another window edits data in another display view
					if (division.Value == null)
					{
						return _noErrorInfo;
					}

					// Check for dup ids
					string label = division.LabelPresenter.ToString();
					if (!hashSetLabel.Add(label))
					{
						return new Tuple<CustomDivisionError, CustomDivision>(CustomDivisionError.DuplicatedLabel, division);
					}
				}
				// The labels are all checked before any value, so a duplicated label is reported
				// ahead of a value error.
				foreach (var division in _editableLabelInfoItems)
				{
					// If possible, convert Index to integer datatype for consistency
					// between scatter and non-scatter controls.
					object result;
					var stringValue = division.Value.ToString();
					// The value is parsed from its string form so that values of different boxed
					// types compare as the same number.
					var conversionResult = _ops.TryConvert(stringValue, out result);
					if (conversionResult == ConversionResult.Unsupported)
					{
						return new Tuple<CustomDivisionError, CustomDivision>(CustomDivisionError.CannotParseValue, division);
					}
					// The value comparer matches on the numeric comparison, but hashing uses the
					// object's own hash code, so equal values of different boxed types can fall
					// into different buckets.
					if (!hashSetValue.Add(result))
					{
						return new Tuple<CustomDivisionError, CustomDivision>(CustomDivisionError.DuplicatedValue, division);
					}
				}
			}
			return _noErrorInfo;
		}

		/// <summary>
		/// A private class used to check the equivalence of two values.
		/// </summary>
		private sealed class ValueComparer : IEqualityComparer<object>
		{
			private readonly ISelectorNumericOperations _ops;

			/// <summary>
			/// Initializes a new instance of the <see cref="ValueComparer"/> class.
			/// </summary>
			/// <param name="ops">The ops.</param>
			public ValueComparer(ISelectorNumericOperations ops)
			{
				_ops = ops;
			}

			/// <summary>
			/// The EqualityComparer used to determine if a given object is already present in a collection
			/// </summary>
			/// <param name="x">First object to compare.</param>
			/// <param name="y">Second object to compare.</param>
			/// <returns>true if x equals y; otherwise, false.</returns>
			bool IEqualityComparer<object>.Equals(object x, object y)
			{
				// Two strings are compared by current culture rules, while any other values go
				// through the numeric comparison of the value type.
				if (x is string && y is string)
				{
					return StringComparer.CurrentCulture.Compare(x, y) == 0;
				}
				return _ops.Compare(x, y) == 0;
			}

			/// <summary>
			/// Returns the HashCode for a given Item.
			/// </summary>
			/// <param name="obj">Object to compare.</param>
			/// <returns>HashCode of a given object.</returns>
			int IEqualityComparer<object>.GetHashCode(object obj)
			{
				return obj.GetHashCode();
			}
		}
	}
}
