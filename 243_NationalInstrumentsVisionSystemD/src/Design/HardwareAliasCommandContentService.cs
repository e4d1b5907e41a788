using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;

// ReSharper disable once CheckNamespace - Vision Standard namespace
namespace NationalInstruments.Vision.SystemDesigner.Plugin.Design
{
    /// <summary>
    /// A display service to configure how camera and frame grabber aliases are shown
    /// (341's hardware alias command reads it).
    /// </summary>
    public class HardwareAliasCommandContentService : HardwareAliasDisplayService
    {
        /// <summary>
        ///  Allows configuration of display settings when displaying the HardwareAlias
        /// </summary>
        protected override void GetHardwareAliasDisplaySettingsCore(ISystemModelContent content, HardwareAliasDisplaySettings settings)
        {
            // The bare display (read-only static text) is shown for cameras and grabbers using
            // this service.
            settings.DisplayType = SystemDocumentCommandHardwareNameDisplayType.ReadOnlyTextBox;
        }
    }
}
