using System.Windows;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.X3.App
{
    /// <summary>
    /// An interface for initializing X3 project contents.
    /// </summary>
    public interface IX3ProjectInitializer
    {
        /// <summary>
        /// Called to initialize the given project, optionally based on the given project's path.  This can be used when creating templated projects
        /// as new projects.
        /// </summary>
        /// <param name="project"></param>
        /// <param name="templateProjectPath">The optional template path.</param>
        void Initialize(Project project, string templateProjectPath);
        /// <summary>
        /// Called when the main project is opened after application requests are pumped.
        /// </summary>
        /// <param name="project">the project being opened.</param>
        void OpenFilesOnProjectOpen(Project project);
        /// <summary>
        /// Creates the welcome window content UI.
        /// </summary>
        /// <returns></returns>
        FrameworkElement CreateWelcomeWindowContent();
    }
}
