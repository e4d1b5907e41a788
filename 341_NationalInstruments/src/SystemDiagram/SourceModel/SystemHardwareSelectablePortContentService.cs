namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// An implementation of IDrawingContentService service for SystemHardware.
    /// </summary>
    public class SystemHardwareSelectablePortContentService : SystemHardwarePortContentService
    {
        /// <inheritdoc />
        public override bool Selectable => true;
    }
}
