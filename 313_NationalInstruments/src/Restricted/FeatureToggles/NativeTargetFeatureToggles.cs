using System.ComponentModel.Composition;
using NationalInstruments.FeatureToggles;

namespace NationalInstruments.Restricted.FeatureToggles
{
    /// <summary>
    /// Feature toggles for the NativeTarget 
    /// </summary>
    [ExportFeatureToggles]
    [PartMetadata("ExportIdentifier", ExportIdentifierKey)]
    public class NativeTargetFeatureToggles : FeatureTogglesProvider<NativeTargetFeatureToggles>
    {
        /// <summary>
        /// Unique GUID for exporting this feature provider
        /// </summary>
        public const string ExportIdentifierKey = "{8AE843B1-B112-48BC-9384-3B760F5CC7AC}";

        /// <summary>
        /// Any toggle this provider declares is expected to be named with this prefix.
        /// </summary>
        private const string FeaturePrefix = "NI.NativeTarget.FeatureToggles.";
    }
}
