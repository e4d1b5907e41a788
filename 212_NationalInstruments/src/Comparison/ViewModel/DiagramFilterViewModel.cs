/*
 * Builds the Diagram page of the compare filter dialog. It creates and initializes a
 * DiagramFiltersConfigurationModel and wraps each of that model's Show* flags in a
 * ContentFilterViewModel leaf, whose lambdas read and write the flag. The leaves are grouped under
 * three CategoryFilterViewModel parents: Functional, Visual and Comments. Each leaf and each
 * category is given GenerateNewFilterModel as its rebuild action. CreateFilter later reads the
 * leaves' IsFilterOff values to compose the functional, visual and optional comment result
 * filters. The constructor must assign FilterModel before InitializeProperties runs, because that
 * method casts FilterModel and returns early, leaving every property null, if the cast fails.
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
  /// View model for the Diagram filter page in the filters dialog.
  /// </summary>
  public class DiagramFilterViewModel : RootComponentFilterViewModel
  {
    /// <summary>
    /// Backs FilterItemCollection. It stays null if InitializeProperties returns early. Its order
    /// is the order in which the document filter walks this page's categories, for example when it
    /// builds command-line strings.
    /// </summary>
    private IList<CategoryFilterViewModel> _filterItem;

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="DiagramFilterViewModel"/> class.
    /// </summary>
    public DiagramFilterViewModel(ICompareResultDocumentFilterViewModel documentFilterViewModel): base(documentFilterViewModel)
    {
      // The model is created and initialized before InitializeProperties, so the getter and setter
      // lambdas built there capture a ready model.
      FilterModel = new DiagramFiltersConfigurationModel();
      FilterModel.Initialize();

      InitializeProperties();
    }
    #endregion

    #region Public Properties

    /// <inheritdoc />
    public override string FilterName
    {
      get { return LocalizedStrings.CompareResultFilter_DiagramFilters; }
    }

    /// <inheritdoc />
    public override string CommandLineArgumentName
    {
      // Becomes the first segment of each command-line string this page produces, as in
      // "Diagram.<category>.AddedDeleted". GetFilterByCommandLineArgumentName compares it ignoring
      // case.
      get { return "Diagram".NotLocalized(); }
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

    /// <summary>
    /// Gets or sets WireLayout content filter
    /// </summary>
    public ContentFilterViewModel ShowWireLayout { get; set; }

    /// <summary>
    /// Gets or sets the Comments filter
    /// </summary>
    public CategoryFilterViewModel ShowComments { get; set; }

    #endregion Public Properties

    #region Public Methods

    /// <summary>
    /// Return a compare result filter based on the labeled diagram settings.
    /// </summary>
    /// <returns>A diagram compare filter based on the settings.</returns>
    public override ICompareResultFilter CreateFilter()
    {
      // Holds up to three child filters. The functional and visual filters are always added; the
      // comment filter is optional.
      var result = new CompareResultCompositionFilter();

      // The single AddedDeleted toggle supplies both of the first two arguments, so those two are
      // always equal. Modified supplies the third.
      result.ChildFilters.Add(new CompareResultFunctionalFilter(ShowAddedDeleted.IsFilterOff,
                                                                ShowAddedDeleted.IsFilterOff,
                                                                ShowModified.IsFilterOff));

      // The arguments are passed in the Visual category's child order: Properties, Position, Size,
      // WireLayout.
      result.ChildFilters.Add(new CompareResultVisualFilter(ShowProperties.IsFilterOff,
                                                            ShowPosition.IsFilterOff,
                                                            ShowSize.IsFilterOff,
                                                            ShowWireLayout.IsFilterOff));

      // The category's value is a nullable bool. Only an explicit false adds
      // CompareResultCommentFilter; true or null leaves it out.
      if (ShowComments.IsFilterOff == false)
      {
        result.ChildFilters.Add(new CompareResultCommentFilter());
      }

      return result;
    }

    #endregion Public Methods

    #region Private Methods

    private void InitializeProperties()
    {
      // The as-cast means a FilterModel of any other type returns early. Every Show* property and
      // _filterItem then stay null, and CreateFilter and FilterItemCollection both depend on them.
      var diagramFilterModel = FilterModel as DiagramFiltersConfigurationModel;
      if (diagramFilterModel == null)
      {
        return;
      }

      // Get localized strings
      ShowAddedDeleted = new ContentFilterViewModel(LocalizedStrings.AddedDeletedLabelOnFiltersPage, "AddedDeleted",
                                                    () => diagramFilterModel.ShowAddedDeleted,
                                                    a => { diagramFilterModel.ShowAddedDeleted = a; },
                                                    GenerateNewFilterModel);

      ShowModified = new ContentFilterViewModel(LocalizedStrings.ModifiedLabelOnFiltersPage, "Modified",
                                                () => diagramFilterModel.ShowModified,
                                                a => { diagramFilterModel.ShowModified = a; },
                                                GenerateNewFilterModel);

      // Leaves must exist before their category, because the category constructor adds each one to
      // ContentFilters and sets its Owner. From then on, the category's IsFilterOff reads and
      // writes go through these children.
      ShowFunctional = new CategoryFilterViewModel(LocalizedStrings.FunctionalLabelOnFiltersPage, FilterCommandParameters.Functional,
                                                    GenerateNewFilterModel,
                                                    ShowAddedDeleted,
                                                    ShowModified);

      ShowProperties = new ContentFilterViewModel(LocalizedStrings.PropertiesLabelOnFiltersPage, "Properties",
                                                  () => diagramFilterModel.ShowProperties,
                                                  a => { diagramFilterModel.ShowProperties = a; },
                                                  GenerateNewFilterModel);

      ShowPosition = new ContentFilterViewModel(LocalizedStrings.PositionLabelOnFiltersPage, "Position",
                                                () => diagramFilterModel.ShowPosition,
                                                a => { diagramFilterModel.ShowPosition = a; },
                                                GenerateNewFilterModel);

      ShowSize = new ContentFilterViewModel(LocalizedStrings.SizeLabelOnFiltersPage, "Size",
                                            () => diagramFilterModel.ShowSize,
                                            a => { diagramFilterModel.ShowSize = a; },
                                            GenerateNewFilterModel);

      ShowWireLayout = new ContentFilterViewModel(LocalizedStrings.WireLayoutLabelOnFiltersPage, "WireLayout",
                                                  () => diagramFilterModel.ShowWireLayout,
                                                  a => { diagramFilterModel.ShowWireLayout = a; },
                                                  GenerateNewFilterModel);

      ShowVisual = new CategoryFilterViewModel(LocalizedStrings.VisualLabelOnFiltersPage, FilterCommandParameters.Visual,
                                                GenerateNewFilterModel,
                                                ShowProperties,
                                                ShowPosition,
                                                ShowSize,
                                                ShowWireLayout);

      // The Comments category wraps one leaf that reuses the same label and command-line name. Its
      // command-line string therefore comes out as "Diagram.X.X", where X is
      // FilterCommandParameters.Comments.
      var showComment = new ContentFilterViewModel(LocalizedStrings.CommentsLabelOnFiltersPage, FilterCommandParameters.Comments,
                                                    () => diagramFilterModel.ShowComments,
                                                    a => { diagramFilterModel.ShowComments = a; },
                                                    GenerateNewFilterModel);

      ShowComments = new CategoryFilterViewModel(LocalizedStrings.CommentsLabelOnFiltersPage, FilterCommandParameters.Comments, GenerateNewFilterModel, showComment);

      // This list fixes the category order as Functional, Visual, Comments.
      _filterItem = new List<CategoryFilterViewModel>
      {
        ShowFunctional, ShowVisual, ShowComments
      };
    }

    #endregion Private Methods
  }
}
