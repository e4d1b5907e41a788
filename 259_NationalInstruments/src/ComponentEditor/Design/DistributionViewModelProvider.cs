namespace NationalInstruments.ComponentEditor.Design
{
  using ComponentEditor.SourceModel;
  using NationalInstruments.Shell;

  /// <summary>
  /// View model provider for the distribution designer.
  /// </summary>
  [ExportProvideViewModels(typeof(DistributionDocumentEditControl))]
  public class DistributionViewModelProvider : ViewModelProvider
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="DistributionViewModelProvider"/> class.
    /// </summary>
    public DistributionViewModelProvider()
    {
      // Each source model type maps to its own view model. Elements of any other type get no view
      // model from this provider.
      AddSupportedModel<DistributionDefinition>(e => new DistributionViewModel(e));
      AddSupportedModel<DistributionOutput>(e => new DistributionOutputViewModel(e));
      AddSupportedModel<DistributionMemberDependencySource>(e => new DistributionMemberItemViewModel(e));
      AddSupportedModel<DistributionDependencyContent>(e => new DistributionDependencyItemViewModel(e));
    }
  }
}
