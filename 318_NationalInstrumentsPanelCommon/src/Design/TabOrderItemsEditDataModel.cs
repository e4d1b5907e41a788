using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Design;

namespace NationalInstruments.PanelCommon.Design
{
	/// <summary>
	/// ViewModel representing a collection of TabOrderControlEntries.
	/// </summary>
	public class TabOrderItemsEditDataModel : INotifyPropertyChanged, IModelObserver
	{
		private ObservableCollection<TabOrderControlEntryModel> _tabOrderControlEntries;
		private readonly LayoutControlModel _owner;

		private InteractiveTransactionHelper _transactionHelper;

		/// <summary>
		/// Constructor for a new <see cref="TabOrderItemsEditDataModel"/>.
		/// </summary>
		/// <param name="owner">The owner of the collection on entries to change the tab index value.</param>
		public TabOrderItemsEditDataModel(LayoutControlModel owner)
		{
			_owner = owner;
			// With a null owner, the entry list stays null and TransactionManager throws when
			// read.
			_owner?.AddObserver(this);
		}

		/// <summary>
		/// Gets and sets the collection of <see cref="TabOrderControlEntryModel"/>.
		/// </summary>
		public ObservableCollection<TabOrderControlEntryModel> TabOrderControlEntries
		{
			get
			{
				// The list is built once, on first access. Entries are sorted by their effective
				// TabIndex, and children without an explicit index sort by their position among
				// the owner's children.
				if (_tabOrderControlEntries == null && _owner != null)
				{
					_tabOrderControlEntries = new ObservableCollection<TabOrderControlEntryModel>();
					var entriesList = new List<TabOrderControlEntryModel>();
					foreach (var model in GetVisualModelChildren())
					{
						var entry = new TabOrderControlEntryModel(model, this);
						entriesList.Add(entry);
					}
					var sortedEntries = entriesList.OrderBy(model => model.TabIndex);
					_tabOrderControlEntries.AddRange(sortedEntries);
					// The handler is attached after AddRange, so filling the list at first does
					// not write tab indexes back to the models.
					_tabOrderControlEntries.CollectionChanged += TabOrderControlEntriesOnCollectionChanged;
				}
				return _tabOrderControlEntries;
			}
		}

        /// <summary>
        /// Gets the TransactionManager of the container element.
        /// </summary>
	    public ITransactionManager TransactionManager
	    {
	        get { return _owner.TransactionManager; }
	    }

	    /// <summary>
		/// Returns the index of the given <see cref="VisualModel"/> in the <see cref="LayoutControlModel"/> store.
		/// </summary>
		/// <param name="visualModel">The model to get the index of.</param>
		/// <returns>The index of the given visual model.</returns>
		public int GetTabIndexFromOwner(VisualModel visualModel)
	    {
	        return GetVisualModelChildren().IndexOf(visualModel);
	    }

		private void TabOrderControlEntriesOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Only moves are written back to the models. Adding or removing entries leaves the
			// stored TabIndex values unchanged.
			if (e.NewItems != null && e.Action == NotifyCollectionChangedAction.Move)
			{
				var purpose = TransactionPurpose.User;
				if (_transactionHelper != null)
				{
					// While a drag is active, the write-back collates into the interactive
					// transaction so the drag becomes one undo step.
					purpose = TransactionPurpose.CollatedUserActivity;
				}
				using (var transaction = TransactionManager.BeginTransaction("Update Controls Tab Order", purpose))
				{
					var tabIndex = 0;
					foreach (var entry in TabOrderControlEntries)
					{
						// Tab indexes are renumbered 0..n-1 in list order, so any gaps or
						// duplicates are removed. For example, stored values 5, 2, 9 end up as 0,
						// 1, 2.
						entry.Model.TabIndex = tabIndex++;
					}
					transaction.Commit();
				}
			}
		}

		private IList<VisualModel> GetVisualModelChildren()
		{
			if (_owner != null)
			{
				return _owner.Components.Where(IsValidTabOrderChild).Select(model => model as VisualModel).ToList();
			}
			return new List<VisualModel>();
		}

		private bool IsValidTabOrderChild(Element model)
		{
			// This throws if a component is not a UIModel.
			return (model as UIModel).IsValidForTabOrder();
		}

		#region Interface INotifyPropertyChanged Members
		/// <summary>
		/// Triggered when a property has changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		///   Raises the PropertyChanged event.
		/// </summary>
		/// <param name = "propertyName"> Name of the property. </param>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Called when observed model notifies of a property change.
		/// </summary>
		/// <param name="modelElement">Element that was modified.</param>
		/// <param name="propertyName">Name of property that changed.</param>
		/// <param name="transactionItem">Transaction broadcasting the notification.</param>
		public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
		{
		}

		#region Interface IModelObserver Members
		/// <summary>
		/// Called when observed model notifies of a component being added
		/// </summary>
		/// <param name="owner">Element newComponent was added to.</param>
		/// <param name="newComponent">Element that was added.</param>
		/// <param name="insertedAtIndex">Index inserted at.</param>
		/// <param name="transactionItem">Transaction broadcasting the notification</param>
		public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
		{
			if (newComponent is VisualModel visualModel && IsValidTabOrderChild(visualModel))
			{
				var entry = new TabOrderControlEntryModel(visualModel, this);
				// The new entry goes before the first entry whose TabIndex is at least its own. If
				// there is none, it goes at the end.
				var index = TabOrderControlEntries.FindIndex(item => item.TabIndex >= entry.TabIndex);
				if (index == -1)
				{
					TabOrderControlEntries.Add(entry);
				}
				else
				{
					TabOrderControlEntries.Insert(index, entry);
				}
			}
		}

		/// <summary>
		/// Called when observed model notifies of a component being removed
		/// </summary>
		/// <param name="owner">Element oldComponent was removed from.</param>
		/// <param name="oldComponent">Element that was removed.</param>
		/// <param name="transactionItem">Transaction broadcasting the notification</param>
		public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
		{
			if (oldComponent is VisualModel model && IsValidTabOrderChild(model))
			{
				var entry = TabOrderControlEntries.FirstOrDefault(e => e.Model == model);
				if (entry != null)
				{
					TabOrderControlEntries.Remove(entry);
				}
			}
		}

		/// <summary>
		/// Called by a model element to notify the observer that the element has been detached
		/// from the model.  If this method returns <code>true</code> it will signal the
		/// destruction of the observer.
		/// </summary>
		/// <param name="modelElement">The model element that has been detached.</param>
		public bool ModelDetached(Element modelElement)
		{
			return true;
		}
		#endregion

		#endregion

		#region ViewModel Logic
		private ICompletedTransaction LastTransaction
		{
			get;
			set;
		}

		/// <summary>
		/// Triggered when a TabOrderControlEntryModel item's drag is started. This method initializes the Transaction that changes the TabIndexes as the user is dragging.
		/// </summary>
		/// <param name="item">The item being dragged.</param>
		public void StartDrag(TabOrderControlEntryModel item)
		{
			_draggingItem = item;
			// A drag must not begin while another interactive transaction is still open.
			Log.Assert(2582433016, _transactionHelper == null, "Should be null");
			_transactionHelper = new InteractiveTransactionHelper();
			TransactionManager.BeginInteractiveTransaction("Reorder", _transactionHelper);
		}

		private TabOrderControlEntryModel _draggingItem;

		/// <summary>
		/// Triggers when a TabOrderControlEntryModel item is dragged over the collection. This method updates the internal transaction for tab index.
		/// </summary>
		/// <param name="overIndex">The index currently being dragged over.</param>
		public void DragOver(int overIndex)
		{
			// The dragged entry is found by its model, so entries with the same name stay distinct.
			var index = TabOrderControlEntries.IndexOf(TabOrderControlEntries.First(info => info.Model == _draggingItem.Model));
			if (overIndex == index)
			{
				return;
			}
			using (TransactionManager.BeginAtomicAction())
			{
				if (LastTransaction != null)
				{
					// The previous hover move is undone first, so each DragOver applies one move
					// from the original order rather than stacking moves.
					LastTransaction.RevertCommittedNestedTransaction();
					LastTransaction = null;
					// The index is looked up again because reverting the move put the dragged
					// entry back at its original position.
					index = TabOrderControlEntries.IndexOf(TabOrderControlEntries.First(info => info.Model == _draggingItem.Model));
				}
				using (var transaction = TransactionManager.BeginTransaction("Reorder controls",
					TransactionPurpose.CollatedUserActivity))
				{
					TabOrderControlEntries.Move(index, overIndex);  // this update will be collated into the transaction we opened with the helper.
					LastTransaction = transaction.Commit();
				}
			}
		}

		/// <summary>
		/// Triggers when a TabOrderControlEntryModel item's drag has ended.
		/// </summary>
		/// <remarks>
		/// This prevents the document from being marked as dirty because the repeated moves by dragover will cause the transaction to be non-value preserving. This method resets the transaction and reapplies the transaction at once because we don't need to be able to undo in the middle.</remarks>
		public void EndDrag()
		{
			if (_transactionHelper != null)
			{
				LastTransaction = null;
				// All the collated moves are ended as one interactive transaction. Calling this
				// with no drag active does nothing.
				TransactionManager.EndInteractiveTransaction(_transactionHelper, false);
				_transactionHelper = null;
			}
		}
		#endregion
	}
}
