namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Provides and configures the Chassis, Module <see cref="SystemHardware"/> for the resource diagram
    /// </summary>
    public class SystemHardwareModuleResourceContentService : SystemHardwareContentService
    {
        /// <inheritdoc cref="SystemHardwareContentService.ShowAlias" />
        public override bool ShowAlias => true;

        /// <inheritdoc cref="SystemHardwareContentService.AliasFontSize" />
        public override float AliasFontSize => 12;

        /// <inheritdoc cref="SystemHardwareContentService.SublabelFontSize" />
        public override float SublabelFontSize => 0;

        /// <inheritdoc cref="SystemHardwareContentService.IconSize" />
        public override float IconSize => 16;

        /// <inheritdoc cref="SystemHardwareContentService.ItemHeight" />
        public override float ItemHeight => 25;

        /// <inheritdoc cref="SystemHardwareContentService.IconMargin" />
        public override Core.SMThickness IconMargin => new Core.SMThickness(12, 4, 0, 0);
    }
}
