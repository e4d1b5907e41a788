using System.Collections.Generic;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Lays out content on a diagram.
    /// </summary>
    internal interface ISystemDiagramLayoutProvider
    {
        /// <summary>
        /// Lays out the specified content on the diagram.
        /// </summary>
        void LayOutContent(IEnumerable<ISystemDocumentContent> content, NationalInstruments.SourceModel.Diagram diagram, bool shouldTransactLayout);

        /// <summary>
        /// Lays out the diagram.
        /// </summary>
        AutoLayoutResult DoLayout(NationalInstruments.SourceModel.Diagram diagram, bool shouldTransactLayout);
    }
}
