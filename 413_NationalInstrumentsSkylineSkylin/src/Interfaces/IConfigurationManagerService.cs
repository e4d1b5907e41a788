using System.Collections.Generic;
using NationalInstruments.Skyline.SkylineMessageLibrary.ConfigurationMessages;

namespace NationalInstruments.Skyline.SkylineUtilities.Interfaces
{
    /// <summary>
    /// Interface for the configuration manager service between the configuration manager and the health/resource managers.
    /// </summary>
    public interface IConfigurationManagerService
    {
        /// <summary>
        /// Provides all the key values in the ConfigurationSection table. 
        /// </summary>
        /// <returns>A list of dictionaries where the key is the Configuration Section name and the value 
        /// is a list of all its key value pairs.</returns>
        List<SectionKeyValues> GetSectionKeyValues();
    }
}
