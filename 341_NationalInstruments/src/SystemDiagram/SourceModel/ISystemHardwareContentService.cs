using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// The service a system model content's kind registers to make its hardware on the system diagram and to say
    /// how that hardware looks and what the user may do with it (<see cref="SystemHardwareContentService"/> gives the defaults).
    /// </summary>
    public interface ISystemHardwareContentService
    {
        /// <summary>
        /// Creates the diagram content for the system model content, or null when it gets none.
        /// </summary>
        ISystemDocumentContent CreateContent(ISystemModelContent systemModelContent);

        /// <summary>
        /// Gets whether the diagram content for the system model content should be created (what <see cref="CreateContent"/> checks).
        /// </summary>
        bool ShouldCreateContent(ISystemModelContent systemModelContent);

        /// <summary>Gets the hardware's Deletable setting.</summary>
        bool Deletable { get; }

        /// <summary>Gets the hardware's Selectable setting.</summary>
        bool Selectable { get; }

        /// <summary>Gets the hardware's Moveable setting.</summary>
        bool Moveable { get; }

        /// <summary>Gets the hardware's Copyable setting.</summary>
        bool Copyable { get; }

        /// <summary>Gets the hardware's Renamable setting.</summary>
        bool Renamable { get; }

        /// <summary>Gets the hardware's ShowAlias setting.</summary>
        bool ShowAlias { get; }

        /// <summary>Gets the hardware's AliasFontSize setting.</summary>
        float AliasFontSize { get; }

        /// <summary>Gets the hardware's SublabelFontSize setting.</summary>
        float SublabelFontSize { get; }

        /// <summary>Gets the hardware's IconSize setting.</summary>
        float IconSize { get; }

        /// <summary>Gets the hardware's ItemHeight setting.</summary>
        float ItemHeight { get; }

        /// <summary>Gets the hardware's IconMargin setting.</summary>
        SMThickness IconMargin { get; }

        /// <summary>Gets the hardware's IntelliglyphMargin setting.</summary>
        SMThickness IntelliglyphMargin { get; }

        /// <summary>Gets the hardware's LeftOffset setting.</summary>
        float LeftOffset { get; }

        /// <summary>Gets the hardware's ShowModelName setting.</summary>
        bool ShowModelName { get; }

        /// <summary>Gets the hardware's RootBorderTreatment setting.</summary>
        bool RootBorderTreatment { get; }

        /// <summary>Gets the hardware's BottomSpacing setting.</summary>
        float BottomSpacing { get; }

        /// <summary>Gets the hardware's InherentResourcesTop setting.</summary>
        bool InherentResourcesTop { get; }

        /// <summary>Gets the hardware's InlineModule setting.</summary>
        bool InlineModule { get; }

        /// <summary>Gets the hardware's ShowSlotLabel setting.</summary>
        bool ShowSlotLabel { get; }

        /// <summary>Gets the hardware's PreventPartsViewLeafFacade setting.</summary>
        bool PreventPartsViewLeafFacade { get; }

        /// <summary>Gets the hardware's ShowModuleBorder setting.</summary>
        bool ShowModuleBorder { get; }

        /// <summary>Gets the hardware's HideSlotNumberInRowView setting.</summary>
        bool HideSlotNumberInRowView { get; }

        /// <summary>Gets the hardware's IndentationLevel setting.</summary>
        int IndentationLevel { get; }

        /// <summary>Gets the hardware's ShowIndentationGlyph setting.</summary>
        bool ShowIndentationGlyph { get; }
    }
}
