using System;
using NationalInstruments.Core;

namespace NationalInstruments.Comparison.ViewModel
{
	/// <summary>
	/// View model that represents one exclusive single filter.
	/// </summary>
	public class ContentFilterViewModel : ViewModelBase
	{
		private readonly GetFilterValueFromModel _getFilterValueFromModel;
		private readonly SetFilterValueToModel _setFilterValueToModel;
		private readonly Action _generateNewFilterModelAction;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="filterDisplayName">The displayed name of the filter</param>
		/// <param name="filterCommandLineArgumentName">The name of the command line argument for this filter.</param>
		/// <param name="getFilterValueFromModel">Delegate to obtain the filter value from the model</param>
		/// <param name="setFilterValueToModel">Delegate to set the filter value in the model</param>
		/// <param name="generateNewFilterModelAction">Delegate to update filter result after property has changed</param>
		public ContentFilterViewModel(string filterDisplayName, string filterCommandLineArgumentName, GetFilterValueFromModel getFilterValueFromModel, SetFilterValueToModel setFilterValueToModel, Action generateNewFilterModelAction)
		{
			FilterDisplayName = filterDisplayName;
			FilterCommandLineArgumentName = filterCommandLineArgumentName;
			_getFilterValueFromModel = getFilterValueFromModel;
			_setFilterValueToModel = setFilterValueToModel;
			_generateNewFilterModelAction = generateNewFilterModelAction;
		}

		/// <summary>
		/// Gets the displayed name of the filter
		/// </summary>
		public string FilterDisplayName { get; private set; }

		/// <summary>
		/// Gets the name of the command line argument for this filter.
		/// </summary>
		public string FilterCommandLineArgumentName { get; private set; }

		/// <summary>
		/// Gets / sets the back pointer to the owning category filter. 
		/// </summary>
		public CategoryFilterViewModel Owner
		{
			// This must be set before IsFilterOff is changed through its setter, which calls Owner
			// unconditionally.
			get;
			set;
		}

		/// <summary>
		/// Gets / sets the value of the filter.
		/// </summary>
		public bool IsFilterOff
		{
			// The model is read on every call, and the view model keeps no copy of the value.
			get
			{
				return _getFilterValueFromModel();
			}

			set
			{
				// Only a real change writes the model, notifies the owner and regenerates the
				// filter result.
				if (_getFilterValueFromModel() != value)
				{
					_setFilterValueToModel(value);
					Owner.NotifyIsFilterOffChanged();
					_generateNewFilterModelAction.InvokeIfNotNull();
				}

				// This is raised even without a change, so bindings reread the model value.
				NotifyPropertyChanged("IsFilterOff");
			}
		}

		/// <summary>
		/// The filter value changed. Notifies the property change.
		/// </summary>
		public void NotifyIsFilterOffChanged()
		{
			NotifyPropertyChanged("IsFilterOff");
		}

		/// <summary>
		/// Sets the new filter value from an external source, e.g. the command line.
		/// </summary>
		public void SetIsFilterOffByNonUser(bool isFilterOff)
		{
			// This writes without comparing, and without notifying Owner or running the regenerate
			// action.
			_setFilterValueToModel(isFilterOff);
			NotifyPropertyChanged("IsFilterOff");
		}
	}
}
