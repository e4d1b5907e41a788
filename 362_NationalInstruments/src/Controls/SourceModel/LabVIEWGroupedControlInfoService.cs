using System.ComponentModel.Composition;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel
{
  /// <summary>
  /// Service to provide an alternative grouped control info
  /// </summary>
  [Export(typeof(IGroupedControlInfoService))]
  [PartCreationPolicy(CreationPolicy.Shared)]
  public class LabVIEWGroupedControlInfoService : PanelGroupedControlInfoService { }
}
