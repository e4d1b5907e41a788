namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    // Written new: names that 368's catalog items (USB-6366 128MS 756B/756C, NI 9375 DSUB 7578, USB-6212/6281 OEM) name
    // and no file declares. Their values are not in the tree: each licence identifier is its name as its text, which no
    // licence activates, so the composition set's licence check (011's CompositionSet.IsComposed) keeps those items out.

    /// <summary>The licence identifiers of the part metadata of the plug-in's licensed catalog items.</summary>
    public static class LicenseFeatures
    {
        /// <summary>A licence identifier the items name (value not in the tree).</summary>
        public const string SoftFrontPanelFeatureSet = "SoftFrontPanelFeatureSet";

        /// <summary>A licence identifier the items name (value not in the tree).</summary>
        public const string MxDataProximityFeatureId = "MxDataProximityFeatureId";
    }

    /// <summary>The bus types of hardware identifiers that 341's <c>HardwareIdentifier</c> bus type table lacks.</summary>
    public static class HardwareIdentifierTypes
    {
        /// <summary>The industry identifier's bus type: the next free value after <c>HardwareIdentifier.SwitchBlockDeviceBusType</c>.</summary>
        public const int IndustryId = 0x10;
    }
}
