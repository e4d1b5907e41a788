using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    // The group's layout question, moved here from SystemHardwareDiagram.cs: it asks the system diagram's auto-layout mapper,
    // which waits on the auto-layout facade family (SourceModelToAutoLayoutMapperVisitor, IDiagramAutoLayoutFacade) no part holds yet.
    public partial class SystemHardwareDiagram
    {
        partial void QueryStackedTreeLayout(ref bool isStackedTreeLayout)
        {
            isStackedTreeLayout = SystemDiagramToAutoLayoutMapperVisitor.IsDiagramUsingStackedTreeLayout(this);
        }
    }
}
