/*
 * Hardware content service for DevSystem. It returns false for selectable, deletable, moveable,
 * copyable and renamable, and for every ShouldCreateContent query, with no conditions.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.Desktop.SystemDiagram.SourceModel
{
    class DevSystemHardwareContentService : SystemHardwareContentService
    {
        public override bool Selectable
        {
            get { return false; }
        }

        public override bool Deletable
        {
            get { return false; }
        }

        public override bool Moveable
        {
            get { return false; }
        }

        public override bool Copyable
        {
            get { return false; }
        }

        public override bool Renamable
        {
            get { return false; }
        }

        public override bool ShouldCreateContent(ISystemModelContent systemModelContent)
        {
            return false;
        }
    }
}
