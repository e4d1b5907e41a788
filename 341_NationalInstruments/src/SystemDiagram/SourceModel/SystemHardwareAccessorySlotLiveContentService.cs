using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Specifies content service for slots on hardware accessory that have occupants
    /// </summary>
    internal sealed class SystemHardwareAccessorySlotLiveContentService : SystemHardwareContentService
    {
        /// <summary>
        /// Initializes a new instance of the SystemHardwareAccessorySlotLiveContentService class.
        /// </summary>
        public SystemHardwareAccessorySlotLiveContentService()
        {
            // Binds only to the live definition type, so occupied accessory slots appear in the
            // live view and not in the design diagram.
            BindsToKeywords = new BindingKeyword[]
            {
                new BindingKeyword("SystemManagementDefinition") // live - SMD type
            };
        }

        /// <inheritdoc />
        public override bool ShowSlotLabel => true;

        /// <inheritdoc />
        public override float ItemHeight => 24;

        /// <inheritdoc />
        public override bool ShowAlias => true;

        /// <inheritdoc />
        public override bool ShowModelName => true;

        /// <inheritdoc />
        public override bool HideSlotNumberInRowView => true;

        /// <inheritdoc />
        public override int IndentationLevel => 1;

        /// <inheritdoc />
        public override bool ShowIndentationGlyph => true;
    }
}
