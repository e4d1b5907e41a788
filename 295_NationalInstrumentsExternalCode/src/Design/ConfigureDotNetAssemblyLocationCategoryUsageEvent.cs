/*
 * Records a usage event under a fixed key and identifier, tagged with the location type of the
 * provider whose page configured the document.
 */
using NationalInstruments.Core;

namespace NationalInstruments.ExternalCode.Design
{
    internal class ConfigureDotNetAssemblyLocationCategoryUsageEvent
    {
        public const string Key = "NG_CONFIGURE_DOTNET_ASSEMBLY_LOCATION_CATEGORY";
        public const string Uid = "]NM^UPXN_aLN^[XT[KbZO\\IVhSYRH^XVXRH^TNYa`";

        public static void LogAssemblyLocationCategory(IAssemblySelectionPageProvider selectedPageProvider)
        {
            var selectTypeCategory = selectedPageProvider.AssemblyLocationType;

            CoreEventSource.Log.LogUsage(Key, selectTypeCategory, Uid);
        }
    }
}
