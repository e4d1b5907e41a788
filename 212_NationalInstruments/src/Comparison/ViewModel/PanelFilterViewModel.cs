/*
 * Builds the Panel page of the compare filter dialog from a PanelFiltersConfigurationModel,
 * wrapping five model flags in ContentFilterViewModel leaves that read and write the model through
 * lambdas. The leaves are grouped into a Functional category (AddedDeleted, Modified) and a Visual
 * category (Properties, Position, Size). CreateFilter turns their IsFilterOff values into a
 * functional and a visual child filter. The model is created and initialized before
 * InitializeProperties, which casts FilterModel and leaves everything null if the cast fails.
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
  /// View model for the Panel filter page in the filters dialog.
  /// </summary>
  public class PanelFilterViewModel : RootComponentFilterViewModel
  {
    /// <summary>
    /// Holds the Functional category, then the Visual category. It stays null if
    /// InitializeProperties returns early.
    /// </summary>
    private IList<CategoryFilterViewModel> _filterItem;

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="PanelFilterViewModel"/> class.
    /// </summary>
    public PanelFilterViewModel(ICompareResultDocumentFilterViewModel documentFilterViewModel): base(documentFilterViewModel)
    {
      // The model is created and initialized first, because the leaf lambdas built in
      // InitializeProperties capture it.
      FilterModel = new PanelFiltersConfigurationModel();
      FilterModel.Initialize();

      InitializeProperties();
    }

    #endregion Constructor

    #region Public Properties

    /// <inheritdoc />
    public override string FilterName
    {
      get { return LocalizedStrings.CompareResultFilter_PanelFilters; }
    }

    /// <inheritdoc />
    public override string CommandLineArgumentName
    {
      // Becomes the first segment of command-line strings such as "Panel.<category>.Size". It is
      // matched ignoring case when a page is looked up by name.
      get { return "Panel".NotLocalized(); }
    }

    /// <inheritdoc />
    public override IList<CategoryFilterViewModel> FilterItemCollection
    {
      get { return _filterItem; }
    }

    /// <summary>
    /// Gets or sets Function filter
    /// </summary>
    public CategoryFilterViewModel ShowFunctional { get; set; }

    /// <summary>
    /// Gets or sets AddedDeleted content filter
    /// </summary>
    public ContentFilterViewModel ShowAddedDeleted { get; set; }

    /// <summary>
    /// Gets or sets Modified content filter
    /// </summary>
    public ContentFilterViewModel ShowModified { get; set; }

    /// <summary>
    /// Gets or sets Visual filter
    /// </summary>
    public CategoryFilterViewModel ShowVisual { get; set; }

    /// <summary>
    /// Gets or sets Properties content filter
    /// </summary>
    public ContentFilterViewModel ShowProperties { get; set; }

    /// <summary>
    /// Gets or sets Position content filter
    /// </summary>
    public ContentFilterViewModel ShowPosition { get; set; }

    /// <summary>
    /// Gets or sets Size content filter
    /// </summary>
    public ContentFilterViewModel ShowSize { get; set; }

    #endregion Public Properties

    #region Public Methods

    /// <summary>
    /// Return a compare result filter based on the labeled panel settings.
    /// </summary>
    /// <returns>A panel compare filter based on the settings.</returns>
    public override ICompareResultFilter CreateFilter()
    {
      // This has the same shape as the Diagram page's filter but never includes a comment filter.
      // The single AddedDeleted toggle feeds both of the first two functional arguments. The
      // visual filter's fourth slot, which the Diagram page fills from its WireLayout toggle, is
      // fixed to true because this page has no toggle for it.
      return new CompareResultCompositionFilter
      {
        ChildFilters =
          {
            new CompareResultFunctionalFilter(ShowAddedDeleted.IsFilterOff,
                                              ShowAddedDeleted.IsFilterOff,
                                              ShowModified.IsFilterOff), 
            new CompareResultVisualFilter(ShowProperties.IsFilterOff,
                                          ShowPosition.IsFilterOff,
                                          ShowSize.IsFilterOff,
                                          true)
          }
      };
    }

    #endregion Public Methods

    #region Private Methods
    
    private void InitializeProperties()
    {
      // The as-cast means a FilterModel of any other type returns early. Every Show* property and
      // _filterItem then stay null, and CreateFilter and FilterItemCollection rely on them.
      var panelFilterModel = FilterModel as PanelFiltersConfigurationModel;
      if (panelFilterModel == null)
      {
        return;
      }

      // Get localized strings
      ShowAddedDeleted = new ContentFilterViewModel(LocalizedStrings.AddedDeletedLabelOnFiltersPage, "AddedDeleted",
                                                    () => panelFilterModel.ShowAddedDeleted,
                                                    a => { panelFilterModel.ShowAddedDeleted = a; },
                                                    GenerateNewFilterModel);

      ShowModified = new ContentFilterViewModel(LocalizedStrings.ModifiedLabelOnFiltersPage, "Modified",
                                                () => panelFilterModel.ShowModified,
                                                a => { panelFilterModel.ShowModified = a; },
                                                GenerateNewFilterModel);

      // The category is built after its leaves, because its constructor adds each one to
      // ContentFilters and sets its Owner. After that, the category's IsFilterOff is derived from
      // these children.
      ShowFunctional = new CategoryFilterViewModel(LocalizedStrings.FunctionalLabelOnFiltersPage, FilterCommandParameters.Functional,
                                                    GenerateNewFilterModel,
                                                    ShowAddedDeleted,
                                                    ShowModified);

      ShowProperties = new ContentFilterViewModel(LocalizedStrings.PropertiesLabelOnFiltersPage, "Properties",
                                                  () => panelFilterModel.ShowProperties,
                                                  a => { panelFilterModel.ShowProperties = a; },
                                                  GenerateNewFilterModel);

      ShowPosition = new ContentFilterViewModel(LocalizedStrings.PositionLabelOnFiltersPage, "Position",
                                                () => panelFilterModel.ShowPosition,
                                                a => { panelFilterModel.ShowPosition = a; },
                                                GenerateNewFilterModel);

      ShowSize = new ContentFilterViewModel(LocalizedStrings.SizeLabelOnFiltersPage, "Size",
                                            () => panelFilterModel.ShowSize,
                                            a => { panelFilterModel.ShowSize = a; },
                                            GenerateNewFilterModel);

      // The visual leaves are listed in the same order CreateFilter passes them: Properties,
      // Position, Size.
      ShowVisual = new CategoryFilterViewModel(LocalizedStrings.VisualLabelOnFiltersPage, FilterCommandParameters.Visual,
                                                GenerateNewFilterModel,
                                                ShowProperties,
                                                ShowPosition,
                                                ShowSize);

      // This list sets the order in which the document filter walks this page's categories.
      _filterItem = new List<CategoryFilterViewModel>
      {
        ShowFunctional, ShowVisual
      };
    }

    #endregion Private Methods
  }
}
