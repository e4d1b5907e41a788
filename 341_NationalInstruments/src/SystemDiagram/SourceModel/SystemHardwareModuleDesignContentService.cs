/*
 * Sets the fixed display values for chassis, module and port hardware in the design system
 * diagram: alias and model name shown, fixed font, icon and item sizes, and no leaf parts-view
 * facade. SystemHardwareModuleLiveContentService derives from it and replaces the keywords, icon
 * size, icon margin and item height for the live view.
 */
namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Provides and configures the Chassis, Module, and Port <see cref="SystemHardware"/>
    /// </summary>
    public class SystemHardwareModuleDesignContentService : SystemHardwareContentService
    {
        /// <summary>
        /// Initializes a new instance of <see cref="SystemHardwareModuleDesignContentService"/>.
        /// </summary>
        public SystemHardwareModuleDesignContentService()
        {
            // The live subclass assigns its own keyword array in its constructor, which runs after
            // this one and overwrites this array.
            BindsToKeywords = new[]
            {
                new Core.BindingKeyword("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition")
            };
        }

        /// <inheritdoc/>
        public override bool ShowAlias
        {
            get { return true; }
        }

        /// <inheritdoc/>
        public override float AliasFontSize
        {
            get { return 12; }
        }

        /// <inheritdoc/>
        public override float SublabelFontSize
        {
            get { return 10; }
        }

        /// <inheritdoc/>
        public override float IconSize
        {
            get { return 24; }
        }

        /// <inheritdoc/>
        public override float ItemHeight
        {
            get { return 35; }
        }

        /// <inheritdoc/>
        public override float BottomSpacing => 6;

        /// <inheritdoc/>
        public override bool ShowModelName
        {
            get { return true; }
        }

        /// <inheritdoc/>
        public override Core.SMThickness IconMargin
        {
            get { return new Core.SMThickness(13, 4, 0, 0); }
        }

        /// <inheritdoc />
        public override bool PreventPartsViewLeafFacade => true;
    }
}
