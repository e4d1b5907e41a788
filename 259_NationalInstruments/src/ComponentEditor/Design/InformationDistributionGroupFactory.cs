namespace NationalInstruments.ComponentEditor.Design
{
  #region Using Directives

  using System;
  using System.ComponentModel.Composition;
  using NationalInstruments.Restricted.ComponentEditor.Design;
  using NationalInstruments.Shell;
  using PlatformVisual = NationalInstruments.Core.PlatformVisual;

  #endregion

  /// <summary>
  /// The factory for creating custom component distribution group for information.
  /// </summary>
  [ExportDistributionGroupFactory(nameof(InformationDistributionGroupViewModel))]
  [PartCreationPolicy(CreationPolicy.Shared)]
  [PartMetadata("RequiredFeatureToggle", "ComponentEditor.FeatureToggle.DistributionDocumentUxImprovements")]
  public class InformationDistributionGroupFactory : DistributionGroupFactory, IVisualLayoutCommandContentProvider
  {
    #region Constants

    /// <summary>
    /// Gesture location handed to the command stack panel for this group.
    /// </summary>
    private const string Gesturelocation = "DistributionInformationGroup";

    #endregion

    #region IDistributionGroupFactory Implementation

    /// <summary>
    /// Must equal the name in the ExportDistributionGroupFactory attribute. Both use
    /// nameof(InformationDistributionGroupViewModel).
    /// </summary>
    public override String GroupId
    {
      get
      {
        return nameof(InformationDistributionGroupViewModel);
      }
    }

    /// <summary>
    /// Weight reported through IDistributionGroupFactory and compared with the weights of other
    /// group factories.
    /// </summary>
    public override Double Weight
    {
      get
      {
        return 0.5;
      }
    }

    /// <summary>
    /// Returns a new view model on every call.
    /// </summary>
    public override DistributionGroupViewModel CreateViewModel()
    {
      return new InformationDistributionGroupViewModel();
    }

    /// <summary>
    /// Replaces the base list view bound to Items. The factory passes itself, as the
    /// IVisualLayoutCommandContentProvider, to the panel.
    /// </summary>
    public override PlatformVisual CreateItemsVisual(DocumentEditSite editSite)
    {
      return new DistributionCommandStackPanel(Gesturelocation, this);
    }

    #endregion

    #region IVisualLayoutCommandContentProvider Implementation

    /// <summary>
    /// Retrieves the VisualLayoutCommand root all the components uses to display visuals for the custom component.
    /// </summary>
    /// <param name="editSite">The Distribution Edit Site.</param>
    /// <returns>The visual layout command root.</returns>
    public VisualLayoutCommandContent GetCommandContent(DocumentEditSite editSite)
    {
      // The content comes from the edit site's command content manager, not from the view model.
      return editSite.CommandContentManager.GetDistributionDocumentInformationContent();
    }

    #endregion
  }
}
