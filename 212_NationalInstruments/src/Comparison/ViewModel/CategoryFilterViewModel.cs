using System;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.ViewModel.Preferences;

namespace NationalInstruments.Comparison.ViewModel
{
  /// <summary>
  /// View model for CategoryFilter in the Compare Filter UI
  /// </summary>
  public class CategoryFilterViewModel : ViewModelBase
  {
    /// <summary>
    /// Only used when ContentFilters is empty. The constructor that takes children leaves both
    /// delegates null.
    /// </summary>
    private readonly GetFilterValueFromModel _getFilterValueFromModel;
    private readonly SetFilterValueToModel _setFilterValueToModel;
    /// <summary>
    /// May be null; it is only run through InvokeIfNotNull.
    /// </summary>
    private readonly Action _generateNewFilterModelAction;
    private readonly Collection<ContentFilterViewModel> _contentFilters = new Collection<ContentFilterViewModel>();

    /// <summary>
    /// Constructor for the class, to be used when there are subfilters (i.e. construct from children filters).
    /// </summary>
    /// <param name="filterDisplayName">Display name for the filter</param>
    /// <param name="filterCommandLineArgumentName">The command line specified name of the filter.</param>
    /// <param name="generateNewFilterModelAction">Action to generate new Filter Model.</param>
    /// <param name="contentFiltersViewModel">Content Filters</param>
    public CategoryFilterViewModel(string filterDisplayName, string filterCommandLineArgumentName, Action generateNewFilterModelAction, params ContentFilterViewModel[] contentFiltersViewModel)
    {
      FilterDisplayName = filterDisplayName;
      FilterCommandLineArgumentName = filterCommandLineArgumentName;
      foreach (var contentFilterViewModel in contentFiltersViewModel)
      {
        ContentFilters.Add(contentFilterViewModel);
        // Children keep the order given, which is the order they are notified, written and turned
        // into command-line parameters.
        contentFilterViewModel.Owner = this;
      }
      _generateNewFilterModelAction = generateNewFilterModelAction;
    }

    /// <summary>
    /// Constructor for the class, to be used when there is no sub filter (e.g. from model directly).
    /// </summary>
    /// <param name="filterDisplayName">Display name for the filter</param>
    /// <param name="filterCommandLineArgumentName">The command line specified name of the filter.</param>
    /// <param name="getFilterValueFromModel">The function delegate to retrieve filter value from the model.</param>
    /// <param name="setFilterValueToModel">The function delegate to apply filter value to the model.</param>
    /// <param name="generateNewFilterModelAction">Action to generate new Filter Model.</param>
    public CategoryFilterViewModel(string filterDisplayName, string filterCommandLineArgumentName, GetFilterValueFromModel getFilterValueFromModel, SetFilterValueToModel setFilterValueToModel, Action generateNewFilterModelAction)
    {
      FilterDisplayName = filterDisplayName;
      FilterCommandLineArgumentName = filterCommandLineArgumentName;
      _getFilterValueFromModel = getFilterValueFromModel;
      _setFilterValueToModel = setFilterValueToModel;
      _generateNewFilterModelAction = generateNewFilterModelAction;
    }

    /// <summary>
    /// Determines whether the filter is turned on or off.
    /// </summary>
    public bool? IsFilterOff
    {
      get
      {
        return GetIsFilterOffValue();
      }

      set
      {
        // The getter recomputes from the children or the model on every read, so this compares
        // against live state. A null value is stored as false, turning the filter on. The view is
        // notified even when nothing changed, so the checkbox re-reads the computed value.
        var changed = IsFilterOff != value;
        if (changed)
        {
          var isFilterOff = value ?? false;
          // The non-user path writes every child without each one generating a filter, so the
          // document filter is rebuilt once here rather than once per child.
          SetIsFilterOffByNonUser(isFilterOff);
          _generateNewFilterModelAction.InvokeIfNotNull();
        }

        // Update state to view
        NotifyPropertyChanged("IsFilterOff");
      }
    }

    /// <summary>
    /// Gets the Display name of the Filter
    /// </summary>
    public string FilterDisplayName { get; private set; }

    /// <summary>
    /// Gets the Commandline specified name
    /// </summary>
    public string FilterCommandLineArgumentName { get; private set; }

    /// <summary>
    /// Gets the content filters
    /// </summary>
    public Collection<ContentFilterViewModel> ContentFilters
    {
      get
      {
        return _contentFilters;
      }
    }

    /// <summary>
    /// Notify state of the object to view, as the value can be changed by view directly (i.e. by clicking check box)
    /// </summary>
    public void NotifyIsFilterOffChanged()
    {
      NotifyPropertyChanged("IsFilterOff");
    }

    /// <summary>
    /// Notify state of the object and its children to view, as the value can be changed by view directly (i.e. by clicking check box)
    /// </summary>
    public void NotifyIsFilterOffAndChildrenChanged()
    {
      // The parent's value is derived from its children, so a change made at either level can
      // alter both. Notify every level.
      NotifyIsFilterOffChanged();
      foreach (var contentFilterViewModel in ContentFilters)
      {
        contentFilterViewModel.NotifyIsFilterOffChanged();
      }
    }

    /// <summary>
    /// Set IsFilterOff value by non-user (i.e. programmatic behavior). Will ignore generate new filter action.
    /// </summary>
    /// <param name="isFilterOff">Value of IsFilterOff waiting to be set.</param>
    public void SetIsFilterOffByNonUser(bool isFilterOff)
    {
      // A category with children passes the value to each of them. A category without children
      // writes the model through its delegate.
      if (ContentFilters.Any())
      {
        foreach (var contentFilterViewModel in ContentFilters)
        {
          contentFilterViewModel.SetIsFilterOffByNonUser(isFilterOff);
        }
      }
      else
      {
        _setFilterValueToModel(isFilterOff);
      }
    }

    private bool? GetIsFilterOffValue()
    {
      if (ContentFilters.Any())
      {
        // Derived from the children on each read; nothing is cached here.
        return CompareBaseViewModel.GetParentValueFromContentFilterMembers(ContentFilters);
      }
      else
      {
        return _getFilterValueFromModel();
      }
    }
  }
}
