namespace NationalInstruments.Scope.SystemDesign.SystemDiagram
{
    /// <summary>
    /// The scope module icons the PXI display infos name (the same nine-grid images the other display infos give by path).
    /// </summary>
    internal static class ScopeDeviceLibrary
    {
        public const string ScopeModuleSmallIconResourcePath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_16x16.xml";

        public const string ScopeModuleMediumIconResourcePath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_24x24.xml";

        public const string ScopeModuleLargeIconResourcePath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml";
    }
}
