/*
 * Builds the icon and connector pane page of the compare filter dialog from an
 * IconConnectorPaneFiltersConfigurationModel. InitializeProperties wraps six model flags in
 * ContentFilterViewModel leaves whose lambdas read and write the model. It groups them into a
 * Functional category of three terminal toggles and a Visual category of properties, template and
 * icon visuals. CreateFilter turns the leaves' IsFilterOff values into one functional and one
 * visual child filter under a CompareResultCompositionFilter. The model has to be created and
 * initialized before InitializeProperties runs, because that method casts FilterModel and leaves
 * every property null if the cast fails.
 */
using NationalInstruments.Core;
using System.Collections.Generic;
using NationalInstruments.Comparison.Shell;
using NationalInstruments.Restricted.Comparison;
using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;
using NationalInstruments.Restricted.Comparison.CompareEngine.UI.Modeling.Preferences;
using FilterCommandParameters = NationalInstruments.Comparison.Shell.FilterCommandParameters;

namespace NationalInstruments.Comparison.ViewModel
{
  /// <summary>
  /// View model for the IconAndConnectorPane filter page in the filters dialog.
  /// </summary>
  public class IconAndConnectorPaneFilterViewModel : RootComponentFilterViewModel
  {
    #region Private Data

    /// <summary>
    /// Holds the Functional category, then the Visual category. It stays null when
    /// InitializeProperties returns early.
    /// </summary>
    private IList<CategoryFilterViewModel> _filterItem;

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="IconAndConnectorPaneFilterViewModel"/> class.
    /// </summary>
    public IconAndConnectorPaneFilterViewModel(ICompareResultDocumentFilterViewModel documentFilterViewModel)
      : base(documentFilterViewModel)
    {
      // The model is created and initialized before InitializeProperties, so the leaf lambdas
      // capture a ready model.
      FilterModel = new IconConnectorPaneFiltersConfigurationModel();
      FilterModel.Initialize();

      InitializeProperties();
    }

    #endregion Constructor

    #region Public Properties

    /// <inheritdoc />
    public override string FilterName
    {
      get { return LocalizedStrings.CompareResultFilter_IconAndConnectorPaneFilters; }
    }

    /// <inheritdoc />
    public override string CommandLineArgumentName
    {
      // Becomes the first segment of this page's command-line strings, as in
      // "IconConnectorPane.<category>.Template". Content names such as "Modified", "Position" and
      // "Properties" also occur on other pages and are told apart only by this prefix.
      get { return "IconConnectorPane".NotLocalized(); }
    }

    /// <inheritdoc />
    public override IList<CategoryFilterViewModel> FilterItemCollection
    {
      get { return _filterItem; }
    }
    
    /// <summary>
    /// Gets or sets Functional filter
    /// </summary>
    public CategoryFilterViewModel ShowFunctional { get; set; }

    /// <summary>
    /// Gets or sets Terminals Added and Deleted content filter
    /// </summary>
    public ContentFilterViewModel ShowTerminalConnectedDisconnected { get; set; }

    /// <summary>
    /// Gets or sets Position content filter
    /// </summary>
    public ContentFilterViewModel ShowTerminalPosition { get; set; }

    /// <summary>
    /// Gets or sets Terminals Modified content filter
    /// </summary>
    public ContentFilterViewModel ShowTerminalModified { get; set; }

    /// <summary>
    /// Gets or sets Visual filter
    /// </summary>
    public CategoryFilterViewModel ShowVisual { get; set; }

    /// <summary>
    /// Gets or sets template content filter
    /// </summary>
    public ContentFilterViewModel ShowTemplate { get; set; }

    /// <summary>
    /// Gets or sets icon visual content filter
    /// </summary>
    public ContentFilterViewModel ShowIconVisual { get; set; }

    /// <summary>
    /// Gets or sets Properties content filter
    /// </summary>
    public ContentFilterViewModel ShowProperties { get; set; }

    #endregion Public Properties

    #region Public Methods

    /// <summary>
    /// Return a compare result filter based on the provided icon and connector pane settings. 
    /// </summary>
    /// <returns>An icon and connector pane result filter based on the provided settings.</returns>
    public override ICompareResultFilter CreateFilter()
    {
      // The collection initializer adds to the existing ChildFilters collection rather than
      // replacing it. Both child filters are always added. The functional arguments follow the
      // Functional category order: ConnectedDisconnected, Modified, Position. The visual arguments
      // are passed as Template, IconVisual, Properties.
      return new CompareResultCompositionFilter
      {
        ChildFilters =
          {
            new IconAndConnectorPaneFunctionalFilter(ShowTerminalConnectedDisconnected.IsFilterOff,
              ShowTerminalModified.IsFilterOff,
              ShowTerminalPosition.IsFilterOff),
            new IconAndConnectorPaneVisualFilter(ShowTemplate.IsFilterOff,
              ShowIconVisual.IsFilterOff,
              ShowProperties.IsFilterOff)
          }
      };
    }

    #endregion Public Methods

    #region Private Methods

    private void InitializeProperties()
    {
      // The as-cast means a FilterModel of any other type returns early. Every Show* property and
      // _filterItem then stay null, and CreateFilter dereferences those properties.
      var iconConnectorPaneModel = FilterModel as IconConnectorPaneFiltersConfigurationModel;
      if (iconConnectorPaneModel == null)
      {
        return;
      }

      // Get localized strings
      ShowTerminalConnectedDisconnected = new ContentFilterViewModel(LocalizedStrings.DifferenceTypes_TerminalsConnectedDisconnected, "ConnectedDisconnected",
                                                    () => iconConnectorPaneModel.ShowTerminalsConnectedDisconnected,
                                                    a => { iconConnectorPaneModel.ShowTerminalsConnectedDisconnected = a; },
                                                    GenerateNewFilterModel);

      // Command-line name "Modified" differs from the model flag name ShowTerminalsModified.
      // ConvertFilterToCommandParameter emits the string, not the property name.
      ShowTerminalModified = new ContentFilterViewModel(LocalizedStrings.DifferenceTypes_TerminalsModified, "Modified",
                                                () => iconConnectorPaneModel.ShowTerminalsModified,
                                                a => { iconConnectorPaneModel.ShowTerminalsModified = a; },
                                                GenerateNewFilterModel);

      ShowTerminalPosition = new ContentFilterViewModel(LocalizedStrings.DifferenceTypes_TerminalsPosition, "Position",
                                                () => iconConnectorPaneModel.ShowTerminalPosition,
                                                a => { iconConnectorPaneModel.ShowTerminalPosition = a; },
                                                GenerateNewFilterModel);

      // The category is built after its three leaves, since its constructor adds each one to
      // ContentFilters and sets its Owner. The argument order here becomes the order of its
      // ContentFilters.
      ShowFunctional = new CategoryFilterViewModel(LocalizedStrings.FunctionalLabelOnFiltersPage, FilterCommandParameters.Functional,
                                                    GenerateNewFilterModel,
                                                    ShowTerminalConnectedDisconnected,
                                                    ShowTerminalModified,
                                                    ShowTerminalPosition);


      // Properties is created first among the visual leaves, so it comes first in the Visual
      // category. CreateFilter, however, passes it last to IconAndConnectorPaneVisualFilter, so
      // edits to either place must match toggles by meaning, not by position.
      ShowProperties = new ContentFilterViewModel(LocalizedStrings.PropertiesLabelOnFiltersPage, "Properties",
                                                  () => iconConnectorPaneModel.ShowProperties,
                                                  a => { iconConnectorPaneModel.ShowProperties = a; },
                                                  GenerateNewFilterModel);

      ShowTemplate = new ContentFilterViewModel(LocalizedStrings.DifferenceTypes_Template, "Template",
                                                () => iconConnectorPaneModel.ShowTemplate,
                                                a => { iconConnectorPaneModel.ShowTemplate = a; },
                                                GenerateNewFilterModel);

      // Command-line name "IconVisuals" is plural while the property ShowIconVisual is not. Only
      // the string appears in generated command-line parameters.
      ShowIconVisual = new ContentFilterViewModel(LocalizedStrings.DifferenceTypes_IconVisuals, "IconVisuals",
                                                  () => iconConnectorPaneModel.ShowIconVisuals,
                                                  a => { iconConnectorPaneModel.ShowIconVisuals = a; },
                                                  GenerateNewFilterModel);

      ShowVisual = new CategoryFilterViewModel(LocalizedStrings.VisualLabelOnFiltersPage, FilterCommandParameters.Visual,
                                                GenerateNewFilterModel,
                                                ShowProperties,
                                                ShowTemplate,
                                                ShowIconVisual);

      // There is no Comments category on this page, so the list has only two entries.
      _filterItem = new List<CategoryFilterViewModel>
      {
        ShowFunctional, ShowVisual
      };
    }

    #endregion Private Methods
  }
}
