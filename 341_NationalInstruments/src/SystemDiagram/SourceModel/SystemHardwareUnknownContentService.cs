/*
 * Supplies the display settings and creation behavior for hardware content whose kind is unknown.
 * UnknownContentServiceBuilder registers it for UnknownKind. Its properties make the item neither
 * copyable nor renamable, show its alias and model name, and fix its font, icon, row and spacing
 * sizes. CreateContent is the only place a diagram element is built: it returns a new
 * UnknownSystemHardware when the model content asks for one, and otherwise returns null.
 */
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SystemDiagram.Compiler;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Addin that implements the behavior for SystemHardwareUnknownContent element.
    /// </summary>
    public class SystemHardwareUnknownContentService : SystemHardwareContentService
    {
        /// <inheritdoc />
        public override bool Copyable
        {
            get { return false; }
        }

        /// <inheritdoc />
        public override bool Renamable
        {
            get { return false; }
        }

        /// <inheritdoc />
        public override bool ShowAlias
        {
            get { return true; }
        }

        /// <inheritdoc />
        public override float AliasFontSize
        {
            get { return 12; }
        }

        /// <inheritdoc />
        public override float IconSize
        {
            get { return 24; }
        }

        /// <inheritdoc />
        public override float ItemHeight
        {
            get { return 35; }
        }

        /// <inheritdoc />
        public override float BottomSpacing
        {
            get { return 6; }
        }

        /// <inheritdoc />
        public override bool ShowModelName
        {
            get { return true; }
        }

        /// <inheritdoc />
        public override SMThickness IconMargin
        {
            get
            {
                // A new SMThickness is created on every read, so callers never share one margin
                // instance.
                return new SMThickness(
                    13,
                    4,
                    0,
                    0);
            }
        }

        /// <inheritdoc />
        public override ISystemDocumentContent CreateContent(ISystemModelContent systemModelContent)
        {
            // Returns null unless the ShouldGenerateUnknownDocumentContent value on the model
            // content checks as true, so unknown model content does not always get a diagram
            // element.
            return systemModelContent.CheckValueIsTrue(SystemDiagramSymbols.ShouldGenerateUnknownDocumentContent)
                ? CreateUnknownSystemHardware(systemModelContent)
                : null;
        }

        private ISystemDocumentContent CreateUnknownSystemHardware(ISystemModelContent systemModelContent)
        {
            // The model content is passed to the constructor and then to Initialize. Initialize
            // runs before the element is returned, so callers receive it already set up from that
            // content.
            var unknownHardware = new UnknownSystemHardware(systemModelContent);
            unknownHardware.Initialize(systemModelContent);
            return unknownHardware;
        }
    }
}
