/*
 * Supplies the DSP diagram palette with a template algorithm integration node, exported once
 * through MEF as a shared palette provider. Palette code reads the clipboard format, palette
 * identifier and binding keyword alongside the template.
 */
using NationalInstruments.Core;
using System.ComponentModel.Composition;
using NationalInstruments.Fpga.Design;
using NationalInstruments.Fpga.SourceModel;
using NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Design
{
  [Export(typeof(IAlgorithmIntegrationNodeTemplateProviderForPalette))]
  [PartCreationPolicy(CreationPolicy.Shared)]
  internal class AlgorithmIntegrationNodeTemplateProviderForMrdPalette :
    IAlgorithmIntegrationNodeTemplateProviderForPalette
  {
    public IAlgorithmIntegrationNode CreateTemplateNode()
    {
      // The node is built with a create info that carries no context object.
      return AlgorithmIntegrationNode.Create(new ElementCreateInfo(null));
    }

    public string ClipboardDataFormat
    {
      // Copied templates use the same clipboard format string as DSP diagram model content.
      get { return DspDiagramModel.ClipboardDataFormat; }
    }

    public string PaletteIdentifier
    {
      get { return "DspDiagram"; }
    }

    /// <summary>
    /// The keyword comes from an explicit conversion of the full DspMoc type name string.
    /// </summary>
    public BindingKeyword BindsToKeyword => (BindingKeyword)"NationalInstruments.LabVIEW.DspDiagram.DspMoc";
  }
}
