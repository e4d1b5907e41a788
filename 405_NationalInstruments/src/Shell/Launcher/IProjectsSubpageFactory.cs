using NationalInstruments.Shell.Launcher.View;

namespace NationalInstruments.Shell.Launcher
{
    /// <summary>
    /// This interface if for declaring exports that will be manually imported so that they can be instantiated
    /// with additional metadata.
    /// </summary>
    /// <remarks>
    /// When creating an exported type that will want to supply itself with additional metadata at runtime, 
    /// you need to:
    /// 
    /// 1.) On your concrete, implement IDynamicMetadataExport
    /// 2.) Define an interface for the exported type you want to fill out on export using a static metadata attribute
    /// 3.) Execute CompositionContainer.GetExport giving it the CrossingImportOptions.UseImportingType option
    /// 
    /// In the above example, Option #3 will cause the Container to re-take the exported value (the concrete), convert
    /// it to the value of the importing type (the defined interface), using the InstantiationSetupFactory to 
    /// give it additional metadata at runtime.
    /// 
    /// </remarks>
    public interface IProjectsSubpageFactory
    {
        /// <summary>
        /// Creates the launcher page control.
        /// <remarks>Should never return null.</remarks>
        /// </summary>
        ILauncherPageControl CreateSubpage();
    }
}
