using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Represents the SourceModel part of a SystemModelContent.
    /// </summary>
    [StableApi]
    public interface ISystemDiagramContent : ISystemDocumentContent
    {
        /// <summary>
        /// Provides interfaces to snap layout behaviors
        /// </summary>
        /// <remarks>May be null in the case that content has not been attached to a document</remarks>
        ISystemDiagramLayoutManager LayoutManager { get; set; }
    }
}
