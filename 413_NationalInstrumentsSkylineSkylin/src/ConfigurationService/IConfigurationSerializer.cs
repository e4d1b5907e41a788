/*
 * Internal contract that persists one configuration section through a single save call.
 */
namespace NationalInstruments.Skyline.SkylineUtilities.ConfigurationService
{
    internal interface IConfigurationSerializer
    {
        void SaveSection(ConfigurationSectionInfo section);
    }
}
