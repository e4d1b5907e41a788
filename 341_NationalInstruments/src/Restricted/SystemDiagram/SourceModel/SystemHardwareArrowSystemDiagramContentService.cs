/*
 * Supplies the arrow content service. CreateContent turns a system model content item into its
 * diagram representation through SystemHardwareArrow.CreateSystemHardwareArrow, and all other
 * behaviour comes from the SystemHardwareContentService base.
 */
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
  /// <summary>
  /// System hardware arrow content service.
  /// </summary>
  public class SystemHardwareArrowSystemDiagramContentService : SystemHardwareContentService
  {

    /// <inheritdoc />
    public override ISystemDocumentContent CreateContent(ISystemModelContent systemModelContent)
    {
      return SystemHardwareArrow.CreateSystemHardwareArrow(systemModelContent);
    }
  }
}
