using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Comparison.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison;
using NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.Filter;
using NationalInstruments.Restricted.Comparison.ViewModel;
using NationalInstruments.Restricted.Comparison.ViewModel.Preferences;

namespace NationalInstruments.Comparison.ViewModel
{
  /// <summary>
  /// Document Filter view model for the different CompareResultTypes
  /// </summary>
  public class DocumentFilterViewModel : ViewModelBase, ICompareResultDocumentFilterViewModel
  {
    private PlatformVisual _view;
    /// <summary>
    /// One root view model per CompareResult type. Adding the same type again replaces the earlier
    /// entry.
    /// </summary>
    private readonly IDictionary<Type, RootComponentFilterViewModel> _filterViewModelDictionary;
    private RootComponentFilterViewModel _compareResultFilterViewModel;

    #region Constructor / Intializer

    /// <summary>
    /// Initializes a new instance of the <see cref="DocumentFilterViewModel"/> class.
    /// </summary>
    public DocumentFilterViewModel()
    {
      _filterViewModelDictionary = new Dictionary<Type, RootComponentFilterViewModel>();
      // Both commands act on the page for DefinitionChildType, which stays null until RefreshView
      // is called.
      SetCurrentFilterAsDefaultCommand = new RelayCommand(SetAsDefaultClicked);
      RevertCurrentFilterToDefaultCommand = new RelayCommand(RevertClicked);
    }

    #endregion Constructor / Intializer

    #region Events

    /// <inheritdoc />
    [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
    public event EventHandler<FilterChangedEventArgs> FilterChanged;

    #endregion Events

    #region Public properties

    /// <summary>
    /// Gets or sets the command to set the current filter to default
    /// </summary>
    public ICommand SetCurrentFilterAsDefaultCommand { get; private set; }

    /// <summary>
    /// Gets or sets the command to revert current filter to default
    /// </summary>
    public ICommand RevertCurrentFilterToDefaultCommand { get; private set; }

    /// <inheritdoc />
    public override PlatformVisual View
    {
      get
      {
        // The control is built and bound once, on first read. AddSubFilterViewModel reads View, so
        // adding a page creates it.
        if (_view == null)
        {
          _view = new DocumentFilterControl
          {
            DataContext = this
          };
          BindToView(_view);
        }
        return _view;
      }
    }

    /// <summary>
    /// Last type passed to RefreshView. While it is null, GetFilterViewModel finds nothing because
    /// IsAssignableFrom(null) is false.
    /// </summary>
    private Type DefinitionChildType { get; set; }

    /// <inheritdoc />
    public RootComponentFilterViewModel CompareResultFilterViewModel
    {
      get
      {
        return _compareResultFilterViewModel;
      }

      set
      {
        if (_compareResultFilterViewModel != value)
        {
          _compareResultFilterViewModel = value;
          NotifyPropertyChanged("CompareResultFilterViewModel");
        }
      }
    }

    #endregion Public properties

    #region  Public Method

    /// <summary>
    /// Set IsFilterOff on all filters by non-user (i.e. programmatic behavior).
    /// </summary>
    /// <param name="isFilterOff">Value of IsFilterOff to be set.</param>
    public void SetIsFilterOffByNonUser(bool isFilterOff)
    {
      // Writes every page through the non-user path. This path raises no FilterChanged of its own.
      foreach (var pair in _filterViewModelDictionary)
      {
        pair.Value.SetIsFilterOffByNonUser(isFilterOff);
      }
    }

    /// <summary>
    /// Add CompareResultFilterViewModel into collection
    /// </summary>
    /// <param name="type">Type of the CompareResult to show in the Filter View.</param>
    /// <param name="compareResultFilterViewModel">CompareResultFilterViewModel corresponding to CompareResult type</param>
    public void AddSubFilterViewModel(Type type, RootComponentFilterViewModel compareResultFilterViewModel)
    {
      // A null type is ignored. The view model itself is not checked for null.
      if (type != null)
      {
        _filterViewModelDictionary[type] = compareResultFilterViewModel;
        ((DocumentFilterControl)(FrameworkElement)View).AddFilterPage(type);
      }
    }

    /// <summary>
    /// Add CompareResultFilterViewModel into collection
    /// </summary>
    /// <param name="filterViewModelList">A collection of pairs of the type of the CompareResult that the specified filter applies to and the RootComponentFilterViewModel for that CompareResult.</param>
    public void AddSubFilterViewModel(IEnumerable<Tuple<Type, RootComponentFilterViewModel>> filterViewModelList)
    {
      foreach (var filterViewModel in filterViewModelList)
      {
        Type type = filterViewModel.Item1;
        if (type != null)
        {
          AddSubFilterViewModel(type, filterViewModel.Item2);
        }
      }
    }

    /// <summary>
    /// Convert the filters to command parameter, format: "Category.Content.ContentSubfilterName"
    /// </summary>
    /// <remarks>
    /// For example: ["Diagram.Functional.AddedDeleted", "Diagram.Functional.Modified", "Diagram.Visual.Properties", "Diagram.Visual.Position", "Panel.Functional.AddedDeleted", "Panel.Functional.Modified"]
    /// </remarks>
    /// <returns>Returns a list of Command Parameter string of filter applied.</returns>
    public IList<string> ConvertFilterToCommandParameter()
    {
      // Only content filters that are on (IsFilterOff false) are listed. For example, a Diagram
      // page with only AddedDeleted on yields one entry, "Diagram.F.AddedDeleted", where F is the
      // Functional parameter name. Page order follows dictionary enumeration.
      IList<string> list = new List<string>();
      foreach (var rootComponentFilterViewModel in _filterViewModelDictionary.Values)
      {
        foreach (var categoryFilterViewModel in rootComponentFilterViewModel.FilterItemCollection)
        {
          foreach (var contentFilterViewModel in categoryFilterViewModel.ContentFilters)
          {
            if (!contentFilterViewModel.IsFilterOff)
            {
              list.Add(string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", rootComponentFilterViewModel.CommandLineArgumentName, categoryFilterViewModel.FilterCommandLineArgumentName, contentFilterViewModel.FilterCommandLineArgumentName));
            }
          }
        }
      }
      return list;
    }

    /// <summary>
    /// Find the corresponding FilterViewModel of RootComponent with the specified type
    /// </summary>
    /// <param name="type">Type to find</param>
    /// <returns>The RootComponentFilterViewModel that specifies the filters to be applied to the CompareResults to be shown in the provided Type.</returns>
    public RootComponentFilterViewModel GetFilterByRootComponentType(Type type)
    {
      // If the CompareResults to be displayed do not have a specific filter we want to look at the base class filter options.
      for (Type filteredType = type; filteredType != null; filteredType = filteredType.BaseType)
      {
        // The exact type is tried first, then each base class. Interfaces are never tried, and
        // past object the result is null.
        RootComponentFilterViewModel filterViewModel;
        if (_filterViewModelDictionary.TryGetValue(filteredType, out filterViewModel))
        {
          return filterViewModel;
        }
      }
      return null;
    }

    /// <summary>
    /// Refresh the view for the specified definition child type.
    /// </summary>
    /// <param name="definitionChildType">Definition of the child to display.</param>
    public void RefreshView(Type definitionChildType)
    {
      DefinitionChildType = definitionChildType;
      if (View != null)
      {
        RootComponentFilterViewModel filterViewModel;
        // definitionChildType must not be null, because Dictionary.TryGetValue throws on a null
        // key. An exact key match is tried first.
        _filterViewModelDictionary.TryGetValue(definitionChildType, out filterViewModel);
        if (filterViewModel == null)
        {
          var numberOfMatchType = 0;
          Type type = null;
          RootComponentFilterViewModel temp = null;
          // Otherwise, any key the type is assignable to is accepted, interfaces included. Zero
          // matches, or more than one, leave filterViewModel null.
          foreach (var pair in _filterViewModelDictionary)
          {
            if (pair.Key.IsAssignableFrom(definitionChildType))
            {
              numberOfMatchType++;
              temp = pair.Value;
              type = pair.Key;
            }
          }

          Log.Assert(1366862893, numberOfMatchType <= 1, "There should only exist 1 match type.");

          if (numberOfMatchType == 1)
          {
            filterViewModel = temp;
            // The tab control gets the registered key type, the one AddFilterPage was given, not
            // the requested child type.
            definitionChildType = type;
          }
        }

        // Assigned even when null, so a type with no page clears the previous one.
        CompareResultFilterViewModel = filterViewModel;

        if (filterViewModel != null)
        {
          ((DocumentFilterControl)(FrameworkElement)View).RefreshTabControl(definitionChildType, filterViewModel.FilterItemCollection);
        }
      }
    }

    /// <summary>
    /// Get the RootComponentFilterViewModel from Specified name
    /// </summary>
    /// <param name="specifiedName">Specified Name of the Filter to find</param>
    /// <returns>The RootComponentFilterViewModel matching the provided specified name.</returns>
    public RootComponentFilterViewModel GetFilterByCommandLineArgumentName(string specifiedName)
    {
      // Ignores case. If several pages share a name, the first in dictionary enumeration wins.
      IEnumerable<KeyValuePair<Type, RootComponentFilterViewModel>> items = _filterViewModelDictionary.Where(item => string.Equals(item.Value.CommandLineArgumentName, specifiedName, StringComparison.OrdinalIgnoreCase));
      if (items.Any())
      {
        return items.First().Value;
      }
      return null;
    }

    /// <summary>
    /// Generate new Compare Filter model
    /// </summary>
    public DocumentCompareResultFilter GenerateNewFilterModel()
    {
      // Every page contributes, and FilterChanged fires on every call, so each user toggle
      // rebuilds the whole document filter.
      var filter = new DocumentCompareResultFilter();
      foreach (var pair in _filterViewModelDictionary)
      {
        filter.AddSubFilter(pair.Key, pair.Value.CreateFilter());
      }

      OnFilterChanged(filter);
      return filter;
    }

    /// <summary> 
    /// Raise the FilterChanged event.
    /// </summary>
    protected virtual void OnFilterChanged(DocumentCompareResultFilter filter)
    {
      FilterChanged?.Invoke(this, new FilterChangedEventArgs(filter));
    }

    #endregion Public Method

    #region Private Method

    private void SetAsDefaultClicked(object Object)
    {
      RootComponentFilterViewModel filterVM = GetFilterViewModel(DefinitionChildType);
      if (filterVM != null)
      {
        filterVM.SetAsDefault();
      }
    }

    private void RevertClicked(object Object)
    {
      RootComponentFilterViewModel filterVM = GetFilterViewModel(DefinitionChildType);
      if (filterVM != null)
      {
        filterVM.RevertToDefault();
      }
    }

    private RootComponentFilterViewModel GetFilterViewModel(Type rootComponentType)
    {
      // The first assignable key wins. Unlike RefreshView, there is no exact-match preference or
      // uniqueness check, so with several matches dictionary order decides.
      foreach (var pair in _filterViewModelDictionary)
      {
        if (pair.Key.IsAssignableFrom(rootComponentType))
        {
          return pair.Value;
        }
      }

      return null;
    }

    #endregion Private Method
  }
}
