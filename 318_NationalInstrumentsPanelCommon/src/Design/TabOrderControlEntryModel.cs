using System;
using System.ComponentModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.PanelCommon.Design
{
	/// <summary>
	/// A wrapper around a <see cref="VisualModel"/> that provides properties for displaying the item in the Edit Tab Order dialog.
	/// </summary>
	public class TabOrderControlEntryModel : INotifyPropertyChanged, IModelObserver
	{
		/// <summary>
		/// The owner is used to resolve entries whose model TabIndex is int.MaxValue, and to
		/// reorder the shared entry list.
		/// </summary>
		private readonly TabOrderItemsEditDataModel _owner;

		/// <summary>
		/// Creates a new instance of the TabOrderControlEntryModel class.
		/// </summary>
		/// <param name="model">The <see cref="VisualModel"/> to wrap.</param>
		/// <param name="owner">The <see cref="TabOrderItemsEditDataModel"/> holding this <see cref="TabOrderControlEntryModel"/>. This is necessary for when the TabIndex of the wrapped Model is max int value because the order is based on the Component order of the owner instead.</param>
		public TabOrderControlEntryModel(VisualModel model, TabOrderItemsEditDataModel owner)
		{
			Model = model;
			_owner = owner;
			// This entry also watches the label model, because the Name it shows follows the
			// label's Text.
			model.AddObserver(this);
			if (model.GetPropertyExpression(VisualModel.LabelSymbol) is ModelExpression modelExpression && modelExpression.Model is LabelModel labelModel)
			{
				labelModel.AddObserver(this);
			}
		}

		/// <summary>
		/// Gets the wrapped <see cref="VisualModel"/>.
		/// </summary>
		public VisualModel Model { get; private set; }

		/// <summary>
		/// Gets and sets the name.
		/// </summary>
		public string Name 
		{ 
			get { return Model.ToBindable().Name; }
			set
			{
				using (var transaction = Model.TransactionManager.BeginTransaction("Change Name", TransactionPurpose.User))
				{
					Model.ToBindable().Name = value;
					transaction.Commit();
				}
			}
		}
		
		/// <summary>
		/// Gets and sets the tab index.
		/// </summary>
		public int TabIndex
		{
			get 
			{
				// int.MaxValue means no explicit tab index is set. The position among the owner's
				// valid children is used in its place.
				if (Model.TabIndex == int.MaxValue)
				{
					return _owner.GetTabIndexFromOwner(Model);
				}
				return Model.TabIndex;
			}
			set
			{
				// The requested index is clamped into [0, Count-1]. For example, with 3 entries a
				// value of 7 becomes 2 and a value of -1 becomes 0.
				var newValue = value;
				if (newValue < 0)
				{
					newValue = 0;
				}
				else if (newValue >= _owner.TabOrderControlEntries.Count)
				{
					newValue = _owner.TabOrderControlEntries.Count - 1;
				}
				if (Model.TabIndex != newValue)
				{
					// Moving the entry is what raises the owner's collection-changed handler, and
					// that handler rewrites every model's TabIndex inside a single transaction.
					_owner.TabOrderControlEntries.Move(TabIndex, newValue);
				}
			}
		}

		/// <summary>
		/// Gets and sets whether or not the model is a tab stop.
		/// </summary>
		public bool IsTabStop
		{
			get { return Model.IsTabStop; }
			set
			{
				if (Model.IsTabStop != value)
				{
					using (var transaction = Model.TransactionManager
						.BeginTransaction("Change IsTabStop", TransactionPurpose.User))
					{
						Model.IsTabStop = value;
						transaction.Commit();
					}
				}
				// The notification is raised even when the value did not change, so a binding can
				// snap back to the model value.
				OnPropertyChanged("IsTabStop");
			}
		}

		/// <summary>
		/// Gets whether or not the model is expected to display an indicator.
		/// </summary>
		public bool IsControl
		{
			get
			{
				// Output directionality is what the code checks for here.
				return Model.ToBindable().Directionality == Directionality.Output;
			}
		}

		/// <summary>
		/// Trigerred when a property on this <see cref="TabOrderControlEntryModel"/> has been changed.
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
		/// Called when observed model notifies of a property change
		/// </summary>
		/// <param name="modelElement">Element that was modified</param>
		/// <param name="propertyName">Name of property that changed </param>
		/// <param name="transactionItem">Transaction broadcasting the notification</param>
		public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
		{
			// TabIndex is checked first, whichever element raised the change.
			if (propertyName == nameof(VisualModel.TabIndex))
			{
				OnPropertyChanged(nameof(TabIndex));
			}
			else if (modelElement is LabelModel && propertyName == nameof(LabelModel.Text))
			{
				OnPropertyChanged(nameof(Name));
			}
			else if (propertyName == "ControlIndicatorChange")
			{
				OnPropertyChanged(nameof(IsControl));
			}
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
		}

		/// <summary>
		/// Called when observed model notifies of a component being removed
		/// </summary>
		/// <param name="owner">Element oldComponent was removed from.</param>
		/// <param name="oldComponent">Element that was removed.</param>
		/// <param name="transactionItem">Transaction broadcasting the notification</param>
		public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
		{
		}

		/// <summary>
		/// Called by a model element to notify the observer that the element has been detached
		/// from the model.  If this method returns <code>true</code> it will signal the
		/// destruction of the observer. The model owns the observer.
		/// </summary>
		/// <param name="modelElement">The model element that has been detached.</param>
		/// <returns>False if the observer should be kept, true if the observer should be removed.</returns>
		public bool ModelDetached(Element modelElement)
		{
			// Returning true lets the model drop this observer once the element is detached.
			return true;
		}
		#endregion
	}
}
