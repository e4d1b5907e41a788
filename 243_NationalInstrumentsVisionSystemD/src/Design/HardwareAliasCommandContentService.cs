using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;

// ReSharper disable once CheckNamespace - Vision Standard namespace
namespace NationalInstruments.Vision.SystemDesigner.Plugin.Design
{
    /// <summary>
    /// A command service to configure properties for camera aliases
    /// </summary>
    public class HardwareAliasCommandContentService : CommandContentService
    {
        /// <summary>
        ///  Allows configuration of display settings when displaying the HardwareAlias
        /// </summary>
        protected override void ConfigureHardwareAliasCommandCore(ISystemModelContent content, HardwareAliasDisplaySettings settings)
        {
            // Barebones display trims the hardware alias shown for cameras and grabbers using this
            // service.
            settings.DisplayType = SystemDocumentCommandHardwareNameDisplayType.Barebones;
        }
    }
}
