using System.ComponentModel.Composition;
using Foundation;
using NationalInstruments.Shell.Launcher.Model;

namespace NationalInstruments.Shell.Launcher
{
    /// <summary>
    /// Used  by the <see cref="IGlobalLaunchPlatformPageXmlExtension"/> interface.
    /// </summary>
    [MetadataViewImplementation(typeof(ProjectsSubpageFactoryInfoImplementation))]
    [Preserve(AllMembers = true)]
    public interface IProjectsSubpageFactoryInfo
    {
        /// <summary>
        /// The weight of this page (Please see <see cref="ILauncherPageInformation.Weight"/>).
        /// </summary>
        double Weight { get; }
    }
}
