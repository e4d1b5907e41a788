/*
 * Base for target-specific front panel support: subclasses supply the HTML, XAML, compiled-panel
 * and DFIR-node pieces for one kind of target. The base class's own logic is CreateDomModel, which
 * builds the HTML page model for a panel in a fixed sequence. It first gets the VI's relative URI,
 * lets the subclass create the model, and loads a page template, preferring the panel's
 * UpdatedRootPage. It then normalizes the page, adds the title and the panel section, and sets the
 * panel id. Last, it adds static resources and web application data, except when the destination
 * is a pop-out.
 */
using System.Diagnostics.Contracts;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.WebServer;
using NationalInstruments.WebServer;

namespace NationalInstruments.VI.SourceModel
{
  internal abstract class FrontPanelTargetImplementation
  {
    public abstract BindingKeyword PanelBindingKeyword { get; }

    public abstract string GenerateHtmlEditPanel(string targetKind);

    public abstract Task<string> GenerateHtmlRunPanelAsync(string targetKind);

    public abstract ICompiledPanel CreateCompiledPanel(ISemanticAnalysisTargetInfo semanticTargetInfo, bool dfirHasErrors,
      PanelIdGeneratorForRuntime idGeneratorForRuntime, CompileCancellationToken compileCancellationToken);

    public abstract NationalInstruments.Dfir.Node BuildControlReferenceDfirNode(StaticControlReference node,
      PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper);

    public abstract NationalInstruments.Dfir.Node BuildCreateControlDfirNode(CreateControlNode node, PluginNodeTerminalInfo terminalInfo);

    protected FrontPanelTargetImplementation(FrontPanel frontPanel)
    {
      FrontPanel = frontPanel;
    }

    /// <summary>
    /// Set once from the constructor. CreateDomModel and GetRelativeUriPathForVI both read it,
    /// casting it to ControlPanelModel and Element.
    /// </summary>
    public FrontPanel FrontPanel { get; }

    public virtual string PaletteIdentifier => "Panel";
    public abstract XamlGenerationHelper XamlGenerationHelper { get; }

    /// <summary>
    /// Both descendant-event hooks default to allowing everything; subclasses narrow them by
    /// overriding.
    /// </summary>
    public virtual bool CanDescendantsProvideDiagramEvents => true;

    public virtual bool IsDescendantEventSupported(IDiagramEvent diagramEvent) => true;

    public abstract void SetupDiagramEvents(System.Collections.Generic.IList<IDiagramEvent> events);

    public abstract HtmlGenerator CreateHtmlGenerator(UIModel uiModel,
      IHtmlGeneratorProvider htmlGeneratorProvider);

    public abstract HtmlGenerator HtmlGenerator { get; }

    public abstract XamlGenerationHelper CreateXamlGenerator(UIModel uiModel,
      IXamlGeneratorProvider xamlGeneratorProvider);

    /// <summary>
    /// The order of calls matters: the model is initialized from the template before it is
    /// normalized, and the panel section exists before static resources are added. FrontPanel must
    /// be a ControlPanelModel, or the casts below throw InvalidCastException.
    /// </summary>
    internal NationalInstruments.PanelCommon.SourceModel.DomModel CreateDomModel(TypelessHtmlElement panelHtmlElement, NationalInstruments.PanelCommon.SourceModel.HtmlFrontPanelLocation destination)
    {
      var virtualInstrumentDomModelRelativePath = this.GetRelativeUriPathForVI();

      var result = this.CreateDomModelCore(destination, virtualInstrumentDomModelRelativePath);

      // ReSharper disable once PossibleNullReferenceException
      var htmlPageTemplate = string.IsNullOrEmpty(FrontPanel.UpdatedRootPage)
        ? this.GetHtmlPageTemplate()
        : FrontPanel.UpdatedRootPage;

      result.Initialize(htmlPageTemplate);
      result.MakeSane();
      result.UpdateViewportAndCharset();

      // ReSharper disable once PossibleNullReferenceException
      result.AddTitle(this.FrontPanel.VITitle);
      // ReSharper disable once PossibleNullReferenceException
      result.FindOrCreateAndUpdateFrontPanelSection((ControlPanelModel) FrontPanel);

      // For the Debugger destination, the panel element passed in is not added to the top level;
      // every other destination adds it.
      if (destination != NationalInstruments.PanelCommon.SourceModel.HtmlFrontPanelLocation.Debugger)
        result.AddFrontPanelToTopLevel(panelHtmlElement);

      result.SetFrontPanelId((ControlPanelModel) FrontPanel);

      // RunModePopout skips both static resources and the web application element, so a pop-out
      // page carries neither.
      if (destination != NationalInstruments.PanelCommon.SourceModel.HtmlFrontPanelLocation.RunModePopout) //popout does not have to load static resources
      {
        result.AddStaticResources(destination); //important to be after setting the sections!
        // The qualified VI name comes from the subclass here, while the relative URI above was
        // derived from the referencing envoy.
        var virtualInstrumentQualifiedName = GetVIName();
        result.UpdateWebApplicationElement(virtualInstrumentQualifiedName, destination);
      }
      return result;
    }

    protected abstract NationalInstruments.PanelCommon.SourceModel.DomModel CreateDomModelCore(NationalInstruments.PanelCommon.SourceModel.HtmlFrontPanelLocation destination, System.Uri relativeUri);

    protected abstract string GetHtmlPageTemplate();

    /// <summary>
    /// Builds the VI's qualified name with namespaces from the panel's referencing envoy. It turns
    /// that name into a relative path and wraps it as a relative Uri, which CreateDomModelCore
    /// receives.
    /// </summary>
    protected virtual System.Uri GetRelativeUriPathForVI()
    {
      var referencingEnvoy = ((Element) this.FrontPanel).ElementServices.ReferencingEnvoy;
      var viUrl = VIWebServerUrlHelpers.GetQualifiedNameWithNamespaces(referencingEnvoy);
      return new System.Uri(WebServerUrlUtilities.RelativeUriPathFromQualifiedName(viUrl, true), System.UriKind.Relative);
    }

    protected abstract QualifiedName GetVIName();
  }
}
